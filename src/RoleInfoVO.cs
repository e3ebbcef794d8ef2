/*
 * Player profile assembled from two server replies. Each Parse overload fills its own fields on an
 * existing instance and returns that instance, so calling both merges role data with honor counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleInfoVO
{
	//---------这几个基本共用
	public MMInfoVO mminfo;
	public long roleId;
	public long mmId;
	public int lv;
	public int battleCount;
	public int winCount;
	public int rank5Count;
	public int killMax;
	public int killSum;
	public int isPingbi; //1是
	public int on_line_state;
	public SeasonRankRecordVO curSeasonRecordVO;

	//---------这几个是社交需要的，上层没地方去解析，所以放在这里-------
	public int zanstate;
	public int fanNum;		
	public int followNum;
	public int mei_li;
	public bool is_follow;
	//被选择的照片 photo_info
	public List<PhotoVO> selectRolePhotoList = new List<PhotoVO>();

	public RoleInfoVO()
	{

	}

	public static RoleInfoVO Parse(RoleInfoVO vo,GS2CGetRoleDataBack st)
	{
		vo.roleId = st.roleId;
		vo.mmId = st.mmId;
		// mminfo is whatever BaseCache holds for mmId at this moment, and it is not refreshed if
		// the cache changes later.
		vo.mminfo = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);
		vo.lv = st.level;
		vo.curSeasonRecordVO =	 SeasonRankRecordVO.Parse (st.duanWeiHistorie);
		vo.isPingbi = st.inBlackList;
		vo.on_line_state = st.isOnline;
		return vo;
	}

	public static RoleInfoVO Parse(RoleInfoVO vo,GS2CGetRoleHonorBack st)
	{
		// roleId is written by both overloads, so the later call's value wins.
		vo.roleId = st.roleId;
		vo.battleCount = st.playNum;
		vo.killMax = st.maxWeed;
		vo.killSum = st.wholeWeed;
		vo.rank5Count = st.fifthNum;
		vo.winCount = st.champion;
		return vo;
	}
}
