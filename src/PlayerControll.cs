/*
 * Moves the player through a CharacterController using WASD input, a Space jump and scaled
 * gravity, and shows tutorial text chosen by named trigger cubes. Horizontal and vertical motion
 * go through two separate Move calls. Both are skipped while SwapTimer is below MoveStartTime,
 * which CameraControll restarts through ResetMoveTime after each teleport. Touching a Reset-tagged
 * trigger calls CameraControll.Reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControll : MonoBehaviour
{
    // CharacterControllerの初期化
    private CharacterController controller;
    // 横方向の力
    private float HorizontalInput;
    // 前方向後方向の力
    private float VerticalInput;
    // 方向
    private Vector3 direction;
    // 速度
    private Vector3 velocity;
    // 方向をRigidの値として制御
    private Vector3 moveDirection = Vector3.zero;
    // 移動スピード
    private float speed = 4.0f;
    // 　地面判定
    Vector3 rayPosition;
    Ray ray;
    /// <summary>
    /// The ground ray starts 0.1 above the pivot and reaches 1.2 down, covering 1.1 below the
    /// pivot. A hit counts as grounded even when the CharacterController reports otherwise.
    /// </summary>
    private float rayDistance = 1.2f;
    // ジャンプの強さ
    private float JumpPower = 7.5f;

    private bool isGrounded;
    private Vector3 addForceDownPower = Vector3.down;

    // Start is called before the first frame update
    void Start()
    {
        // プレイヤーのキャラクターコントローラー獲得
        controller = this.gameObject.GetComponent<CharacterController>();

    }

    // Update is called once per frame
    void Update()
    {
        SwapTimer += Time.deltaTime;
        ResetTimer += Time.deltaTime;
        // 移動方向の設定
        // x軸移動方向
        // incrementありで最高速度固定、なしでだんだんスピードアップのものらしい
        // 1f・１fでWSAD移動。
         HorizontalInput = Input.GetAxis("Horizontal");
        // z軸移動方向
        VerticalInput = Input.GetAxis("Vertical");

        // 移動方向の確定
        direction = new Vector3(HorizontalInput, 0f, VerticalInput);

        // Speed is 4 times the raw input, so holding W and D gives (1,0,1) × 4, a length of about
        // 5.66 units per second. TransformDirection then turns this into the player's facing.
        velocity = direction * speed;
        //velocityを自分の空間に適応するという処理
        velocity = transform.TransformDirection(velocity);

        // 移動速度=入力値 x 移動スピード
        if (SwapTimer >= MoveStartTime)
         {
                controller.Move(velocity * Time.deltaTime);
         }


        // プレイヤーが地面に足をつけるとジャンプ可能になる。
        rayPosition = transform.position + new Vector3(0, 0.1f, 0);
         ray = new Ray(rayPosition, Vector3.down);

        // 地面に設置していること判定
        isGrounded = Physics.Raycast(ray, rayDistance);
        Debug.DrawRay(rayPosition, Vector3.down * rayDistance, Color.red); // シーンビュー上で確認出来る様に赤線表示
                                                                                                              // 地面に設置 && スペースが押されている
        if (controller.isGrounded)
        {
            // Landing clears the fall speed at most once every 0.2 s, because ResetTimer restarts
            // each time. Between resets, gravity builds up to about 9.81 × 1.25 × 0.2 ≈ 2.45
            // downward. The y <= 0 test keeps a fresh jump from being cancelled.
            if (moveDirection.y <= 0 && ResetTimer >= 0.2f)
            {
                moveDirection.y = 0;
                ResetTimer = 0.0f;
            }
            // With JumpPower 7.5 and gravity of 12.26 per second squared, the rise lasts about
            // 0.61 s and peaks near 7.5² / (2 × 12.26) ≈ 2.29 units.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // ジャンプ処理
                moveDirection.y = JumpPower;
            }
           
        }
        else if (isGrounded)
        {
            // This is the fallback for when CharacterController.isGrounded is false but the ray
            // finds ground within reach. It applies the same reset and jump rules.
            if (moveDirection.y <= 0 && ResetTimer >= 0.2f)
            {
                moveDirection.y = 0;
                ResetTimer = 0.0f;
            }
         
            if (Input.GetKeyDown(KeyCode.Space))
            {
                // ジャンプ処理
                moveDirection.y = JumpPower;
            }

        }
        moveDirection.y += Physics.gravity.y * Time.deltaTime * 1.25f;

        // Y座標の変化
        if (SwapTimer >= MoveStartTime)
        {
            controller.Move(moveDirection * Time.deltaTime);
         }

        // textCount starts at 0, so the movement text shows first. TextCube0 to TextCube3 raise it
        // to 1 to 4.
        switch (textCount)
        {
            case 0:
                tutorialText.text = "W-前進\nS-後退\nA-左移動\nD-右移動";
                break;
            case 1:
                tutorialText.text = "Space-ジャンプ";
                break;
            case 2:
                tutorialText.text = "左クリック-１つ目を選択\n左Shift-入れ替え\nR - 選択のリセット\n\n水色ボタンでリセット";
                break;
            case 3:
                tutorialText.text = "右クリック-２つ目を選択\nR - 選択のリセット\n\n赤-何とでも入れ替えれる\n青-物と入れ替えれる";
                break;
            case 4:
                tutorialText.text = "赤-何とでも入れ替えれる\n青-物と入れ替えれる\n緑-人と入れ替えれる";
                break;
        }
    }

    public CameraControll mainCamera;


    // チュートリアルテキスト
    public Text tutorialText;

    int textCount;
   
    // 入れ替え後の移動の欠陥を防ぐための遅延
    float SwapTimer;
    // スイッチが切り替わった時の移動を開始する時間　けっこうずれる
    private float MoveStartTime = 0.1f;

    float ResetTimer;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Reset")
        {
            mainCamera.Reset();
        }
        if (other.name == "TextCube0")
        {
            textCount = 1;
        }
        if (other.name == "TextCube1")
        {
            textCount = 2;
        }
        if (other.name == "TextCube2")
        {
            textCount = 3;
        }
        if (other.name == "TextCube3")
        {
            textCount = 4;
        }

    }
    /// <summary>
    /// Reset runs on every physics step spent inside a Reset-tagged trigger, not only on entry.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Reset")
        {
            mainCamera.Reset();
        }
    }

    public void ResetMoveTime()
    {
        SwapTimer = 0.0f;
    }
}
