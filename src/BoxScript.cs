/*
 * Marks one slot of a BoxManager as set while a cube of this pad's colour sits in the trigger.
 * CubeType picks the colour by tag: 0 for Red, 1 for Blue, 2 for Green. BoxCode picks the slot;
 * entering calls the matching switchTrue and exiting calls the matching switchFalse. The
 * BoxManager is fetched from gameManager in Start, so gameManager must carry one.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour
{
    // ゲームマネージャー
    public  GameObject gameManager;
    // BoxManagerのスクリプトを取得する変数
    private BoxManager boxManager;
    // キューブのタイプ
    public int CubeType;
    // Managerでのキューブコード
    public int BoxCode;

    // Start is called before the first frame update
    void Start()
    {
        // boxManagerの初期化
        boxManager = gameManager.GetComponent<BoxManager>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnTriggerEnter(Collider other)
    {

        // The three tests are independent, but CubeType holds one value, so at most one can call
        // cubeTrue. A CubeType outside 0 to 2 never matches.
        if (CubeType == 0 && other.tag == "Red")
        {
            cubeTrue();
        }
        if (CubeType == 1 && other.tag == "Blue")
        {
            cubeTrue();
        }
        if (CubeType == 2 && other.tag == "Green")
        {
            cubeTrue();
        }
    }
    /// <summary>
    /// Only a cube whose tag matches CubeType clears the flag on exit; other objects passing
    /// through leave it set.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        // This is the exact negation of the entry tests, so an exit clears the slot only for the
        // same colour that could set it.
        if (!(CubeType == 0 && other.tag == "Red") && !(CubeType == 1 && other.tag == "Blue") && !(CubeType == 2 && other.tag == "Green"))
        {
            return;
        }
        switch (BoxCode)
        {
            case 0:
                boxManager.switchFalse0();
                break;
            case 1:
                boxManager.switchFalse1();
                break;
            case 2:
                boxManager.switchFalse2();
                break;
            case 3:
                boxManager.switchFalse3();
                break;
            case 4:
                boxManager.switchFalse4();
                break;
            case 5:
                boxManager.switchFalse5();
                break;
            case 6:
                boxManager.switchFalse6();
                break;
            case 7:
                boxManager.switchFalse7();
                break;
            case 8:
                boxManager.switchFalse8();
                break;
        }
    }
    void cubeTrue()
    {
        // BoxCode 0 to 8 maps to the method with the same number, so with BoxCode 2 a matching
        // cube calls switchTrue2. Any other value falls through and changes nothing.
        switch (BoxCode)
        {
            case 0:
                boxManager.switchTrue0();
                break;
            case 1:
                boxManager.switchTrue1();
                break;
            case 2:
                boxManager.switchTrue2();
                break;
            case 3:
                boxManager.switchTrue3();
                break;
            case 4:
                boxManager.switchTrue4();
                break;
            case 5:
                boxManager.switchTrue5();
                break;
            case 6:
                boxManager.switchTrue6();
                break;
            case 7:
                boxManager.switchTrue7();
                break;
            case 8:
                boxManager.switchTrue8();
                break;
        }
    }
}
