using UnityEngine;

/// <summary>
/// Shows Stand while a matching colour is inside; only a matching colour leaving hides it.
/// </summary>
public class BoxScript1 : MonoBehaviour
{
    public GameObject Stand;
    public int CubeType;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (CubeType == 0 && other.tag == "Red")
        {
            Stand.SetActive(true);
        }
        if (CubeType == 1 && other.tag == "Blue")
        {
            Stand.SetActive(true);
        }
        if (CubeType == 2 && other.tag == "Green")
        {
            Stand.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (!(CubeType == 0 && other.tag == "Red") && !(CubeType == 1 && other.tag == "Blue") && !(CubeType == 2 && other.tag == "Green"))
        {
            return;
        }
        Stand.SetActive(false);
    }
}
