using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only an object named exactly "Player" triggers the load; other colliders are ignored.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //ê⁄êGÇµÇΩÇÁ
        if (other.name == "Player")
        {
            //ÉVÅ[ÉìÇìÆÇ©Ç∑
            SceneManager.LoadScene("MainStage");
        }
    }
}
