/*
 * Displays one mail row from a MailVO: the title, the date as yyyy/MM/dd in the invariant culture,
 * a state sprite, attachment markers and a delete-selection checkbox. isShowDel can be set before
 * or after vo, because both apply the same flag to m_btn_select.
 */
using UnityEngine;

public class MailItem : MonoBehaviour
{
    public UILabel m_txt_title;
    public UILabel m_txt_time;

    public UISprite m_s_state;

    public GameObject m_go_fujin;
    public GameObject m_btn_select;
    public GameObject m_s_select;
    public GameObject m_s_isget;
    public GameObject m_s_notget;

    private MailVO mvo;
    public MailVO vo
    {
        get { return mvo; }
        set
        {
            // value must not be null and every widget field must be wired; there are no checks
            // here.
            mvo = value;
            m_txt_title.text = mvo.title;
            System.Globalization.CultureInfo dateTimeFormat = System.Globalization.CultureInfo.InvariantCulture;
            m_txt_time.text = MyTools.ConvertIntToDatetime(mvo.time).ToString("yyyy/MM/dd", dateTimeFormat);
            // For example, state 2 selects "mail_state_2", and MakePixelPerfect then sizes the
            // sprite to that image.
            m_s_state.spriteName = "mail_state_" + mvo.state;
            m_s_state.MakePixelPerfect();
            m_go_fujin.SetActive(mvo.has_attachment);
            // The taken and not-taken markers appear only for mails with attachments; both are
            // hidden otherwise.
            if (mvo.has_attachment)
            {
                m_s_isget.SetActive(mvo.isGet);
                m_s_notget.SetActive(!mvo.isGet);
            }
            else
            {
                m_s_isget.SetActive(false);
                m_s_notget.SetActive(false);
            }
            m_btn_select.SetActive(mIsShowDel);
            m_s_select.SetActive(mvo.isDelSelect);
        }
    }

    private bool mIsShowDel;
    public bool isShowDel
    {
        get { return mIsShowDel; }
        set 
        {
            mIsShowDel = value;
            m_btn_select.SetActive(mIsShowDel);
        }
    }
}
