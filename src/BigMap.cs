/*
 * Maps battle positions onto a minimap: the player or plane marker, the airdrop markers, and a
 * shader-drawn pair of safe-area circles. setAwakeByParent must run before any position or circle
 * update, because both conversion helpers divide by mBattleModel.room_half_width. Marker positions
 * take the scene x and z and scale them to a ±95 local square. Circle centres and radii are
 * instead expressed as fractions of the full room width and shifted by 0.5 into shader
 * coordinates. Airdrop markers come from the KongtouItemTools pool and are kept in koutouList,
 * matched to the incoming list by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class BigMap : MonoBehaviour {

    private BattleModel mBattleModel;

    public GameObject m_go_plane_small;
    public GameObject m_go_self_small;
    public GameObject m_go_koutou_pos_layer;

    public MeshRenderer m_mesh_duqi;

    /// <summary>
    /// Half-size of the marker square: a scene coordinate of +room_half_width lands at +95.
    /// </summary>
    private float rect_half_small = 95f;

    Vector3 cur_ui_circle = Vector3.zero;
    Vector3 next_ui_circle = Vector3.zero;

    Vector3 lastpos = Vector3.zero;

    public void setAwakeByParent() {
        mBattleModel = Common.facade.RetrieveModel("BattleModel") as BattleModel;
    }

    /// <summary>
    /// Asks the pool for an item on the airdrop layer with its flag set to true, and discards the
    /// returned value.
    /// </summary>
    public void updateKouTouPre() {
        KongtouItemTools.Instance().getKongtouItemFromPoolById(m_go_koutou_pos_layer, true);
    }

    public void updatePlaneDir(Vector2 dir) {
        Quaternion rot = MyTools.VecToQuaternionZ_2D(dir);
        m_go_plane_small.transform.localRotation = rot;
    }

    #region 状态 update
    /// <summary>
    /// Exactly one of the two markers is visible: the plane marker while on the plane, the self
    /// marker in every other state.
    /// </summary>
    public void updateSmallbyState(ERoleState state) {
        m_go_plane_small.SetActive(state == ERoleState.onplane);
        m_go_self_small.SetActive(state != ERoleState.onplane);
    }
    #endregion

    public void updatePos(Vector3 pos, bool isplane) {
        // Only x and z matter, and y is ignored. Because lastpos starts at zero, a position at the
        // origin counts as unchanged until some other position has been seen.
        if (lastpos.x == pos.x && lastpos.z == pos.z) {
            return;
        }
        lastpos = pos;

        Vector3 p = Vector3.zero;
        p.x = senceToScreenWithBGWidth(pos.x);
        p.y = senceToScreenWithBGWidth(pos.z);
        // The markers sit at a different depth from the circle mesh, which is at z -0.15.
        p.z = -0.2f;

        if (isplane) {
            m_go_plane_small.transform.localPosition = p;
        }

        // The self marker moves on every accepted call, but the plane marker moves only when
        // isplane is set.
        m_go_self_small.transform.localPosition = p;
    }

    private Vector3 duqi = new Vector3(0f, 0f, -0.15f);
    /// <summary>
    /// Puts both circle centres at zero, which becomes 0.5 in _CenterPos, so the circles are
    /// centred on the map.
    /// </summary>
    public void clearDuInfo() {
        cur_ui_circle = Vector3.zero;
        next_ui_circle = Vector3.zero;
        m_mesh_duqi.transform.localPosition = duqi;
        m_mesh_duqi.material.SetFloat("_Radius1", 1);
        m_mesh_duqi.material.SetFloat("_CircleWidth2", 0f);
        m_mesh_duqi.material.SetFloat("_Radius3", 1f);
        m_mesh_duqi.material.SetVector("_CenterPos", new Vector4(0.5f, 0.5f, 0.5f, 0.5f));
    }

    private List<KoutouItem> koutouList = new List<KoutouItem>();
    public void clearKoutou() {
        // The pool queue is cleared before the layer's children are destroyed, so destroyed items
        // cannot be handed out again.
        KongtouItemTools.Instance().clearQueue();
        koutouList.Clear();
        MyTools.DestroyChildren(m_go_koutou_pos_layer);
    }

    public void updateKoutou(List<StAirDrop> airDropList) {
        for (int j = 0; j < airDropList.Count; j++) {
            StAirDrop one = airDropList[j];

            Vector3 p = Vector3.zero;
            // Airdrop coordinates are scaled by 0.01 before conversion, and posY maps to the map's
            // y. For example, with room_half_width 400, posX 20000 gives 200 and then 47.5.
            p.x = senceToScreenWithBGWidth(one.posX * 0.01f);
            p.y = senceToScreenWithBGWidth(one.posY * 0.01f);

            KoutouItem item = null;
            // Existing items are reused in order, and only the overflow is taken from the pool and
            // activated.
            if (j < koutouList.Count) { //如果已经存在
                item = koutouList[j];
                item.pos = p;
                item.isNew = one.isNew == 1;
            } else {
                item = KongtouItemTools.Instance().getKongtouItemFromPoolById(m_go_koutou_pos_layer, false);
                koutouList.Add(item);
                item.pos = p;
                item.isNew = one.isNew == 1;
                item.gameObject.SetActive(true);
            }
        }

        // Surplus items are returned from the tail. For example, 5 items and 3 airdrops update
        // items 0 to 2, then return items 4 and 3.
        int differ = koutouList.Count - airDropList.Count;
        if (differ > 0) { //移除多余回收池
            for (int k = 0; k < differ; k++) {
                int uindex = koutouList.Count - 1;
                KoutouItem item = koutouList[uindex];
                KongtouItemTools.Instance().putKongtouItemBackPool(item);
                koutouList.RemoveAt(uindex);
            }
        }


    }

    /// <summary>
    /// cur_ui_circle keeps its value between calls, and next_ui_circle changes only when
    /// isNeedSetNext is set, so an earlier next centre stays in _CenterPos.
    /// </summary>
    public void setUIDu(bool isNeedSetNext, Vector3 m_cur_safearea, Vector3 m_next_safearea, float m_cur_safearea_r, float m_next_safearea_r) {
        cur_ui_circle.x = senceToScreen(m_cur_safearea.x);
        cur_ui_circle.z = senceToScreen(m_cur_safearea.z);
        if (isNeedSetNext) {
            next_ui_circle.x = senceToScreen(m_next_safearea.x);
            next_ui_circle.z = senceToScreen(m_next_safearea.z);
            float r = senceToScreen(m_next_safearea_r);
            m_mesh_duqi.material.SetFloat("_Radius1", r);
        }
        // A current radius of -1 selects the defaults of radius 1 and width 0. Otherwise, with a
        // half-width of 400, a radius of 100 gives _Radius3 0.125 and _CircleWidth2 1.875.
        if (m_cur_safearea_r != -1) {
            float r = senceToScreen(m_cur_safearea_r);
            m_mesh_duqi.material.SetFloat("_Radius3", r);
            r = 2f - r;
            m_mesh_duqi.material.SetFloat("_CircleWidth2", r);
        } else {
            m_mesh_duqi.material.SetFloat("_Radius3", 1f);
            m_mesh_duqi.material.SetFloat("_CircleWidth2", 0f);
        }
        m_mesh_duqi.material.SetVector("_CenterPos", new Vector4(next_ui_circle.x + 0.5f, next_ui_circle.z + 0.5f, cur_ui_circle.x + 0.5f, cur_ui_circle.z + 0.5f));
    }

    private float senceToScreen(float sence) {
        // Returns a fraction of the full room width. For example, 200 with half-width 400 gives
        // 0.25, which becomes 0.75 in _CenterPos.
        float fUiPos = sence / (mBattleModel.room_half_width * 2);
        return fUiPos;
    }

    private float senceToScreenWithBGWidth(float sence) {
        float fViewPos = sence / mBattleModel.room_half_width * rect_half_small;
        return fViewPos;
    }
}
