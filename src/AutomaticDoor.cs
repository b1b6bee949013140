using UnityEngine;

/// <summary>
/// Opens the door while anything is inside this trigger and closes it on any exit, with no tag
/// check, so one of two overlapping bodies leaving closes it.
/// </summary>
public class AutomaticDoor : MonoBehaviour
{
    // 特定のオブジェクトの自動ドアのアニメーター
    [SerializeField, Tooltip("自動ドアのアニメーター")]
    private Animator automaticDoorAnimator;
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
        automaticDoorAnimator.SetBool("Open", true);
    }
    private void OnTriggerExit(Collider other)
    {
        automaticDoorAnimator.SetBool("Open", false);
    }

}
