/*
 * Tab button whose social_tab setter sets a localized title for the two ESocialMeiLiTab values;
 * any other value leaves the title text unchanged.
 */
using UnityEngine;
public class SocialMeiliTabItem:ToggleTab {
	public UILabel m_txt_title;
	ESocialMeiLiTab m_social_tab;
	public ESocialMeiLiTab social_tab{
		get { return m_social_tab; }
		set { m_social_tab = value;
			switch(m_social_tab)
			{
			case ESocialMeiLiTab.meili_rank :
				m_txt_title.text=Lang.Get("m_change_tab_meili_rank_list");
				break;
			case ESocialMeiLiTab.flower_recode :
				m_txt_title.text=Lang.Get("m_change_tab_meili_flower_list");
				break;
			}
		}
	}
}
