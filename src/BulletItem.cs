/*
 * Plays one bullet's visual flight from a start point to the first raycast hit, or to the full
 * range. Callers must set dir and bulletRange after taking the item from the pool, because setting
 * isTrueInView resets dir to one. Setting lastPos then places the bullet and runs the raycast.
 * Update moves the bullet toward the end point, shows the impact object on arrival, and returns
 * the bullet to BulletItemTools after a delay tied to the trail time.
 */
using UnityEngine;

public class BulletItem : MonoBehaviour {

    public TrailRenderer m_trail;
    public GameObject m_go_bz;

    private float standard_time = 0.2f;
    private float cur_trail_time;

    private Vector3 mDir = Vector3.one;
    public Vector3 dir {
        get { return mDir; }
        set { mDir = value; }
    }

    private float mBulletRange;
    public float bulletRange {
        set { mBulletRange = value; }
    }

    private Vector3 mlastPos = Vector3.zero;
    private Vector3 mlastLocalPos = Vector3.zero;
    private Vector3 mStartLocalPos = Vector3.zero;
    private float startTime;
    private float speed = 10f;
    private float off_distance;

    private bool mIsTrueInView = true;//true 为子弹离开枪口视角状态   false  视角在枪口附近静止    有延迟
    public bool isTrueInView {
        get {
            return mIsTrueInView;
        }
        set {
            mIsTrueInView = value;
            if (mIsTrueInView) {
                gameObject.SetActive(true);
                startTime = Time.realtimeSinceStartup;
                // Both branches reset the direction to one, so a direction set before this
                // property is lost.
                mDir = Vector3.one;
            } else {
                gameObject.SetActive(false);
                mDir = Vector3.one;
            }
        }
    }


    private Vector3 to_pos = Vector3.zero;
    
    public Vector3 lastPos {
        set {
            mlastPos = value;
            transform.position = mlastPos;

            // Stores the start in the parent's local space, matching to_pos and the localPosition
            // writes in Update.
            mlastLocalPos = transform.localPosition;
            mStartLocalPos = mlastLocalPos;
            // While out of view, which is how the pool parks items, the bullet is only moved and
            // no raycast runs.
            if (mIsTrueInView) { //子弹正常表现
                m_go_bz.SetActive(false);
                checkHitCast(mlastPos, mDir, mBulletRange);
            }
        }
    }

    /// <summary>
    /// 射线检测子弹路径
    /// </summary>
    /// <param name="origin_3">原点</param>
    /// <param name="direction">方向</param>
    /// <param name="distance">检测距离</param>
    private void checkHitCast(Vector3 origin_3, Vector3 direction, float distance) {
        float dis = distance;
        // Steps the origin back along the direction by Common.m_bullet_pos_front and sets it to
        // the fixed raycast height before casting.
        origin_3 = origin_3 - direction * Common.m_bullet_pos_front;
        origin_3.y = Common.m_battle_raycast_height;
        RaycastHit rch;
        if (Physics.Raycast(origin_3, direction, out rch, distance)) {
            dis = rch.distance;
        }
        to_pos = origin_3 + direction * dis;
        if (transform.parent != null) {
            // Converts the end point into the parent's local space so that it can be compared with
            // mlastLocalPos.
            to_pos = transform.parent.InverseTransformPoint(to_pos);
        }
        // Scales the trail by the travelled fraction. For example, a range of 50 with a hit at 25
        // gives 0.5 × 0.2 = 0.1 seconds.
        cur_trail_time = dis / distance * standard_time;
        m_trail.time = cur_trail_time;
    }

    void Update() {
        if (mIsTrueInView) {
            if (mlastLocalPos != to_pos) {
                // The step is 1.3 units per frame, so the flight speed depends on the frame rate,
                // not on elapsed time.
                mlastLocalPos = Vector3.MoveTowards(mlastLocalPos, to_pos, 1.3f);
                transform.localPosition = mlastLocalPos;
            } else {
                m_go_bz.SetActive(true);
            }
            // The lifetime is ten times the trail time. For example, a trail of 0.1 seconds gives
            // 1 second before the item returns to the pool.
            if (Time.realtimeSinceStartup - startTime > cur_trail_time * 10) {
                disposeitem();
            }
        }
    }

    private void disposeitem() {
        off_distance = 0f;
        BulletItemTools.Instance().putBulletItemBackPoolById(this);
    }
}
