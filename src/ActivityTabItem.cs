/*
 * Tab entry that shows its activity's name as the title; isShowGTH toggles the m_s_gth marker
 * object.
 */
using UnityEngine;

public class ActivityTabItem : ToggleTab {
	public UILabel m_txt_title;
	public GameObject m_s_gth;
	private bool mIsShowGTH = false;
	private ActivityVO mvo;

	public bool isShowGTH{
		set{
			mIsShowGTH = value;
			m_s_gth.gameObject.SetActive(mIsShowGTH);
		}
	}

	public ActivityVO vo{
		get{return mvo;}
		set{
			mvo = value;
			m_txt_title.text = mvo.localvo.name;
		}
	}
}
