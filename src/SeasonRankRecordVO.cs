/*
 * Season history record built from StDuanWeiHistory, with static season data looked up by
 * duanweiName.
 */
using UnityEngine;

public class SeasonRankRecordVO
{
	public int seasonTime;
	public int rank;
	public int jifen;
	public int seasonId;
	public int nextjifen;

	public SeasonStaticVO localvo = new SeasonStaticVO();

	public SeasonRankRecordVO()
	{
	}
	public static SeasonRankRecordVO Parse(StDuanWeiHistory st)
	{
		SeasonRankRecordVO vo = new SeasonRankRecordVO ();
		vo.seasonTime = st.season;
		vo.rank = st.duanwei;
		vo.jifen = st.score;
		vo.seasonId = st.duanweiName;
		vo.localvo = StaticDataModel.getStaticSeasonVOById (vo.seasonId);
		// nextjifen is the score of the next duanweiName entry, so id 3 reads entry 4's score. It
		// is -1 when no next entry exists.
		if (StaticDataModel.mStaticSeasonDic.ContainsKey(st.duanweiName+1))
		{
			vo.nextjifen = StaticDataModel.mStaticSeasonDic[st.duanweiName+1].score;
		}
		else
		{
			vo.nextjifen = -1;
		}
		return vo;
	}

}
