/*
 * Shows a details popup for one reward. OnShow hands the RewardDropVO to the embedded RewardItem
 * and hides its name and count, then copies the name and description the item worked out into the
 * labels.
 */
using UnityEngine;

public class RewardInfoPop : GWindow
{
    private RewardDropVO mvo;

    public UILabel m_txt_title;
    public UILabel m_txt_name;
    public UILabel m_txt_type;
    public UILabel m_txt_info;

    public RewardItem m_ritem;

    public GameObject m_s_close, m_btn_close;

    void Awake()
    {
        UIEventListener.Get(m_s_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
    }

    void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    public override void OnShow(object data = null)
    {
        if (data != null)
        {
            mvo = data as RewardDropVO;
            // vo must be set before nameStr and descStr are read, because the vo setter computes
            // them.
            m_ritem.vo = mvo;
            m_ritem.isShowName = false;
            m_ritem.isShowNum = false;

            m_txt_name.text = m_ritem.nameStr;
            m_txt_info.text = m_ritem.descStr;

            // The key is built from the reward type: type 3 gives m_e_type_tip_3. The title
            // appends the m_shuo_ming_tip text to it.
            string key = "m_e_type_tip_" + mvo.type;
            m_txt_title.text = Lang.Get(key) + Lang.Get("m_shuo_ming_tip");
            m_txt_type.text = Lang.Get(key);
        }
    }

    public override void OnHide()
    {
        mvo = null;
    }
}
