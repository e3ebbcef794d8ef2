/*
 * Sub tab button whose label follows sub_type. Setting it picks the localized text for all, month,
 * week or day; any other value leaves the label unchanged. RankUIWinMediator sets isduanwei on the
 * tabs under the duanwei ranking.
 */
using UnityEngine;

public class SubTabItem : ToggleTab
{
    public UILabel m_txt_title;

    private subTabType m_sub_type;

    public subTabType sub_type
    {
        get { return m_sub_type; }
        set
        {
            m_sub_type = value;

            switch (m_sub_type)
            {
                case subTabType.all:
                    m_txt_title.text = Lang.Get("rank_zan_all_tip");
                    break;
                case subTabType.month:
                    m_txt_title.text = Lang.Get("rank_zan_month_tip");
                    break;
                case subTabType.week:
                    m_txt_title.text = Lang.Get("rank_zan_week_tip");
                    break;
                case subTabType.day:
                    m_txt_title.text = Lang.Get("rank_zan_day_tip");
                    break;
            }
        }
    }

    public bool isduanwei;
}
