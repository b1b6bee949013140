using UnityEngine;

/// <summary>
/// Opens the door while anything is inside this trigger, with no tag check, and closes it when
/// the last body leaves.
/// </summary>
public class AutomaticDoor : MonoBehaviour
{
    // 特定のオブジェクトの自動ドアのアニメーター
    [SerializeField, Tooltip("自動ドアのアニメーター")]
    private Animator automaticDoorAnimator;
    // トリガー内の物体の数
    private int bodiesInside;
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
        bodiesInside++;
        automaticDoorAnimator.SetBool("Open", true);
    }
    private void OnTriggerExit(Collider other)
    {
        bodiesInside--;
        if (bodiesInside == 0)
        {
            automaticDoorAnimator.SetBool("Open", false);
        }
    }

}
