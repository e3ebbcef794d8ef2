/*
 * Fills one season record row when vo is set. A rank of -1 shows the no-rank object and clears the
 * rank text; any other rank is shown through a localized format. The title icon holder is emptied
 * before the icon loads asynchronously, so repeated assignments don't stack icons. The jifen,
 * title and season labels are set directly.
 */
using UnityEngine;
public class SeasonItem:MonoBehaviour{
	public  UILabel m_txt_title;
	public  UILabel m_txt_chenghao;
	public  UILabel m_txt_jifen;
	public  UILabel m_txt_rank;
	public  UnityEngine.GameObject m_go_rank;
	public  UnityEngine.GameObject m_go_no_rank;
	public  UnityEngine.GameObject m_go_chenghao;
	public SeasonRankRecordVO mvo;
	public SeasonRankRecordVO vo{
		get { return mvo; }
		set { mvo = value;
			if(mvo.rank == -1){
				m_go_rank.SetActive(false);
				m_go_no_rank.SetActive(true);
				m_txt_rank.text=string.Empty;
			}else{
				m_go_rank.SetActive(true);
				m_go_no_rank.SetActive(false);
				m_txt_rank.text=Lang.Get("m_txt_rank_tip",mvo.rank);
			}
			MyTools.DestroyChildren(m_go_chenghao);
			Common.res.GetSeasonId (vo.localvo.icon, delegate(UnityEngine.Object asset) {
				UnityEngine.GameObject go = asset as UnityEngine.GameObject;
				Common.res.AddChildNotWindows(m_go_chenghao,go);
			});
			m_txt_jifen.text=mvo.jifen.ToString();
			m_txt_chenghao.text=mvo.localvo.rank;
			m_txt_title.text=Lang.Get("m_season_count_tip",mvo.seasonTime);
		}
	}
}
