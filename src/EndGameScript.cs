using UnityEngine;

/// <summary>
/// Meant for a UI button; Application.Quit has no effect in the editor.
/// </summary>
public class EndGameScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EndGame()
    {
        Application.Quit();
    }
}
