/*
 * Draws a left and a right beam while the matching mouse button is held. Both beams start at their
 * lazer points and run along this object's forward. Each stops at the first hit within 20 units,
 * or at full length otherwise. The left LineRenderer sits on this object and the right one on
 * RightLazerPoint.
 */
using UnityEngine;

public class LazerLine : MonoBehaviour
{
    // レーザーの距離
    private float lazerDistance = 20.0f;
    // 左手に出すレーザーポイント
    public GameObject LeftLazerPoint;
    // 右手に出すレーザーポイント
    public GameObject RightLazerPoint;

    // 左手のLineRenderer
    private LineRenderer LeftLineRenderer;
    // 右手のLineRenderer
    private LineRenderer RightLineRenderer;
    
    // レーザー方向
    Vector3 direction;
    // 左手のレーザーポジション
    Vector3 LeftPos;
    // 右手のレーザーポジション
    Vector3 RightPos;
    // 当たったポジション
    Vector3 hitPos;
    // 当たった情報
    RaycastHit hit;
    // 左手のray
    Ray ray;
    // 右手のray
    Ray rayR;
    // 左手
    public GameObject LeftHand;
    // 右手
    public GameObject RightHand;
    // 左手のアニメーター
    Animator LHAnimator;
    // Start is called before the first frame update
    void Start()
    {
        LeftLineRenderer = gameObject.GetComponent<LineRenderer>();
        RightLineRenderer = RightLazerPoint.GetComponent<LineRenderer>();
       
        // Both beams start hidden, and Update shows them only on button input.
        LeftLineRenderer.enabled = false;
        RightLineRenderer.enabled = false;

        LHAnimator = LeftHand.gameObject.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // レーザーの方向
        direction = gameObject.transform.forward * lazerDistance;
        // レーザーポジションの取得
        LeftPos = LeftLazerPoint.transform.position;
        // Without a hit, the end point is the start plus forward × 20, so a left point at (0,1,0)
        // facing +z ends at (0,1,20).
        RightPos = RightLazerPoint.transform.position;

        // rayの生成
        ray = new Ray(LeftPos, transform.forward);
        // Both rays use this object's forward rather than each hand's own, so the two beams stay
        // parallel.
        rayR = new Ray(RightPos, transform.forward);

        // レーザーの発射位置
        LeftLineRenderer.SetPosition(0, LeftLazerPoint.transform.position);
        // Point 0 is set again every frame, so the start of each beam follows its moving lazer
        // point.
        RightLineRenderer.SetPosition(0, RightLazerPoint.transform.position);

        //物が当たった場合
        if (Physics.Raycast(ray, out hit, lazerDistance))
        {
            //当たったポジションを記憶
            hitPos = hit.point;
            //レーザーを止める
            LeftLineRenderer.SetPosition(1, hitPos);
        }
        else
        {
            //物に当たっていない場合はレーザーの最大距離を開始位置に足したところに表示
            LeftLineRenderer.SetPosition(1, LeftPos + direction);
        }
        //物が当たった場合
        if (Physics.Raycast(rayR, out hit, lazerDistance))
        {
            //当たったポジションを記憶
            hitPos = hit.point;
            //レーザーを止める
            RightLineRenderer.SetPosition(1, hitPos);
        }
        else
        {
            //物に当たっていない場合はレーザーの最大距離を開始位置に足したところに表示
            RightLineRenderer.SetPosition(1, RightPos + direction);
        }

        // レーザーの表示
        if (Input.GetMouseButton(0))
        {
            // GetMouseButton is true on every held frame and false on the release frame, so this
            // check never conflicts with the GetMouseButtonUp check that follows.
            LeftLineRenderer.enabled = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            LeftLineRenderer.enabled = false;
        }
        if (Input.GetMouseButton(1))
        {
            RightLineRenderer.enabled = true;
        }
        if (Input.GetMouseButtonUp(1))
        {
            RightLineRenderer.enabled = false;
        }
    }
}
