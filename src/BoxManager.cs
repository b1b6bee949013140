/*
 * Opens one door only while every pad slot it tracks is set. Pads call the numbered switchTrue and
 * switchFalse methods to write slot N of a bool array that all of them share. Update reads slots 0
 * to CubeCount-1 each frame and writes the Animator's "Open" bool from all of them together. The
 * array exists only after Start, so a switch call before then finds it null.
 */
using UnityEngine;

public class BoxManager : MonoBehaviour
{
    // 必要な数Cube
    public int CubeCount;
    // スイッチの数
    private bool[] Switch;
    // 特定のオブジェクトの自動ドアのアニメーター
    [SerializeField, Tooltip("自動ドアのアニメーター")]
    private Animator automaticDoorAnimator;
    // Start is called before the first frame update
    void Start()
    {
        // スイッチの生成及び初期化
        Switch = new bool[CubeCount];

        // Every slot starts cleared, so the door begins closed until each pad reports a matching
        // cube.
        for(int i = 0;i < CubeCount; i++)
        {
            Switch[i] = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // There is one case for each supported count, 1 to 9. With CubeCount 3 and slots {true,
        // false, true} the door gets false, and after switchTrue1 the next frame sets it to true.
        // Any other count matches no case and leaves the Animator untouched.
        switch (CubeCount)
        {
            case 1:
                if (Switch[0])
                {
                    // SetBool runs every frame, not only when a slot changes, so the Animator
                    // parameter always mirrors the current slots.
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 2:
                if (Switch[0] && Switch[1])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 3:
                if (Switch[0] && Switch[1] && Switch[2])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 4:
                if (Switch[0] && Switch[1] && Switch[2] && Switch[3])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 5:
                if (Switch[0] && Switch[1] && Switch[2] && Switch[3] && Switch[4])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 6:
                if (Switch[0] && Switch[1] && Switch[2] && Switch[3] && Switch[4] && Switch[5])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 7:
                if (Switch[0] && Switch[1] && Switch[2] && Switch[3] && Switch[4] && Switch[5] && Switch[6])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 8:
                if (Switch[0] && Switch[1] && Switch[2] && Switch[3] && Switch[4] && Switch[5] && Switch[6] && Switch[7])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
            case 9:
                if (Switch[0] && Switch[1] && Switch[2] && Switch[3] && Switch[4] && Switch[5] && Switch[6] && Switch[7] && Switch[8])
                {
                    automaticDoorAnimator.SetBool("Open", true);
                }
                else automaticDoorAnimator.SetBool("Open", false);
                break;
        }
    }
    /// <summary>
    /// Each switchTrue and switchFalse writes one fixed slot. N must be below CubeCount, because
    /// the array has exactly CubeCount entries and a higher index throws IndexOutOfRangeException.
    /// </summary>
    public void switchTrue0()
    {
        Switch[0] = true;
    }
    public void switchTrue1()
    {
        Switch[1] = true;
    }
    public void switchTrue2()
    {
        Switch[2] = true;
    }
    public void switchTrue3()
    {
        Switch[3] = true;
    }
    public void switchTrue4()
    {
        Switch[4] = true;
    }
    public void switchTrue5()
    {
        Switch[5] = true;
    }
    public void switchTrue6()
    {
        Switch[6] = true;
    }
    public void switchTrue7()
    {
        Switch[7] = true;
    }
    public void switchTrue8()
    {
        Switch[8] = true;
    }
    /// <summary>
    /// Called when a cube of the pad's own colour leaves it.
    /// </summary>
    public void switchFalse0()
    {
        Switch[0] = false;
    }
    /// <summary>
    /// Does the same as switchFalse0 for slot 1, and the methods that follow repeat the pattern up
    /// to slot 8.
    /// </summary>
    public void switchFalse1()
    {
        Switch[1] = false;
    }
    public void switchFalse2()
    {
        Switch[2] = false;
    }
    public void switchFalse3()
    {
        Switch[3] = false;
    }
    public void switchFalse4()
    {
        Switch[4] = false;
    }
    public void switchFalse5()
    {
        Switch[5] = false;
    }
    public void switchFalse6()
    {
        Switch[6] = false;
    }
    public void switchFalse7()
    {
        Switch[7] = false;
    }
    public void switchFalse8()
    {
        Switch[8] = false;
    }


}
