/*
 * Turns mouse movement into first-person look and runs the colour-swap puzzle from the camera.
 * Each frame it pitches this camera, yaws player and casts a 20-unit ray forward to tint the
 * reticles. On a mouse release over a Red, Blue or Green object it stores that object as the left
 * or right selection. Left Shift then checks the pair: some pairs swap at once, while others call
 * the post-process script and 0.5 s later run a Teleport method, which exchanges the player with
 * the object and restores the object's physics 0.1 s after. R and Reset point both selections back
 * at ClearObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraControll : MonoBehaviour
{
    // X軸方向の感度
    private float mouseXSensitivity = 100f;

    // Y軸方向の感度
    private float mouseYSensitivity = 100f;

    public Transform player;
    /// <summary>
    /// Holds the accumulated pitch in degrees, clamped to -90..90 so the camera cannot turn past
    /// straight up or straight down.
    /// </summary>
    private float xRotation = 0f;

    RaycastHit ObjectHit;

    // レディクルの数の設定
    private int ReticleCount = 2;

    // 2Dレディクル
    public Image[] Reticle;
    public Image SelectImg1;
    public Image SelectImg2;

    public GameObject Player;

    // 選択されたオブジェクト
    public GameObject SelectLeftObject;
    // 選択されたオブジェクト
    public GameObject SelectRightObject;
    private Vector3 PlayerPos;
    private Vector3 LeftObjectPos;
    private Vector3 RightObjectPos;

    public GameObject ClearObject;

    // テキスト
    public Text CantText;
    // テキストを消すタイマー
    float TextTimer;
    // テキストを消すまでの時間
    private float disappearTime = 1f;
    // エフェクト
    ParticleSystem LeftParticle;
    ParticleSystem RightParticle;

    public PlayerControll PlayerControll;
    private Rigidbody SelectObjectRb;

    private PostProcessControll postProcessControllScript;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;

        postProcessControllScript = GameObject.Find("Post-process Volume").GetComponent<PostProcessControll>();
    }

    // Update is called once per frame
    void Update()
    {
        // プレイヤーの移動
        // マウスのX軸・Y軸の移動量を取得。毎フレーム感度を掛け、更にマウスを動かした時に変化しているように見えないための処理。
        float mouseX = Input.GetAxis("Mouse X") * mouseXSensitivity * Time.deltaTime;
        // At sensitivity 100, an axis reading of 1 in a frame of 1/60 s turns 1 × 100 × 0.0167 ≈
        // 1.67 degrees.
        float mouseY = Input.GetAxis("Mouse Y") * mouseYSensitivity * Time.deltaTime;

        // Y軸の移動量を更新
        xRotation -= mouseY;
        // xRotationを制限して真上・真下より先に回転しないようにする。コレ重要。
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);
        // カメラはX軸だけ回転して上下を見れるようにしとく。ブレブレになるんで衝突判定がコンマ２秒くらいカクつくの注意。
        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        // キャラはY軸だけ回転して左右を見れるようにしとく。座標指定してるから衝突判定のカクつきは無し。
        player.Rotate(Vector3.up * mouseX);

        // マウスロックの解除方法
        if (Input.GetMouseButtonDown(0))
        {
            // Clicking locks the cursor again after Escape freed it, and the same left click also
            // drives the selection below.
            Cursor.lockState = CursorLockMode.Locked;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Cursor.lockState = CursorLockMode.None;
        }

        // The ray starts at the camera and follows its forward, so selection follows the centre of
        // the view. Nothing beyond 20 units counts, and on a miss the reticles fall back to the
        // idle colour.
        if (Physics.Raycast(new Ray(transform.position, this.transform.forward), out ObjectHit, 20))
        {
            // The tag is read from hit.transform, which Unity resolves to the Rigidbody's object
            // when the hit collider has one, while the stored selection is the collider's own
            // object.
            switch (ObjectHit.transform.gameObject.tag)
            {
                case "Red":
                    // Releasing the left button, not pressing it, picks the left selection, and
                    // the right button picks the right one. Both can be set in the same frame.
                    if (Input.GetMouseButtonUp(0))
                    {
                        //透明度を下げる
                        SelectImg1.color = new Color32(255, 0, 0, 150);
                        SelectLeftObject = ObjectHit.collider.gameObject;
                    }
                    if (Input.GetMouseButtonUp(1))
                    {
                        //透明度を下げる
                        SelectImg2.color = new Color32(255, 0, 0, 150);
                        SelectRightObject = ObjectHit.collider.gameObject;
                    }
                    //レディクルの色変更
                    for (int i = 0; i < ReticleCount; i++)
                    {
                        // ReticleCount is fixed at 2, so Reticle needs at least two assigned
                        // images.
                        Reticle[i].color = Color.red;
                     }
                    break;

                case "Blue":
                    if (Input.GetMouseButtonUp(0))
                    {
                        SelectLeftObject = ObjectHit.collider.gameObject;
                        //透明度を下げる
                        SelectImg1.color = new Color32(0, 0, 255, 150);
                    }
                    if (Input.GetMouseButtonUp(1))
                    {
                        SelectRightObject = ObjectHit.collider.gameObject;
                        //透明度を下げる
                        SelectImg2.color = new Color32(0, 0, 255, 150);
                    }
                    //レディクルの色変更
                    for (int i = 0; i < ReticleCount; i++)
                    {
                        Reticle[i].color = Color.blue;
                    }
                    break;
                case "Green":
                    if (Input.GetMouseButtonUp(0))
                    {
                        SelectLeftObject = ObjectHit.collider.gameObject;

                        SelectImg1.color = new Color32(0, 255, 0, 150);
                    }
                    if (Input.GetMouseButtonUp(1))
                    {
                        SelectRightObject = ObjectHit.collider.gameObject;

                        SelectImg2.color = new Color32(0, 255, 0, 150);
                    }
                    //レディクルの色変更
                    for (int i = 0; i < ReticleCount; i++)
                    {
                        Reticle[i].color = Color.green;
                    }
                    break;
                default:
                    for (int i = 0; i < ReticleCount; i++)
                    {
                        // This is the same idle colour used when the ray hits nothing.
                        Reticle[i].color = new Color32(0, 255, 240, 255);
                    }
                    break;
            }
        }
        else
        {
            for (int i = 0; i < ReticleCount; i++)
            {
                Reticle[i].color = new Color32(0, 255, 240, 255);
            }
        }
        // Both selections must be set, for example to ClearObject by R or Reset, or reading their
        // tags throws. Left Shift waits while a teleport and its physics restore are pending.
        if (Input.GetKeyDown(KeyCode.LeftShift) && !IsInvoking())
        {

            //左が赤の場合
            if (SelectLeftObject.tag == "Red" && SelectRightObject.tag == "Red")
            {
                // Identical names count as the same object, so choosing one object for both sides
                // swaps nothing. Two different objects that share a name are skipped as well.
                if (SelectLeftObject.name != SelectRightObject.name)
                {
                    // Each swapped object must carry a ParticleSystem, because GetComponent
                    // returns null otherwise and Play then throws.
                    LeftParticle = SelectLeftObject.GetComponent<ParticleSystem>();
                    LeftParticle.Play();

                    RightParticle = SelectRightObject.GetComponent<ParticleSystem>();
                    RightParticle.Play();

                    // Both positions are cached before either is written. With left at (0,0,0) and
                    // right at (5,0,0), left moves to (5,0,0) and right moves to the cached
                    // (0,0,0).
                    LeftObjectPos = SelectLeftObject.transform.position;
                    RightObjectPos = SelectRightObject.transform.position;

                    SelectLeftObject.transform.position = RightObjectPos;
                    SelectRightObject.transform.position = LeftObjectPos;
                }
            }
            else if (SelectLeftObject.tag == "Red" && SelectRightObject.tag == "None")
            {
                // A Red selection paired with a None-tagged one moves the player rather than
                // another object. The post-process call runs first, and the teleport follows 0.5 s
                // later.
                postProcessControllScript.activeTrue();
                // Invoke finds the method by its string name, so renaming TeleportR1 without
                // updating this string stops the teleport from running.
                Invoke("TeleportR1", 0.5f);
            }
            else if (SelectLeftObject.tag == "None" && SelectRightObject.tag == "Red")
            {
                postProcessControllScript.activeTrue();
                Invoke("TeleportR2", 0.5f);
            }


            //左が青の場合
            else if (SelectLeftObject.tag == "Blue" && SelectRightObject.tag == "Blue")
            {
                if (SelectLeftObject.name != SelectRightObject.name)
                {
                    LeftParticle = SelectLeftObject.GetComponent<ParticleSystem>();
                    LeftParticle.Play();

                    RightParticle = SelectRightObject.GetComponent<ParticleSystem>();
                    RightParticle.Play();

                    LeftObjectPos = SelectLeftObject.transform.position;
                    RightObjectPos = SelectRightObject.transform.position;

                    SelectLeftObject.transform.position = RightObjectPos;
                    SelectRightObject.transform.position = LeftObjectPos;
                }
            }
            else if (SelectLeftObject.tag == "Blue" && SelectRightObject.tag == "Red")
            {
                LeftParticle = SelectLeftObject.GetComponent<ParticleSystem>();
                LeftParticle.Play();

                RightParticle = SelectRightObject.GetComponent<ParticleSystem>();
                RightParticle.Play();

                LeftObjectPos = SelectLeftObject.transform.position;
                RightObjectPos = SelectRightObject.transform.position;

                SelectLeftObject.transform.position = RightObjectPos;
                SelectRightObject.transform.position = LeftObjectPos;
            }


            //左が赤の場合
            else if (SelectLeftObject.tag == "Red" && SelectRightObject.tag == "Blue")
            {
                LeftParticle = SelectLeftObject.GetComponent<ParticleSystem>();
                LeftParticle.Play();

                RightParticle = SelectRightObject.GetComponent<ParticleSystem>();
                RightParticle.Play();

                LeftObjectPos = SelectLeftObject.transform.position;
                RightObjectPos = SelectRightObject.transform.position;

                SelectLeftObject.transform.position = RightObjectPos;
                SelectRightObject.transform.position = LeftObjectPos;
            }

            //左が緑の場合
            else if (SelectLeftObject.tag == "Green" && SelectRightObject.tag == "None")
            {
                // Green pairs only with None, for a player teleport. Green with any coloured
                // selection falls through to the else branch.
                postProcessControllScript.activeTrue();
                Invoke("TeleportG1",0.5f);
            }
            else if (SelectLeftObject.tag == "None" && SelectRightObject.tag == "Green")
            {
                postProcessControllScript.activeTrue();
                Invoke("TeleportG2",0.5f);
            }
            else
            {
                // No rule matched, so the warning text turns visible in red and its timer
                // restarts.
                CantText.color = new Color32(255, 37, 37, 220);
                TextTimer = 0.0f;
            }
        }
        // Once disappearTime (1 s) has passed, alpha drops by deltaTime each frame. Starting from
        // 220/255 ≈ 0.86, the text fades out over roughly 0.86 s more.
        TextTimer += Time.deltaTime;
        if (TextTimer >= disappearTime)
        {
            CantText.color -= new Color(0, 0, 0, Time.deltaTime);
        }
        // Has the same effect as Reset, triggered from the keyboard.
        if (Input.GetKeyDown(KeyCode.R))
        {
            SelectImg1.color = new Color32(0, 255, 200, 150);
            SelectImg2.color = new Color32(0, 200, 255, 150);
            SelectLeftObject = ClearObject;
            SelectRightObject = ClearObject;
        }

    }

    /// <summary>
    /// PlayerControll calls this when the player enters a Reset-tagged trigger and on every step it
    /// stays inside. Unity also calls a MonoBehaviour method named Reset in the editor when the
    /// component is added or reset.
    /// </summary>
    public void Reset()
    {
        SelectImg1.color = new Color32(0, 255, 200, 150);
        SelectImg2.color = new Color32(0, 200, 255, 150);
        SelectLeftObject = ClearObject;
        SelectRightObject = ClearObject;
    }

    /// <summary>
    /// Restores physics 0.1 s after a teleport; Left Shift waits for it, so no teleports overlap.
    /// </summary>
    void isKinematicFalse()
    {
        SelectObjectRb.isKinematic = false;
        SelectObjectRb.collisionDetectionMode = CollisionDetectionMode.Continuous;
    }

    /// <summary>
    /// Exchanges the player with the left selection and makes the object's Rigidbody kinematic for
    /// the move. Discrete is set before isKinematic because Unity supports only Discrete or
    /// ContinuousSpeculative detection on kinematic bodies.
    /// </summary>
    void TeleportR1()
    {
        LeftParticle = SelectLeftObject.GetComponent<ParticleSystem>();
        LeftParticle.Play();

        SelectObjectRb = SelectLeftObject.GetComponent<Rigidbody>();
        SelectObjectRb.collisionDetectionMode = CollisionDetectionMode.Discrete;
        SelectObjectRb.isKinematic = true;

        PlayerPos = Player.transform.position;
        LeftObjectPos = SelectLeftObject.transform.position;

        Player.transform.position = LeftObjectPos;
        SelectLeftObject.transform.position = PlayerPos;

        // Zeroes PlayerControll's SwapTimer, so its Move calls pause for 0.1 s after the player
        // arrives at the new position.
        PlayerControll.ResetMoveTime();

        // SelectObjectRb holds this one body until isKinematicFalse runs, and the IsInvoking gate
        // keeps another teleport from replacing it first.
        Invoke("isKinematicFalse", 0.1f);
    }
    /// <summary>
    /// Follows the same steps as TeleportR1, using the right selection.
    /// </summary>
    void TeleportR2()
    {
        RightParticle = SelectRightObject.GetComponent<ParticleSystem>();
        RightParticle.Play();

        SelectObjectRb = SelectRightObject.GetComponent<Rigidbody>();
        SelectObjectRb.collisionDetectionMode = CollisionDetectionMode.Discrete;
        SelectObjectRb.isKinematic = true;

        PlayerPos = Player.transform.position;
        RightObjectPos = SelectRightObject.transform.position;

        Player.transform.position = RightObjectPos;
        SelectRightObject.transform.position = PlayerPos;

        PlayerControll.ResetMoveTime();

        Invoke("isKinematicFalse", 0.1f);
    }
    /// <summary>
    /// TeleportG1 and TeleportG2 repeat TeleportR1 and TeleportR2 step for step; only the Left
    /// Shift branch that schedules them differs.
    /// </summary>
    void TeleportG1()
    {
        LeftParticle = SelectLeftObject.GetComponent<ParticleSystem>();
        LeftParticle.Play();

        SelectObjectRb = SelectLeftObject.GetComponent<Rigidbody>();
        SelectObjectRb.collisionDetectionMode = CollisionDetectionMode.Discrete;
        SelectObjectRb.isKinematic = true;

        PlayerPos = Player.transform.position;
        LeftObjectPos = SelectLeftObject.transform.position;

        Player.transform.position = LeftObjectPos;
        SelectLeftObject.transform.position = PlayerPos;

        PlayerControll.ResetMoveTime();

        Invoke("isKinematicFalse", 0.1f);
    }
    void TeleportG2()
    {
        RightParticle = SelectRightObject.GetComponent<ParticleSystem>();
        RightParticle.Play();

        SelectObjectRb = SelectRightObject.GetComponent<Rigidbody>();
        SelectObjectRb.collisionDetectionMode = CollisionDetectionMode.Discrete;
        SelectObjectRb.isKinematic = true;

        PlayerPos = Player.transform.position;
        RightObjectPos = SelectRightObject.transform.position;

        Player.transform.position = RightObjectPos;
        SelectRightObject.transform.position = PlayerPos;

        PlayerControll.ResetMoveTime();

        Invoke("isKinematicFalse", 0.1f);
    }
}
