using UnityEngine;

/// <summary>
/// Sets the StageManager flag for this course while anything stays inside, then sends the player
/// back and lights the green lamp.
/// </summary>
public class CourseClear : MonoBehaviour
{
    // ゲームマネージャー
    public GameObject gameManager;
    // ステージマネージャー
    private StageManager stagemanager;
    // コースの番号
    public int CourceNumber;
    // プレイヤーの位置
    Vector3 PlayerPosition = new Vector3(0f,1f,6f);
    // ランプの設定
    public GameObject greenLamp;
    // ランプの設定
    public GameObject redLamp;

    // Start is called before the first frame update
    void Start()
    {
        // ステージマネージャーの初期化
        stagemanager = gameManager.GetComponent<StageManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Runs for every staying collider, not only the player, so any object here sets the course
    /// flag.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        switch (CourceNumber)
        {
            case 0:
                stagemanager.SwitchTrue1();
                break;
            case 1:
                stagemanager.SwitchTrue2();
                break;
            case 2:
                stagemanager.SwitchTrue3();
                break;
        }

        if (other.gameObject.name == "Player")
        {
            // Fixed return point at (0, 1, 6) for every course.
            other.transform.position = PlayerPosition;
            // ランプの切り替え
            greenLamp.SetActive(true);
            redLamp.SetActive(false);
        }
    }
}
