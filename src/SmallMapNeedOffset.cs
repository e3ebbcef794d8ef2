/*
 * Draws the battle minimap: the player marker, other players' markers, the safe-zone circles drawn
 * by a material on m_material_duqi, and airdrop markers. World positions are divided by
 * BattleModel.room_half_width. The results are either minimap pixels, where the 200-pixel
 * half-width of the background equals half the room, or fractions of the full room width for the
 * shader. setAwakeByParent must be called before any position update, because both conversions
 * read the model. Airdrop markers come from the KongtouItemTools pool and are returned to it.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Script.Common;
using Assets.Script.Model;
using Game.FrameWork;
using com.zaldevex.protocol;
public class SmallMapNeedOffset : MonoBehaviour
{
    BattleModel mBattleModel;
    public UITexture m_material_duqi;
    //自己以外的玩家指示
    public GameObject m_go_plane_small;
    //自己指示
    public GameObject m_go_self_small;
    public GameObject m_go_koutou_pos_layer;

    float last_x = 0f;
    /// <summary>
    /// Last clamped map offset, used to skip setting the map position when it has not changed.
    /// </summary>
    float last_y = 0f;

    float rect_half_panel_small = 80f;//遮罩UIPanel宽度的一半-必须与预制STAUS中小地图的rectTransform.sizeDetla.x/2相同
    float rect_half_bg_small = 200f;//小地图背景的宽度一半

    /// <summary>
    /// Current and next safe-zone centers, as fractions of room width in x and z.
    /// </summary>
    Vector3 cur_ui_circle = Vector3.zero;
    Vector3 next_ui_circle = Vector3.zero;

    /// <summary>
    /// Last position drawn; y is never compared.
    /// </summary>
    Vector3 lastpos = Vector3.zero;

    List<KoutouItem> koutouList = new List<KoutouItem>();

    public void setAwakeByParent()
    {
        mBattleModel = Common.facade.RetrieveModel(BattleModel.NAME) as BattleModel;
    }

    //小地图红点
    public void updateKouTouPre()
    {
        // Only tops up the pool under the airdrop layer when its queue is empty; no marker is
        // shown.
        KongtouItemTools.Instance().getKongtouItemFromPoolById(m_go_koutou_pos_layer,true);
    }

    //玩家指示角度
    public void updatePlaneDir(Vector2 dir)
    {
        Quaternion offsetToRotation = MyTools.VecToQuaternionZ_2D(dir);
        m_go_plane_small.transform.localRotation = offsetToRotation;
    }

    //更新自己的状态
    public void updateSmallbyState(ERoleState state)
    {
        m_go_plane_small.SetActive(state == ERoleState.onplane);
        // Exactly one of the two markers is visible at a time.
        m_go_self_small.SetActive(state != ERoleState.onplane);
    }

    //更新坐标的小地图显示
    public void updatePos(Vector3 pos,bool isplane)
    {
        if(lastpos.x == pos.x && lastpos.z == pos.z)
        {
            return;
        }
        
        lastpos = pos;
        Vector2 offsetRes = Vector2.zero;
        // Negated, because the map moves opposite to the player to keep the player centered.
        offsetRes.x = -senceToScreenWithBGWidth(pos.x);
        offsetRes.y = -senceToScreenWithBGWidth(pos.z);

        // How far the map can shift before its edge would enter the 80-pixel mask: 200 - 80 = 120
        // pixels.
        float preUITargetWidth = rect_half_bg_small - rect_half_panel_small;

        // Inside that range the marker stays centered and the map moves. Outside it, the map stops
        // at the limit and the marker moves instead.
        if (offsetRes.x < preUITargetWidth && offsetRes.x > -preUITargetWidth && offsetRes.y < preUITargetWidth && offsetRes.y > -preUITargetWidth)
        {
            if (isplane)
            {
                m_go_plane_small.transform.localPosition = Vector3.zero;
            }
            else
            {
                m_go_self_small.transform.localPosition = Vector3.zero;
            }
            m_material_duqi.transform.localPosition = offsetRes;
            last_x = 0;
            last_y = 0;
        }
        else
        {
            Vector3 ui_bg = Vector3.zero;

            float tempx = offsetRes.x;

            if(tempx > preUITargetWidth)
            {
                tempx = preUITargetWidth;
            }
            if (tempx < -preUITargetWidth)
            {
                tempx = -preUITargetWidth;
            }
            // Example: with room_half_width 1000 and pos.x 800, offsetRes.x is -160 and is clamped
            // to -120, so the marker sits at 40.
            ui_bg.x = tempx - offsetRes.x;

            float tempy = offsetRes.y;
            if (tempy > preUITargetWidth)
            {
                tempy = preUITargetWidth;
            }
            if (tempy < -preUITargetWidth)
            {
                tempy = -preUITargetWidth;
            }
            ui_bg.y = tempy - offsetRes.y;
            
            if (isplane)
            {
                m_go_plane_small.transform.localPosition = ui_bg;
            }
            else
            {
                m_go_self_small.transform.localPosition = ui_bg;
            }
            
            // The map is moved only when the clamped values change. last_x and last_y are zeroed
            // in the centered branch, so the first clamped frame always writes.
            if (last_x != tempx || last_y != tempy)
            {
                offsetRes.x = tempx;
                offsetRes.y = tempy;
                last_x = tempx;
                last_y = tempy;
                m_material_duqi.transform.localPosition = offsetRes;
            }
        }
    }

    public void clearDuInfo()
    {
        cur_ui_circle = Vector3.zero;
        next_ui_circle = Vector3.zero;
        last_x = 0f;
        last_y = 0f;
        m_material_duqi.transform.localPosition = Vector3.zero;
        m_material_duqi.material.SetFloat("_Radius1", 1f);
        m_material_duqi.material.SetFloat("_CircleWidth2", 0f);
        m_material_duqi.material.SetFloat("_Radius3",1f);
        // These defaults match the setUIDu case with no current circle: radius 1, zero ring width,
        // and every center at the middle of the texture.
        m_material_duqi.material.SetVector("_CenterPos", new Vector4(0.5f, 0.5f,0.5f,0.5f));
    }

    public void clearKoutou()
    {
        // The pool is emptied before its objects are destroyed, so no destroyed marker is handed
        // out later.
        KongtouItemTools.Instance().clearQueue();
        koutouList.Clear();
        MyTools.DestroyChildren(m_go_koutou_pos_layer);
    }

    public void updateKoutou(List<StAirDrop> airDropList)
    {
        for (int i = 0; i < airDropList.Count; i++)
        {
            StAirDrop st = airDropList[i];

            Vector3 offsetRes = Vector3.zero;
            // posX and posY are scaled by 0.01 to world units and then to pixels. Example:
            // room_half_width 1000 and posX 50000 gives 500 / 2000 * 400 = 100.
            offsetRes.x = senceToScreen(st.posX * 0.01f) * 2f * rect_half_bg_small;
            offsetRes.y = senceToScreen(st.posY * 0.01f) * 2f * rect_half_bg_small;
            KoutouItem item = null;
            // Existing markers are reused by index; only extra drops take new markers from the
            // pool, and those must be activated here.
            if(i < koutouList.Count)
            {
                item = koutouList[i];
                item.pos = offsetRes;
                item.isNew = st.isNew == 1;
            }
            else
            {
                item = KongtouItemTools.Instance().getKongtouItemFromPoolById(m_go_koutou_pos_layer, false);
                koutouList.Add(item);
                item.pos = offsetRes;
                item.isNew = (st.isNew == 1);
                item.gameObject.SetActive(true);
            }
        }
        // Surplus markers are returned to the pool from the end of the list.
        int rest = koutouList.Count - airDropList.Count;
        if(rest > 0)
        {
            for(int i = 0; i < rest; i++)
            {
                int lastIndex = koutouList.Count - 1;
                KoutouItem item = koutouList[lastIndex];
                KongtouItemTools.Instance().putKongtouItemBackPool(item);
                koutouList.RemoveAt(lastIndex);
            }
        }
    }

    public void setUIDu( bool isNeedSetNext, Vector3 m_cur_safearea, Vector3 m_next_safearea, float m_cur_safearea_r, float m_next_safearea_r)
    {
        // Centers are fractions of the full room width. Adding 0.5 below shifts them to texture
        // coordinates, so a center at x 500 in a room of half-width 1000 becomes 0.75.
        cur_ui_circle.x = senceToScreen(m_cur_safearea.x);
        cur_ui_circle.z = senceToScreen(m_cur_safearea.z);

        // When isNeedSetNext is false, the next circle keeps its previous center and radius.
        if (isNeedSetNext)
        {
            next_ui_circle.x = senceToScreen(m_next_safearea.x);
            next_ui_circle.z = senceToScreen(m_next_safearea.z);

            float temp = senceToScreen(m_next_safearea_r);
            m_material_duqi.material.SetFloat("_Radius1", temp);
        }

        // A current radius of -1 draws no inner circle: radius 1 and ring width 0.
        if (m_cur_safearea_r != -1f)
        {
            float temp2 = senceToScreen(m_cur_safearea_r);

            m_material_duqi.material.SetFloat("_Radius3", temp2);

            // _CircleWidth2 is 2 minus the normalized current radius.
            temp2 = 2f - temp2;
            m_material_duqi.material.SetFloat("_CircleWidth2", temp2);
        }
        else
        {
            m_material_duqi.material.SetFloat("_Radius3", 1f);
            m_material_duqi.material.SetFloat("_CircleWidth2", 0f);
        }

        m_material_duqi.material.SetVector("_CenterPos", new Vector4(next_ui_circle.x+0.5f, next_ui_circle.z + 0.5f, cur_ui_circle.x + 0.5f, cur_ui_circle.z + 0.5f));

        // Deactivating and reactivating the texture object makes it go through disable and enable
        // again after the material values change.
        m_material_duqi.gameObject.SetActive(false);
        m_material_duqi.gameObject.SetActive(true);
    }

    private float senceToScreen(float sence)
    {
        // Returns a fraction of the full room width; half the room gives 0.5.
        float res = sence / (mBattleModel.room_half_width * 2f);
        return res;
    }

    private float senceToScreenWithBGWidth(float sence)
    {
        // Returns minimap pixels; half the room width maps to the 200-pixel half-width of the
        // background.
        float res = sence / mBattleModel.room_half_width * rect_half_bg_small;
        return res;
    }
}
