/*
 * Tab button for the social window. Setting social_type puts a localized title for each of six
 * ESocialType values into cur_title and writes it to the label. A value outside these cases leaves
 * cur_title as it was, so the label shows the previous title.
 */
using UnityEngine;
public class SocialTabItem:ToggleTab {
	public UILabel m_txt_title;
	ESocialType m_social_type;
	public ESocialType social_type{
		get { return m_social_type; }
		set { m_social_type = value;
			switch(m_social_type)
			{
			case ESocialType.info :
				cur_title = Lang.Get("m_social_info_tip");
				break;
			case ESocialType.photo :
				cur_title = Lang.Get("m_social_photo_tip");
				break;
			case ESocialType.season :
				cur_title = Lang.Get("m_social_season_tip");
				break;
			case ESocialType.head :
				cur_title = Lang.Get("m_change_tab_head");
				break;
			case ESocialType.kuang :
				cur_title = Lang.Get("m_change_tab_kuang");
				break;
			case ESocialType.meili:
				cur_title = Lang.Get("m_change_tab_meili");
				break;
			}
			m_txt_title.text = cur_title;
		}
	}
}
