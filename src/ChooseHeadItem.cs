/*
 * A looped list element that shows one avatar choice from a HeadVO and marks it when it is
 * selected. Setting vo loads the picture and sets the marker; updateSelect re-reads isSelect after
 * the VO changes.
 */
using UnityEngine;

public class ChooseHeadItem : UIScrollViewLooperElement
{
    public UISprite m_is_select;

    public UITexture m_t_avatar;

    private HeadVO mvo;

    public override object vo
    {
        get
        {
            return mvo;
        }
        set
        {
            mvo = value as HeadVO;
            // An empty diypicId means a system head: a locally packed picture is loaded through
            // Common.res, and any other system head is downloaded from the head path. A non-empty
            // diypicId is downloaded as a custom picture.
            if (mvo.diypicId == string.Empty)
            {
                if (StaticDataModel.hasPicLocal(mvo.mm_headId))
                {
                    Common.res.GetHeadIconPicId(mvo.mm_headId, delegate (Object asset)
                    {
                        m_t_avatar.GetComponent<UITexture>().mainTexture = asset as Texture;
                    });
                }
                else
                {
                    Common.imgDownload.SetAsyncImage(mvo.mm_headId, m_t_avatar, 0, base.gameObject, true, Common.imgDownload.head_path);
                }
            }
            else
            {
                Common.imgDownload.SetAsyncImage(mvo.diypicId, m_t_avatar, 0, base.gameObject, false, string.Empty);
            }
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
