/*
 * Ranking row copied from a server StRank, with score stored as count and isOnline as
 * on_line_state. Parse leaves ranktype and mm_base_info unset.
 */
using UnityEngine;

public class RankVO
{
	public	int rank;
	public	long roleId;
	public	long mmId;
	public	long count;
	public	int lv;
	public	int ranktype;
	public MMInfoVO mm_base_info;
	public	int on_line_state;
	public RankVO()
	{
	}

	public static RankVO Parse (StRank st)
	{
		RankVO vo = new RankVO ();
		vo.rank = st.rank;
		vo.roleId = st.roleId;
		vo.mmId = st.mmId;
		vo.count = st.score;
		vo.lv = st.level;
		vo.on_line_state = st.isOnline;
		return vo;
	}

}
