/*
 * Records each cube's starting position and rotation when play begins, and restores all of them
 * when an object named Player enters this trigger.
 */
using UnityEngine;

public class ResetPosition : MonoBehaviour
{
    public GameObject[] Cube;
    public Vector3[] CubePosition;
    public Quaternion[] CubeRotation;
    // Start is called before the first frame update
    void Start()
    {
        // CubePosition and CubeRotation must be at least as long as Cube, since they are indexed
        // in step with it.
        for (int i = 0; i < Cube.Length; i++)
        {
            CubePosition[i] = Cube[i].transform.position;
            CubeRotation[i] = Cube[i].transform.rotation;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        //ê⁄êGÇµÇΩÇÁ
        if (other.name == "Player")
        {
            for (int i = 0; i < Cube.Length; i++)
            {
                Cube[i].transform.position = CubePosition[i];
                Cube[i].transform.rotation = CubeRotation[i];
            }
        }
    }
}
