/*
 * Pitches the character's spine by the assigned angle around x, composing it onto the spine's
 * current rotation.
 */
using UnityEngine;


public class FbxController : MonoBehaviour {

    public Transform spine;//角色脊椎骨骼

    private float mLastAngle;
    public float lastAngle {
        set {
            if (value == 0 && mLastAngle == value) {//防止摇杆取向0时 持续发送0---联动之后关掉
                return;
            }
            mLastAngle = value;
            to = Quaternion.Euler(new Vector3(mLastAngle, 0, 0));
            //脊柱旋转
            spine.transform.rotation *= to;
        }
    }

    private float min_angle = -90;
    private float max_angle = 90;

    public Quaternion to = Quaternion.identity;

}
