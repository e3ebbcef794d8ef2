/*
 * Attaches the camera to a target transform at a fixed offset and rotation, one pair for the
 * ground view and one for the plane view. Because the camera becomes a child of the target, it
 * moves with it. clearPosBackToRoot reattaches it to the battle root.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    private Transform target;
    public float smoothing = 2f;
    private Vector3 m_offset = new Vector3(-4f, 11f, -4f);//地面摄像机偏移
    private Vector3 m_rotation = new Vector3(60f, 45f, 0f);//地面摄像机旋转

    /// <summary>
    /// For the plane view, the camera sits 45 units above the target and looks straight down, with
    /// a pitch of 90.
    /// </summary>
    private Vector3 m_offset_plane = new Vector3(0f, 45f, 0f);//飞机摄像机偏移
    private Vector3 m_rotation_plane = new Vector3(90f, 45f, 0f);//飞机摄像机旋转


    public void setTargetTran(Transform tran) {
        target = tran;
        // The offset and rotation are applied in world space before and after parenting, so the
        // target's own rotation does not change them at setup.
        Vector3 p = target.position + m_offset;
        transform.parent = tran;
        transform.position = p;
        transform.rotation = Quaternion.Euler(m_rotation);
    }

    public void setTargetTranPlane(Transform tran) {
        target = tran;
        Vector3 p = target.position + m_offset_plane;
        transform.parent = tran;
        transform.position = p;
        transform.rotation = Quaternion.Euler(m_rotation_plane);
    }

    public void clearPosBackToRoot(bool needsetpos) {
        // Reattaches only when the parent differs. The reset to the origin with the ground
        // rotation is optional.
        if (transform.parent != Common.ui.mBattleRoot.transform) {
            transform.parent = Common.ui.mBattleRoot.transform;
        }
        if (needsetpos) {
            transform.position = Vector3.zero;
            transform.rotation = Quaternion.Euler(m_rotation);
        }
    }
}
