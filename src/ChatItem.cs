/*
 * Fills one chat bubble from a ChatVO when the vo property is set. World-channel messages get only
 * their text. Every other channel also gets a bubble sprite and text color chosen by channel and
 * sender, a horn marker, a width limit that decides whether the text wraps, and right or left
 * alignment for the player's own lines. When MyTools.isImgChat accepts the content, an emoji
 * sprite takes the place of the text.
 */
using UnityEngine;
using Assets.Script.Common;
using Assets.Script.Model;
using Game.UI.UIComponent;
public class ChatItem : MonoBehaviour
{
    public UISprite m_s_bg;
    public UILabel m_txt_info;
	public GameObject m_s_lb;
    public GameObject m_go_hf;
    public UISprite m_s_emoji;
    public UILabel m_txt_time;
    ChatVO mvo;
    public BaseInfoItem m_base_info;
    /// <summary>
    /// White text for the player's own messages on the blue bubble.
    /// </summary>
    Color self_color_info = new Color(1f, 1f, 1f, 1f);
    /// <summary>
    /// Dark grey text for horn and other players' messages on light bubbles.
    /// </summary>
    Color other_color_info = new Color(47f / 255f, 47f / 255f, 47f / 255f, 1f);
    /// <summary>
    /// Widest printed text, in pixels, before a line wraps: 675 for normal channels and 430 for
    /// private chat.
    /// </summary>
    int normal_oneLine = 675;
    int pm_oneLine = 430;
    public ChatVO vo
    {
        get
        {
            return mvo;
        }
        set
        {
            mvo = value;
            // m_base_info may not be assigned on every prefab, so the avatar block is filled only
            // when it exists.
            if (m_base_info != null)
            {
                m_base_info.vo = mvo.mm_info;
                m_base_info.isShowCountry = false;
            }
            if (mvo.showtime == string.Empty)
            {
                m_txt_time.text = string.Empty;
            }
            else
            {
                m_txt_time.text = mvo.showtime;

            }
            // The world channel takes only the text. Bubble, alignment, wrapping and emoji
            // handling happen only in the else branch.
            if (mvo.tunnel == (int)EChatTab.world)
            {
                m_txt_info.text = mvo.content;
            }
            else
            {
                // Hidden first and chosen again at the end, once the content has been checked for
                // an image.
                NGUITools.SetActive(m_s_emoji.gameObject, false);
                m_txt_info.text = mvo.content;
                if (mvo.tunnel == (int)EChatTab.horn)
                {
                    m_s_lb.SetActive(true);
                }else
                {
                    m_s_lb.SetActive(false);
                }

				// Horn messages always use the yellow bubble, whoever sent them; only other
				// channels split on isself.
				if (mvo.tunnel == (int)EChatTab.horn)
				{
                    m_s_bg.spriteName = "huang_qp";
                    m_txt_info.color = other_color_info;
				}else{
				if (mvo.isself)
				{
					m_s_bg.spriteName = "lan_qp";
					m_txt_info.color = self_color_info;
				}
				else
				{
					m_s_bg.spriteName = "bai_qp";
					m_txt_info.color = other_color_info;
				}
				}
                int _line = normal_oneLine;
                if (mvo.tunnel == (int)EChatTab.pm)
                {
                    _line = pm_oneLine;
                }

                // The player's own short messages are pinned top-right so they hug the right edge.
                // Once the text is wider than the limit it is pinned top-left at a fixed x so the
                // wrapped block fills the bubble.
                if (mvo.isself)
                {
                    // printedSize is measured with the overflow setting left from the row's
                    // previous use, before the width is changed below.
                    if (m_txt_info.printedSize.x > _line)
                    {
                        m_txt_info.rawPivot = UIWidget.Pivot.TopLeft;
                        if (mvo.tunnel == (int)EChatTab.pm)
                        {
                            m_txt_info.transform.localPosition = new Vector3(-245, m_txt_info.transform.localPosition.y, 0);
                        }
                        else
                        {
                            m_txt_info.transform.localPosition = new Vector3(-385, m_txt_info.transform.localPosition.y, 0);
                        }
                    }
                    else
                    {
                        m_txt_info.rawPivot = UIWidget.Pivot.TopRight;
                        if (mvo.tunnel == (int)EChatTab.pm)
                        {
                            m_txt_info.transform.localPosition = new Vector3(165, m_txt_info.transform.localPosition.y, 0);
                        }
                        else
                        {
                            m_txt_info.transform.localPosition = new Vector3(285, m_txt_info.transform.localPosition.y, 0);
                        }
                    }
                }
                if (m_txt_info.printedSize.x > _line)
                {
                    // Text that is too long keeps a fixed width of _line and grows downward;
                    // shorter text sizes itself to fit.
                    m_txt_info.overflowMethod = UILabel.Overflow.ResizeHeight;
                    m_txt_info.width = _line;
                }
                else
                {
                    m_txt_info.overflowMethod = UILabel.Overflow.ResizeFreely;
                }

                bool isImg = MyTools.isImgChat(mvo.content);

                if (isImg)
                {

                    // The sprite name is the two characters at positions 2 and 3 of the content.
                    string imgName = mvo.content.Substring(2, 2);

                    m_s_emoji.spriteName = imgName;
                }
                // Exactly one of the label and the emoji sprite stays visible.
                m_txt_info.gameObject.SetActive(!isImg);
                m_s_emoji.gameObject.SetActive(isImg);
            }
        }
    }
}
