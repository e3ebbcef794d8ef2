/*
 * Collects leaderboard data from two transports and exposes it as lists. Socket requests go
 * through Common.gServer. Their replies, routed by NotifyHandler, fill rankList (shared by win,
 * level and kill) or seasonRankList and seasonRankRecordList. HTTP requests go through
 * Common.mm_http_clinet with a url that also serves as the reply's notice name, and all three HTTP
 * rankings fill httpRankList. Each successful reply clears and rebuilds its list, then sends an
 * mv_ notice; a failed reply leaves the list unchanged.
 */
using UnityEngine;
using System.Collections;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Core;
using System.Collections.Generic;
using LitJson;

public class RankModel : Model,INoticeResponder
{
	public const string NAME = "RankModel";
	

	private	 List<RankVO> mRankList = new List<RankVO>();
	public List<RankVO> rankList
	{
		get 
		{
			return mRankList;
		}
	}
	
	private	 List<SeasonRankRecordVO> mSeasonRankRecordList = new List<SeasonRankRecordVO>();
	public List<SeasonRankRecordVO> seasonRankRecordList
	{
		get
		{
			return mSeasonRankRecordList;
		}
	}
	
	private	 List<SeasonRankVO> mSeasonRankList = new List<SeasonRankVO>();
	public List<SeasonRankVO> seasonRankList
	{
		get 
		{
			return mSeasonRankList;
		}
	}

	/// <summary>
	/// Reply names this model listens for. The social/ entries are the same strings the HTTP
	/// requests below set as msgurl.
	/// </summary>
	IList<string> _noticeList = new string[]{
		"remote_notice_GetRankBack",
		"remote_notice_GetSeasonRankBack",
		"remote_notice_GetDuanWeiHIstoryBack","remote_notice_LevelRankBack","remote_notice_KillRankBack","social/getCharmRank","social/getGiveFlowerRank","social/getFansRank"};

	private	 List<HttpRankVO> mHttpRankList = new List<HttpRankVO>();
	
	public RankModel ()
	{
		Common.facade.RegisterResponder (this);	
	}

	public IList<string> NotificationList()
	{
		return _noticeList;
	}
	
	public void NotifyHandler(INotification note)
	{
		switch (note.Type)
		{
		case "remote_notice_GetRankBack":
			onGetRankBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_GetSeasonRankBack":
			onGetSeasonRankBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_GetDuanWeiHIstoryBack":
			onGetDuanWeiHistoryBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_LevelRankBack":
			onGetLevelRankBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_KillRankBack":
			onGetKillRankBack(note.Body as RemoteMessageVO);
			break;
	    case "social/getCharmRank":
		case "social/getGiveFlowerRank":
		case "social/getFansRank":
			onGetHttpRankListBack(note.Body as HttpReceiveMsgVO);
			break;
		default:
			break;
		}
	}

	void onGetRankBack(RemoteMessageVO data)
	{
		GS2CGetRankBack back = data.MsgData as GS2CGetRankBack;
		if (data.ErrorCode == 0) 
		{
			setRank(back.Ranks);
		}
	}
	
	void onGetLevelRankBack(RemoteMessageVO data)
	{
		GS2CLevelRankBack back = data.MsgData as GS2CLevelRankBack;
		if(data.ErrorCode == 0)
		{
			setRank(back.Ranks);
		}
	}
	
	void onGetKillRankBack(RemoteMessageVO data)
	{
		GS2CKillRankBack back = data.MsgData as GS2CKillRankBack;
		if(data.ErrorCode == 0)	
		{
			setRank(back.Ranks);
		}
	}
	
	/// <summary>
	/// Rebuilds rankList in reply order and sends each row's mmId in that order; for example, rows
	/// for ids 7 and 9 send [7, 9]. RankVO.Parse leaves mm_base_info unset.
	/// </summary>
	void setRank(List<StRank> list)
	{
		mRankList.Clear();
		List<long> mmIds = new List<long>();
		for(int i = 0;i < list.Count; i++)
		{
			RankVO vo = RankVO.Parse(list[i]);
			mRankList.Add(vo);
			mmIds.Add(vo.mmId);
		}
		Common.facade.SendNotification("mv_get_rank_succ",mmIds);
	}
	
	/// <summary>
	/// Win and kill send subtype as its integer value, while level and duanwei ignore it. A type
	/// outside these four sends nothing.
	/// </summary>
	public void DoGetRankAsk(rankType type,subTabType subtype)
	{
		if (type == rankType.win)
		{
			Common.gServer.SendMsg(new C2GSGetRankAsk((int)subtype));
		}
		if (type == rankType.lv) 
		{
			Common.gServer.SendMsg(new C2GSLevelRankAsk());
		}
		if (type == rankType.kill) 
		{
			Common.gServer.SendMsg(new C2GSKillRankAsk((int)subtype));
		}
		if (type == rankType.duanwei) 
		{
			Common.gServer.SendMsg(new C2GSGetSeasonRankAsk());
		}
	}

	void onGetSeasonRankBack(RemoteMessageVO data)
	{
		GS2CGetSeasonRankBack back = data.MsgData as GS2CGetSeasonRankBack;
		if (data.ErrorCode == 0) 
		{
			mSeasonRankList.Clear();
			
			// SeasonRankVO.Parse throws if a row's scoreName has no entry in the static season
			// table.
			List<long> mmIds = new List<long>();
			for(int i = 0;i < back.DuanWeiRanks.Count; i++)
			{
				SeasonRankVO vo = SeasonRankVO.Parse(back.DuanWeiRanks[i]);
				mSeasonRankList.Add(vo);
				mmIds.Add(vo.mmId);
			}
			Common.facade.SendNotification("mv_get_season_rank_succ",mmIds);
		}
	}
	
	void onGetDuanWeiHistoryBack(RemoteMessageVO data)
	{
		GS2CGetDuanWeiHIstoryBack back = data.MsgData as GS2CGetDuanWeiHIstoryBack;
		if (data.ErrorCode == 0) 
		{
			// History records replace the list, but the success notice carries no ids.
			mSeasonRankRecordList.Clear();
			for(int i = 0;i < back.DuanWeiHistories.Count; i++)
			{
				mSeasonRankRecordList.Add(SeasonRankRecordVO.Parse(back.DuanWeiHistories[i]));
			}
			Common.facade.SendNotification("mv_get_duan_wei_history_succ");
		}		
	}
	
	public void DoGetDuanWeiHistoryAsk(long roleId)
	{
		Common.gServer.SendMsg(new C2GSGetDuanWeiHIstoryAsk(roleId));
	}
	
	/// <summary>
	/// Maps day to 0, week to 1 and month to 2. Any other subtype keeps 0 and is sent the same as
	/// day.
	/// </summary>
	public void DoHttpGetMeiliRankListAsk(subTabType type)
	{
		HttpSendMsgVO vo = new HttpSendMsgVO ();
		int rankType = 0;
		if (type == subTabType.day) 
		{
			rankType = 0;
		}
		if (type == subTabType.week) 
		{
			rankType = 1;
		}
		if (type == subTabType.month) 
		{
			rankType = 2;
		}
		vo.json["rankType"] = rankType;
		vo.msgurl = "social/getCharmRank";
		Common.mm_http_clinet.SendMsg (vo);
	}

	public List<HttpRankVO> httpRankList
	{
		get 
		{
			return mHttpRankList;
		}
	}

	void onGetHttpRankListBack(HttpReceiveMsgVO data)
	{
		if (data.errcode == 0) 
		{
			mHttpRankList.Clear();
			// msg_data is read as a JSON array of rows, each expected to hold a base block and a
			// count.
			JsonData backdata = JsonMapper.ToObject(new JsonReader(data.msg_data));
			for (int i=0;i<backdata.Count;i++)
			{
				HttpRankVO vo = HttpRankVO.Parse(backdata[i]);
				// Rank comes from the row position before filtering, so a dropped row leaves a
				// gap; for example, if row 2 has no base, the kept ranks are 1 and 3.
				vo.rank = i +1;
				if (vo.m_base_info == null)
				{
					Debug.Log("+err+++++++++++++++++++++++++++++");
				}
				else
				{
					mHttpRankList.Add(vo);
				}
			}
			Common.facade.SendNotification("mv_http_get_mei_li_or_flower_rank_succ");
		}
	}

	/// <summary>
	/// Same rankType mapping as DoHttpGetMeiliRankListAsk; only the url differs.
	/// </summary>
	public void DoGetHttpFlowerRankAsk(subTabType type)
	{
		HttpSendMsgVO vo = new HttpSendMsgVO ();
		int rankType = 0;
		if (type == subTabType.day) 
		{
			rankType = 0;
		}
		if (type == subTabType.week) 
		{
			rankType = 1;
		}
		if (type == subTabType.month) 
		{
			rankType = 2;
		}
		vo.json["rankType"] = rankType;
		vo.msgurl = "social/getGiveFlowerRank";
		Common.mm_http_clinet.SendMsg (vo);
	}

	/// <summary>
	/// Same mapping again, sent to the fans url.
	/// </summary>
	public void DoGetHttpFansRankAsk(subTabType type)
	{
		HttpSendMsgVO vo = new HttpSendMsgVO ();
		int rankType = 0;
		if (type == subTabType.day) 
		{
			rankType = 0;
		}
		if (type == subTabType.week) 
		{
			rankType = 1;
		}
		if (type == subTabType.month) 
		{
			rankType = 2;
		}
		vo.json["rankType"] = rankType;
		vo.msgurl = "social/getFansRank";
		Common.mm_http_clinet.SendMsg (vo);
	}
}
