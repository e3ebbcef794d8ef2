/*
 * Season ranking row built from StRank, combined with static season data and the cached player
 * info for mmId.
 */
using UnityEngine;

public class SeasonRankVO
{
	public	long roleId;
	public	int rank;
	public	long mmId;
	public	int jifen;
	public	int seasonId;
	public	int nextjifen;
	public	int lv;
	public	MMInfoVO mm_info;
	public int on_line_state;

	public SeasonStaticVO localvo = new SeasonStaticVO();
	public SeasonRankVO()
	{
	}

	public static SeasonRankVO Parse(StRank st)
	{
		SeasonRankVO vo = new SeasonRankVO ();
		vo.roleId = st.roleId;
		vo.mmId = st.mmId;
		vo.rank = st.rank;
		vo.jifen = st.score;
		vo.seasonId = st.scoreName;
		// Direct dictionary lookup, so a scoreName missing from mStaticSeasonDic throws
		// KeyNotFoundException.
		vo.localvo = StaticDataModel.mStaticSeasonDic[st.scoreName];
		// nextjifen is the next entry's score, so scoreName 3 reads entry 4, or -1 when there is
		// none.
		if (StaticDataModel.mStaticSeasonDic.ContainsKey(st.scoreName+1))
		{
			vo.nextjifen = StaticDataModel.mStaticSeasonDic[st.scoreName+1].score;
		}
		else
		{
			vo.nextjifen = -1;
		}
		vo.lv = st.level;
		vo.mm_info = BaseCache.Instance ().getMMPlayerInfoFromDicByMMId (vo.mmId);
		vo.on_line_state = st.isOnline;
		return vo;
	}

}
