/*
 * Fills a set of optional NGUI widgets from an MMInfoVO and lets callers show or hide each widget
 * independently of the data. Assigning vo pushes the record into whichever widgets are wired,
 * skipping null ones, and applies the current show flags. The isShow setters only change active
 * state, so flags set before or after vo both take effect. The head picture and m_t_kuang texture
 * are requested again only when their ids differ from those cached in the last_mm_* fields, so
 * reassigning an unchanged record starts no new loads.
 */
using System;
using UnityEngine;

public class BaseInfoItem : MonoBehaviour
{
    public UILabel m_txt_nick;
    public UILabel m_txt_city;
    public UILabel m_txt_mmId;
    public UISprite m_s_sex;
    public UITexture m_t_head_pic;
    public UITexture m_t_kuang;
    public GameObject m_go_ishf;

    private MMInfoVO mvo;
	/// <summary>
	/// A null assignment is ignored and leaves the previous record and widgets as they were.
	/// </summary>
	public MMInfoVO vo
	{
		get { return mvo; }
		set 
        {
            if (value == null)
            {
                return;
            }
			mvo = value;
            if (m_txt_nick != null)
            {
                m_txt_nick.text = mvo.mm_nick;
                m_txt_nick.gameObject.SetActive(mIsShowNick);
            }
            if (m_txt_city != null)
            {
                m_txt_city.text = mvo.mm_city;
                m_txt_city.gameObject.SetActive(mIsShowCountry);
            }
            if (m_txt_mmId != null)
            {
                // mm_role_Id is converted to a string and passed through MyTools.stringLine before
                // display.
                m_txt_mmId.text = MyTools.stringLine(mvo.mm_role_Id.ToString());
                m_txt_mmId.gameObject.SetActive(mIsShowMMId);
            }
            if (m_s_sex != null)
            {
                // The sprite name is built from the numeric sex, e.g. mm_sex 1 gives "sex_1", so
                // the atlas needs a sprite for each value used.
                m_s_sex.spriteName = "sex_" + mvo.mm_sex;
                m_s_sex.gameObject.SetActive(mIsShowSex);
            }
            if (m_t_head_pic != null)
            {
                // A non-empty mm_diyHeadId takes priority over mm_headId, and it is passed to
                // SetAsyncImage only when it differs from the cached id.
                if (mvo.mm_diyHeadId != string.Empty)
                {
                    if (last_mm_diyheadid != mvo.mm_diyHeadId)
                    {
                        last_mm_diyheadid = mvo.mm_diyHeadId;
                        Common.imgDownload.SetAsyncImage(last_mm_diyheadid, m_t_head_pic, 0, gameObject, false, string.Empty);
                    }
                }
                else if (last_mm_headid != mvo.mm_headId || last_mm_diyheadid != string.Empty)
                {
                    // Reached when the plain head id changed, or when the previous record used a
                    // diy head, so switching back from a diy head reloads even an unchanged
                    // mm_headId. Clearing the cached diy id lets a later diy id load again.
                    last_mm_headid = mvo.mm_headId;
                    last_mm_diyheadid = string.Empty;
                    // Ids for which StaticDataModel.hasPicLocal is true go through Common.res with
                    // a callback that sets the texture; the rest go to SetAsyncImage with
                    // head_path.
                    if (StaticDataModel.hasPicLocal(last_mm_headid))
                    {
                        Common.res.GetHeadIconPicId(last_mm_headid, delegate(UnityEngine.Object asset)
                        {
                            m_t_head_pic.GetComponent<UITexture>().mainTexture = asset as Texture;
                        });
                    }
                    else
                    {
                        Common.imgDownload.SetAsyncImage(mvo.mm_headId, m_t_head_pic, 0, gameObject, true, Common.imgDownload.head_path);
                    }
                } 
                // Visibility is applied whether or not a load was started.
                m_t_head_pic.gameObject.SetActive(mIsShowHeadPic);
            }
            if (m_t_kuang != null)
            {
                // Same caching rule as the head: an unchanged mm_kuangId skips the request.
                if (last_mm_kuangid != mvo.mm_kuangId)
                {
                    last_mm_kuangid = mvo.mm_kuangId;
                    Common.res.GetHeadKuang(last_mm_kuangid, delegate(UnityEngine.Object asset)
                    {
                        // A null asset falls back to SetAsyncImage with kuang_path. It uses
                        // last_mm_kuangid as read when the callback runs, which is not necessarily
                        // the id that started the request.
                        if (asset != null)
                        {
                            m_t_kuang.GetComponent<UITexture>().mainTexture = asset as Texture;
                        }
                        else
                        {
                            Common.imgDownload.SetAsyncImage(last_mm_kuangid, m_t_kuang, 0, gameObject, true, Common.imgDownload.kuang_path);
                        }
                    });
                }
                m_t_kuang.gameObject.SetActive(mIsShowKuang);
            }
            if (m_go_ishf != null)
            {
                // Only is_hf equal to 1 shows m_go_ishf; any other value hides it.
                m_go_ishf.SetActive(mvo.is_hf == 1);
            }
		}
	}

    /// <summary>
    /// Ids of the last images requested. They start empty, so the first record with a non-empty id
    /// starts a load.
    /// </summary>
    private string last_mm_diyheadid = string.Empty;
    private string last_mm_headid = string.Empty;
    private string last_mm_kuangid = string.Empty;

    private bool mIsShowNick = true;
    public bool isShowNick
    {
        get { return mIsShowNick; }
        set
        {
            mIsShowNick = value;
            if (m_txt_nick != null)
            {
                m_txt_nick.gameObject.SetActive(mIsShowNick);
            }
        }
    }
    /// <summary>
    /// Changes only the stored nick and its label text and leaves visibility unchanged. Does
    /// nothing until vo has been assigned.
    /// </summary>
    public void setNick(string nick)
    {
        if (mvo == null)
        {
            return;
        }
        mvo.mm_nick = nick;
        if (m_txt_nick != null)
        {
            m_txt_nick.text = nick;
        }
    }

    /// <summary>
    /// Unlike the other flags this one defaults to false, so the id label stays hidden unless a
    /// caller enables it.
    /// </summary>
    private bool mIsShowMMId;
    public bool isShowMMId 
    {
        get { return mIsShowMMId; }
        set 
        {
            mIsShowMMId = value;
            if (m_txt_mmId != null)
            {
                m_txt_mmId.gameObject.SetActive(mIsShowMMId);
            }
        }
    }

    private bool mIsShowSex = true;
    public bool isShowSex
    {
        get { return mIsShowSex; }
        set
        {
            mIsShowSex = value;
            if (m_s_sex != null)
            {
                m_s_sex.gameObject.SetActive(mIsShowSex);
            }
        }
    }
    /// <summary>
    /// Has the same guard as setNick, so it is ignored while no record is set. The sprite name
    /// follows the vo setter's "sex_" pattern.
    /// </summary>
    public void setSex(int sex)
    {
        if (mvo == null)
        {
            return;
        }
        mvo.mm_sex = sex;
        if (m_s_sex != null)
        {
            m_s_sex.spriteName = "sex_" + sex;
        }
    }

    private bool mIsShowCountry = true;
    public bool isShowCountry
    {
        get { return mIsShowCountry; }
        set
        {
            mIsShowCountry = value;
            // Uses Unity's implicit bool conversion on the label, which is also false for a
            // destroyed object.
            if (m_txt_city)
            {
                m_txt_city.gameObject.SetActive(mIsShowCountry);
            }
        }
    }

    private bool mIsShowHeadPic = true;
    public bool isShowHeadPic
    {
        get { return mIsShowHeadPic; }
        set
        {
            mIsShowHeadPic = value;
            if (m_t_head_pic != null)
            {
                m_t_head_pic.gameObject.SetActive(mIsShowHeadPic);
            }
        }
    }

    private bool mIsShowKuang = true;
    public bool isShowKuang
    {
        get { return mIsShowKuang; }
        set
        {
            mIsShowKuang = value;
            if (m_t_kuang != null)
            {
                m_t_kuang.gameObject.SetActive(mIsShowKuang);
            }
        }
    }
}
