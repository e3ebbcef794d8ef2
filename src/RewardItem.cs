/*
 * Displays one reward. The vo setter first hides the icons, frame, cover and forever marker. It
 * then shows a sprite or loads a head texture according to the reward type, fills nameStr and
 * descStr, and finally writes the count text. Name and count visibility are kept in fields so they
 * survive later vo changes, and their setters apply them at once when the labels exist. m_t_icon
 * and m_s_icon are used without null checks, while the other parts are optional.
 */
using UnityEngine;

public class RewardItem : MonoBehaviour
{
    public UILabel m_txt_name;
    public UITexture m_t_icon;
    public UISprite m_s_icon;
    public UILabel m_txt_num_s;

    public GameObject m_go_kuang;

    public GameObject m_sp_cover;

    public GameObject m_go_forever;

    private RewardDropVO mvo;

    private bool mIsShowName = true;
    public bool isShowName
    {
        get { return mIsShowName; }
        set
        {
            mIsShowName = value;
            if (m_txt_name != null)
                m_txt_name.gameObject.SetActive(mIsShowName);
        }
    }

    private bool mIsShowNum = true;
    public bool isShowNum
    {
        get { return mIsShowNum; }
        set
        {
            mIsShowNum = value;
            if (m_txt_num_s != null)
                m_txt_num_s.gameObject.SetActive(mIsShowNum);
        }
    }

    /// <summary>
    /// nameStr and descStr are written only by the vo setter; views such as RewardInfoPop read them
    /// after assigning vo.
    /// </summary>
    private string mNameStr = string.Empty;

    public string nameStr
    {
        get { return mNameStr; }
    }

    private string mDescStr = string.Empty;

    public string descStr
    {
        get { return mDescStr; }
    }

    public RewardDropVO vo
    {
        get { return mvo; }
        set
        {
            mvo = value;

            // A null vo blanks the texts and icons, hides the cover and forever marker, and leaves
            // nameStr and descStr empty.
            if (mvo == null)
            {
                m_t_icon.mainTexture = null;
                if (m_txt_num_s != null)
                    m_txt_num_s.text = string.Empty;
                if (m_txt_name != null)
                    m_txt_name.text = string.Empty;
                m_s_icon.spriteName = string.Empty;
                mNameStr = string.Empty;
                mDescStr = string.Empty;
                if (m_sp_cover != null)
                    m_sp_cover.SetActive(false);
                if (m_go_forever != null)
                    m_go_forever.SetActive(false);
                return;
            }

            if (m_go_forever != null)
                m_go_forever.SetActive(false);

            if (m_sp_cover != null)
                m_sp_cover.SetActive(false);

            if (m_txt_name != null)
                m_txt_name.gameObject.SetActive(mIsShowName);

            // Both icons start hidden; only the branch for the reward type turns one back on.
            m_t_icon.gameObject.SetActive(false);
            m_t_icon.transform.localScale = Vector3.one;
            m_s_icon.gameObject.SetActive(false);
            if (m_go_kuang != null)
                m_go_kuang.SetActive(false);
            // Role rewards turn on no icon here, only the frame object, and use the avatar name
            // for both strings.
            if (mvo.type == RewardDropVO.dorp_type_role)
            {

                AvatarStaticVO avatarVO = StaticDataModel.getStaticAvatarVO(mvo.id);
                mNameStr = avatarVO.name;
                mDescStr = avatarVO.name;

                if (m_go_kuang != null)
                    m_go_kuang.SetActive(true);
            }
            else if (mvo.type == RewardDropVO.dorp_type_coin)
            {
                m_s_icon.spriteName = "jinb";
                m_s_icon.MakePixelPerfect();
                m_s_icon.gameObject.SetActive(true);

                mNameStr = Lang.Get("m_reward_coin_tip");
                mDescStr = Lang.Get("m_reward_coin_tip");
            }
            else if (mvo.type == RewardDropVO.dorp_type_rmb)
            {
                m_s_icon.spriteName = "zuans";
                m_s_icon.MakePixelPerfect();
                m_s_icon.gameObject.SetActive(true);

                mNameStr = Lang.Get("m_reward_zuans_tip");
                mDescStr = Lang.Get("m_reward_zuans_tip");
            }
            else if (mvo.type == RewardDropVO.dorp_type_flower)
            {
                m_s_icon.spriteName = "flower";
                m_s_icon.MakePixelPerfect();
                m_s_icon.gameObject.SetActive(true);

                // Flower and lba rewards take their text from fixed entries 1 and 2 of the static
                // shop table; a missing key throws KeyNotFoundException.
                ItemShopStaticVO staticItemVO = StaticDataModel.mStaticItemShopDic[1];
                mNameStr = staticItemVO.name;
                mDescStr = staticItemVO.desc;

            }
            else if (mvo.type == RewardDropVO.dorp_type_lba)
            {
                m_s_icon.spriteName = "xiaolaba";
                m_s_icon.MakePixelPerfect();
                m_s_icon.gameObject.SetActive(true);

                ItemShopStaticVO staticItemVO = StaticDataModel.mStaticItemShopDic[2];
                mNameStr = staticItemVO.name;
                mDescStr = staticItemVO.desc;
            }
            else if (mvo.type == RewardDropVO.dorp_type_picec)
            {
                // Piece rewards show the cover and load the head texture asynchronously. The
                // texture appears in the callback, after the setter has returned. The name gets
                // the get_pieces_tip suffix.
                if (m_sp_cover != null)
                    m_sp_cover.SetActive(true);

                AvatarStaticVO avatarVO = StaticDataModel.getStaticAvatarVO(mvo.id);
                Common.res.GetHeadIconPicId(avatarVO.picId, delegate(Object asset)
                {
                    m_t_icon.GetComponent<UITexture>().mainTexture = asset as Texture;
                    m_t_icon.gameObject.SetActive(true);

                });
                mNameStr = avatarVO.name + Lang.Get("get_pieces_tip");
                mDescStr = avatarVO.name + Lang.Get("get_pieces_tip");
            }

            string numStr;
            // A count of -1 shows the forever marker (only when counts are shown) and no number.
            // Frame rewards show "+" plus the count and the day text; any other count shows as "x"
            // plus the count, for example x3.
            if (mvo.num == -1)
            {
                if (m_go_forever != null)
                    m_go_forever.SetActive(mIsShowNum);
                numStr = string.Empty;
            }
            else if (mvo.type == RewardDropVO.dorp_type_kuang)
            {
                numStr = "+" + mvo.num + Lang.Get("txt_day");
            }
            else
            {
                numStr = "x" + mvo.num;
            }
            // The name label gets mNameStr, and the count label's visibility is applied again from
            // mIsShowNum.
            if (m_txt_name != null)
                m_txt_name.text = mNameStr;
            if (m_txt_num_s != null)
            {
                m_txt_num_s.text = numStr;
                m_txt_num_s.gameObject.SetActive(mIsShowNum);
            }

        }
    }
}
