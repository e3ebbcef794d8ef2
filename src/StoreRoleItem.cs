/*
 * Grid entry for one skin in the store list. Assigning vo resets the markers. For a skin whose id
 * is not -1, it then loads the head picture, sets the name and decides which of these show:
 * description, remaining-days text, not-owned marker, new badge and limited-time label. The choice
 * follows ownership, drop type and the day counts. updateCurSelect and updateCurUse redraw only
 * the preview highlight and the in-use marker after the window changes isCurBigChoose or
 * isCurSelect on the same SkinVO.
 */
using UnityEngine;
using sproto;

public class StoreRoleItem : MonoBehaviour
{

    public UILabel m_txt_name;

    public UITexture m_t_pic;

    public UILabel m_txt_last_day;

    public GameObject m_not_get;

    public GameObject m_go_select;

    public GameObject m_go_use;

    public GameObject m_go_xianshi;

    public UILabel m_txt_xianshi;

    public UILabel m_txt_info;

    public GameObject m_go_new;

    public GameObject m_go_role;
     

    private SkinVO mvo;
    public SkinVO vo {
        get {
            return mvo;
        }
        set {
            mvo = value;
            m_go_use.SetActive(mvo.isCurSelect);
            m_go_select.SetActive(mvo.isCurBigChoose);
            // Turning the role object off and on again makes Unity run its OnDisable and OnEnable,
            // even if it was already active.
            m_go_role.SetActive(false);
            m_go_role.SetActive(true); 
            m_not_get.SetActive(false);
            m_txt_info.text = string.Empty;
            m_go_xianshi.SetActive(false);
            if (mvo.id != -1)
            { 
                 Common.res.GetHeadPicId(mvo.local.picId, delegate(Object asset) {
                     m_t_pic.GetComponent<UITexture>().mainTexture = asset as Texture;
                     m_t_pic.gameObject.SetActive(true);
                 });
                 m_txt_name.text = mvo.local.name;
                 m_txt_info.text = string.Empty;
                 // The description shows only for drop type 3 skins that are not yet owned; all
                 // other cases leave the info text empty.
                 if (mvo.local.dropType == 3 && !mvo.isGet)
                 {
                     m_txt_info.text = mvo.local.desc;
                 }
                 m_txt_last_day.text = string.Empty;
                 m_txt_last_day.gameObject.SetActive(false);
                 if (mvo.isGet)
                 {
                     // A lastDay of -1 shows the forever text. Any other value, for example 7, is
                     // passed into the remaining-days text.
                     if (mvo.lastDay == -1)
                     {
                         m_txt_last_day.text = Lang.Get("txt_day_already_forever");
                         m_txt_last_day.gameObject.SetActive(true);
                     }
                     else
                     {
                         m_txt_last_day.text = Lang.Get("txt_day_already_have", mvo.lastDay);
                         m_txt_last_day.gameObject.SetActive(true);
                     }
                     // The new badge is hidden by scaling it to zero, so the object stays active;
                     // owned skins never show the badge.
                     m_go_new.transform.localScale = Vector3.zero;
                 }
                 else {
                     // Drop type 3 skins never show the not-owned marker.
                     if (mvo.local.dropType != 3) { 
                         m_not_get.SetActive(true);
                     }
                     if (!mvo.local.isNew) {
                         m_go_new.transform.localScale = Vector3.zero;
                     }else
                     {
                         m_go_new.transform.localScale = Vector3.one;  
                     }
                 }
                 // Any limitDay other than -1 shows the limited-time label with that count,
                 // whether or not the skin is owned.
                 if (mvo.limitDay != -1)
                 {
                     m_go_xianshi.SetActive(true);
                     m_txt_xianshi.text = Lang.Get("txt_day_last", mvo.limitDay);
                 } 
            } 
        }
    }

    public void updateCurSelect() {
          m_go_select.SetActive(mvo.isCurBigChoose);
    }

    public void updateCurUse() {
        m_go_use.SetActive(mvo.isCurSelect);  
    }

}
