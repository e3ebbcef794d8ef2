/*
 * One day cell of a sign-in grid. Setting vo fills the day label, the reward amount text, the
 * background sprite, the state markers and the nested reward item. setorderLayer passes a sort
 * order to the current-day particles.
 */
using UnityEngine;

public class DailySginItem : MonoBehaviour {
	public UILabel m_txt_day;
	public GameObject m_go_wqd;
	public GameObject m_go_ylq;
	public UILabel m_txt_num;
	public GameObject m_s_curday;
	public UISprite m_s_bg;
    public RewardItem ritem;
	public ParticleScaler ps_curday;
	public ParticleSortLayer p_sortlayer_curday;
    public ParticleCAreaClip clip;
	private DailySignVO mvo;

	public DailySignVO vo{
		get{return mvo;}
        set
        {
			mvo = value;
			
			m_txt_day.text = Lang.Get("m_day_tip",mvo.day);

            // An amount of -1 shows a fixed text. Types 0 and 7 append a day word, so num 3 gives
            // "3" followed by it. Other types show "x3".
            if (mvo.local.reward.num == -1) {
                m_txt_num.text = Lang.Get("txt_day_forever");
            } else {
                switch(mvo.local.reward.type){
				case 0:
				case 7:
					m_txt_num.text = mvo.local.reward.num + Lang.Get("txt_day");
					break;
                default:
                    m_txt_num.text = "x" + mvo.local.reward.num;
                    break;
                }
            }

            // All markers are hidden first so a reused cell keeps none from its previous vo.
            m_go_wqd.SetActive(false);
            m_go_ylq.SetActive(false);
            m_s_curday.SetActive(false);
         
            if (mvo.local.isdouble)
            {
                m_s_bg.spriteName = "qian_di_hd";
            }
            else {
                m_s_bg.spriteName = "qian_di";
            }
            // State 0 shows m_go_wqd and state 3 shows m_go_ylq. State 2 shows the highlight only
            // on the current day, and state 1 shows none.
            switch (mvo.state) { 
			 
			    case 0:
                    m_go_wqd.SetActive(true);
                break;
			    case 2:
                    m_s_curday.SetActive(mvo.isCurDay);
					ps_curday.particleScale = 0.3f;
				break;
			    case 3:
                    m_go_ylq.SetActive(true);
             
                break;
                case 1:
                    break;
            }

            ritem.vo = mvo.local.reward;
            ritem.isShowName = false;
            ritem.isShowNum = false;
		}
	}

	public void setorderLayer(int order){
		p_sortlayer_curday.setParticleSystemSortLayer (order);
	}
}
