/*
 * A looped list element that shows one avatar frame from a KuangVO: its texture, name,
 * description, whether the player owns it, its remaining time and a selection marker. The VO must
 * carry its static data in local, which ChoosekuangPop sets before adding it.
 */
using UnityEngine;

public class ChooseHeadKuangItem : UIScrollViewLooperElement
{
    public UISprite m_is_select;

    public UITexture m_s_avatar_k;

    public UILabel m_txt_has;

    public UILabel m_txt_nothas;

    public UILabel m_txt_desc;

    public UILabel m_txt_name;

    public GameObject m_go_has;

    public GameObject m_go_nothas;

    public UILabel m_txt_lasttime;

    private KuangVO mvo;

    public override object vo
    {
        get
        {
            return mvo;
        }
        set
        {
            mvo = value as KuangVO;
            // The texture arrives through a callback, so it may be applied after the rest of the
            // element is filled.
            Common.res.GetHeadKuang(mvo.picId, delegate (Object asset)
            {
                m_s_avatar_k.GetComponent<UITexture>().mainTexture = asset as Texture;
            });
            if (mvo.isSelect)
            {
                m_is_select.alpha = 1f;
            }
            else
            {
                m_is_select.alpha = 0f;
            }
            // Both groups are hidden first and then only the one matching isHas is shown, so a
            // reused element never shows both.
            m_go_has.SetActive(false);
            m_go_nothas.SetActive(false);
            if (mvo.isHas)
            {
                m_txt_has.text = Lang.Get("get_tip");
                m_txt_nothas.text = string.Empty;
                m_go_has.SetActive(true);
            }
            else
            {
                m_txt_has.text = string.Empty;
                m_txt_nothas.text = Lang.Get("no_get_tip");
                m_go_nothas.SetActive(true);
            }
            m_txt_desc.text = mvo.local.desc;
            m_txt_name.text = mvo.local.name;
            m_txt_lasttime.text = string.Empty;
            if (mvo.isHas)
            {
                // A last_time of -1 marks a frame that never expires; any other value is formatted
                // by MyTools.DayFormat. Frames the player does not own show no time.
                if (mvo.last_time == -1)
                {
                    m_txt_lasttime.text = Lang.Get("txt_day_forever");
                }
                else
                {
                    m_txt_lasttime.text = MyTools.DayFormat(mvo.last_time);
                }
            }
        }
    }

    public void updateSelect()
    {
        if (mvo.isSelect)
        {
            m_is_select.alpha = 1f;
        }
        else
        {
            m_is_select.alpha = 0f;
        }
    }
}
