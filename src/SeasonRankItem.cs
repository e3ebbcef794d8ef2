/*
 * A season ranking row. The vo setter fills the base info item and replaces the title object with
 * one loaded asynchronously from the local icon. It then sets the rank, title text, points and
 * online state, and hides country and id on the base info.
 */
using UnityEngine;

public class SeasonRankItem : MonoBehaviour
{
    public UILabel m_txt_rank;
    public UILabel m_txt_jifen;
    public UILabel m_txt_title;

    public UILabel m_txt_state;

    public GameObject m_go_chenghao;
    public UISprite m_s_rank;

    public BaseInfoItem m_baseinfo_item;

    private SeasonRankVO mvo;

    /// <summary>
    /// Text colours for offline players (state 0) and online players (state 1).
    /// </summary>
    private Color on_lx = new Color(58f / 255, 68f / 255, 117f / 255);
    private Color on_zx = new Color(0f / 255, 154f / 255, 33f / 255);

    public SeasonRankVO vo
    {
        get { return mvo; }
        set
        {
            mvo = value;

            m_baseinfo_item.vo = mvo.mm_info;

            // Old title objects are removed before the load, so a reused row does not keep the
            // previous player's title; the new one is added when the asset callback runs.
            MyTools.DestroyChildren(m_go_chenghao);

            Common.res.GetSeasonId(mvo.localvo.icon, delegate (Object asset)
            {
                GameObject go = asset as GameObject;
                Common.res.AddChildNotWindows(m_go_chenghao, go);

            });

            // A negative rank hides both rank displays. Ranks 0 to 3 use a sprite named rank_ plus
            // the number, such as rank_2, with an empty label. Above 3, the number is shown as
            // text.
            if (mvo.rank < 0)
            {
                m_s_rank.gameObject.SetActive(false);
                m_txt_rank.gameObject.SetActive(false);
            }
            else
            {
                m_txt_rank.gameObject.SetActive(true);
                if (mvo.rank <= 3)
                {
                    m_s_rank.spriteName = "rank_" + mvo.rank;
                    m_s_rank.gameObject.SetActive(true);
                    m_s_rank.MakePixelPerfect();
                    m_txt_rank.text = string.Empty;
                }
                else
                {
                    m_s_rank.gameObject.SetActive(false);
                    m_txt_rank.text = mvo.rank.ToString();
                }
            }

            m_txt_title.text = mvo.localvo.rank;

            m_txt_jifen.text = mvo.jifen.ToString();

            // Any state other than 0 or 1 leaves the label empty and keeps its last colour.
            if (mvo.on_line_state == 0)
            {
                m_txt_state.text = Lang.Get("role_state_lx");
                m_txt_state.color = on_lx;
            }
            else if (mvo.on_line_state == 1)
            {
                m_txt_state.text = Lang.Get("role_state_zx");
                m_txt_state.color = on_zx;
            }
            else
            {
                m_txt_state.text = string.Empty;
            }

            m_baseinfo_item.isShowCountry = false;
            m_baseinfo_item.isShowMMId = false;
        }
    }
}
