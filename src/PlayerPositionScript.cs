using UnityEngine;

/// <summary>
/// Returns the Player to ResetPosition while it stays inside; other objects are ignored.
/// </summary>
public class PlayerPositionScript : MonoBehaviour
{
    // 戻る位置
    public Vector3 ResetPosition;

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
        if (other.name == "Player")
        {
            other.transform.position = this.ResetPosition;
        }
    }
}
