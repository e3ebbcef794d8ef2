/*
 * One row in the private-chat contact list. Setting vo shows the contact's avatar info, a marker
 * when pm_zd is positive, the unread badge and the selected or unselected background. The time
 * label is filled only by setTime, so callers must call it themselves. Each refresh method does
 * nothing while vo is null, so they may be called before a vo is assigned.
 */
using Game.UI.UIComponent;
using UnityEngine;
using Assets.Script.Common;
using Assets.Script.Model;

public class ChatPmRoleItem : MonoBehaviour {
    #region 界面组件

    public UILabel m_txt_tipnum;
    public GameObject m_is_showtip;

    public GameObject m_go_zd;
    
    #endregion

	public UILabel m_txt_time;

    public GameObject m_s_bg_xz;
    public GameObject m_s_bg_wx;

    public BaseInfoItem m_base_inf_item;

    #region 属性、字段

    private ChatPmRoleVO mvo;
    #endregion

    #region 自定义接口
    public ChatPmRoleVO vo
    {
        get
        {
            return mvo;
        }
        set
        {
            mvo = value;
            // The marker shows only when pm_zd is positive.
            m_go_zd.SetActive(mvo.pm_zd > 0);
            m_base_inf_item.vo = mvo.mm_info;
            setShowTip();
			setIsTalkTo();
        }
    }
    public void setTime()
    {
        if (mvo != null)
        {
			// showTimeFormat turns the last-talk tick into the label text, with -1 as its first
			// argument.
			string timeStr = MyTools.showTimeFormat(-1,mvo.lastTalkToTick);

			m_txt_time.text = timeStr;
        }
    }
    public void setShowTip()
    {
        if (mvo != null)
        {
            // The count text is always written, but the badge is visible only for a positive
            // count.
            m_is_showtip.SetActive(mvo.showTipNum > 0);
            m_txt_tipnum.text = mvo.showTipNum.ToString();
        }
    }
    public void setIsTalkTo()
    {
        if (mvo != null)
        {
            // The two backgrounds are mutually exclusive, so exactly one shows for the current
            // isTalkTo value.
            m_s_bg_xz.SetActive(mvo.isTalkTo);
            m_s_bg_wx.SetActive(!mvo.isTalkTo);
        }
    }
    #endregion

}
