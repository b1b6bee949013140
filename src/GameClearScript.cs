using UnityEngine;

/// <summary>
/// Loads the Clear scene as soon as any collider stays inside.
/// </summary>
public class GameClearScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerStay(Collider other)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Clear");
    }
}
