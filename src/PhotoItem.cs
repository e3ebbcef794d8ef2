/*
 * Displays one album slot: either a thumbnail with its review-state badge, or an empty slot whose
 * add button follows isShowAdd.
 */
using UnityEngine;

public class PhotoItem : MonoBehaviour 
{
	public UITexture m_t_avatar;
	public UISprite m_s_state;
	public GameObject m_btn_add;
	
	private PhotoVO mvo;
	private bool mIsShowAdd =false;

	public PhotoVO vo
	{
		get
		{
			return mvo;
		}
		// Each assignment re-applies the add button from the current flag, so callers set
		// isShowAdd after vo, as both photo grids do.
		set
		{
			mvo = value;
			if(mvo==null)
			{
				m_t_avatar.mainTexture = null;
				m_t_avatar.gameObject.SetActive(false);
				m_s_state.gameObject.SetActive(false);
			}else
			{
				Common.imgDownload.SetAsyncImage(mvo.diyPhotoId, m_t_avatar, 0, null, false, string.Empty);
				if(mvo.state==2)
				{
					m_s_state.gameObject.SetActive(false);
				}else
				{
					m_s_state.spriteName = "photo_state_"+mvo.state;
					m_s_state.gameObject.SetActive(true);
				}
				m_t_avatar.gameObject.SetActive(true);
			}
			m_btn_add.SetActive(mIsShowAdd);
		}
	}

	public bool isShowAdd
	{
		get
		{
			return mIsShowAdd;
		}
		set
		{
			mIsShowAdd = value;
			m_btn_add.SetActive(mIsShowAdd);
		}
	}
}
