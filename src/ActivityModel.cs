/*
 * Keeps the client's sign-in state: the month's daily sign list and the cumulative-sign boxes.
 * Each Do...Ask method sends a request to the server, and the reply comes back as a facade notice
 * that NotifyHandler routes to a private handler. On ErrorCode 0 the handler rebuilds or updates
 * its dictionary from static data plus server states, then sends an mv_ notice so views can read
 * the properties. The box reward reply depends on last_day, which only DoGetSignCountRewardAsk
 * sets, so that ask must come before its reply. The class also opens one queued popup per top-tip
 * notice and fills activity data locally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Core;
using Game.FrameWork.Interfaces;

public class ActivityModel : Model, INoticeResponder
{
	public const string NAME = "ActivityModel";

	/// <summary>
	/// True only after a list reply holds a day in state 2; a successful daily reward reply sets it
	/// back to false.
	/// </summary>
	private bool mCanGetDailyReward;

	private int mSignMonth;

	private int mSignMaxDay;

	/// <summary>
	/// Last day in state 2 or 3 of the latest list reply; the daily reward reply marks this day as
	/// signed.
	/// </summary>
	private int mCurScrollDay;

	private int mCountSignDay;

	private Dictionary<int, DailySignVO> mDailySignDic = new Dictionary<int, DailySignVO>();

	/// <summary>
	/// Box entries keyed by day; sginCountDic returns this same dictionary.
	/// </summary>
	public Dictionary<int, SignCountVO> mSignCountDic = new Dictionary<int, SignCountVO>();

	/// <summary>
	/// Notice types this model receives once registered; NotifyHandler switches on the same five
	/// strings.
	/// </summary>
	private IList<string> _noticeList = new string[5] { "remote_notice_SignInListBack", "remote_notice_SignInRewardBack", "remote_notice_SignInBoxListBack", "remote_notice_SignInBoxRewardBack", "uiwin_mm_top_show_tip" };

	/// <summary>
	/// Day of the pending box reward ask; it is reset to 0 after every box reward reply, whether it
	/// succeeds or fails.
	/// </summary>
	private int last_day;

	/// <summary>
	/// Set to false by DoGetNewSignAsk and back to true when any list reply arrives.
	/// </summary>
	private bool ispush = true;

	private Dictionary<int, ActivityVO> mActivityDic = new Dictionary<int, ActivityVO>();

	public bool canGetDailyReward
	{
		get
		{
			return mCanGetDailyReward;
		}
	}

	public int signMonth
	{
		get
		{
			return mSignMonth;
		}
	}

	public int signMaxDay
	{
		get
		{
			return mSignMaxDay;
		}
	}

	public int curScrollDay
	{
		get
		{
			return mCurScrollDay;
		}
	}

	public int countSignDay
	{
		get
		{
			return mCountSignDay;
		}
	}

	public Dictionary<int, DailySignVO> dailySignDic
	{
		get
		{
			return mDailySignDic;
		}
	}

	public Dictionary<int, SignCountVO> sginCountDic
	{
		get
		{
			return mSignCountDic;
		}
	}

	public ActivityModel()
	{
		// Registering here means the model receives its notices from construction on.
		Common.facade.RegisterResponder(this);
	}

	public IList<string> NotificationList()
	{
		return _noticeList;
	}

	public void NotifyHandler(INotification note)
	{
		switch (note.Type)
		{
		case "remote_notice_SignInListBack":
			onGetNewSignBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_SignInRewardBack":
			onGetNewSignRewardBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_SignInBoxListBack":
			onGetSignCountInfoBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_SignInBoxRewardBack":
			onGetSignCountRewardBack(note.Body as RemoteMessageVO);
			break;
		case "uiwin_mm_top_show_tip":
			onTopShowTip();
			break;
		}
	}

	/// <summary>
	/// Does nothing while Common.topIsShowDailyList is set; otherwise it opens at most one queued
	/// popup per notice. Each queued Hashtable must hold a gwin key with the window path, and the
	/// whole table becomes the popup's show data.
	/// </summary>
	private void onTopShowTip()
	{
		if (Common.topIsShowDailyList)
		{
			return;
		}
		if (Common.ui.gwinListShows.Count > 0)
		{
			Hashtable hashtable = Common.ui.gwinListShows.Dequeue();
			string gwin = hashtable["gwin"].ToString();
			Common.ui.OpenPopUpWindow(gwin, Common.ui.uiLayer, hashtable);
		}
	}

	/// <summary>
	/// Builds the month's days from static data (days the table lacks are left out) with the
	/// server's states: 0 missed, 1 to come, 2 today and not signed, 3 signed. A day in state 2 is
	/// the one to claim; curScrollDay is the latest day signed or to sign.
	/// </summary>
	private void onGetNewSignBack(RemoteMessageVO data)
	{
		GS2CSignInListBack msg = data.MsgData as GS2CSignInListBack;
		if (data.ErrorCode == 0)
		{
			mSignMonth = msg.month;
			mSignMaxDay = msg.daySum;
			mCanGetDailyReward = false;
			// Cleared only on success, so an error reply keeps the previous list; days missing
			// from the new reply disappear.
			mDailySignDic.Clear();
			for (int i = 0; i < msg.SignInList.Count; i++)
			{
				StSignIn st = msg.SignInList[i];
				if (!StaticDataModel.mStaticDailySignDic.ContainsKey(st.day))
				{
					continue;
				}
				DailySignVO vo = DailySignVO.Parse(StaticDataModel.mStaticDailySignDic[st.day]);
				vo.state = st.state;
				vo.isCurDay = st.state == 2;
				// The list is walked in order, so the last day in state 2 or 3 wins. For example,
				// states 3,3,0,2,1 for days 1 to 5 give curScrollDay 4 and canGetDailyReward true.
				// When no day has either state, mCurScrollDay keeps its old value.
				if (st.state == 2 || st.state == 3)
				{
					mCurScrollDay = st.day;
				}
				if (st.state == 2)
				{
					mCanGetDailyReward = true;
				}
				mDailySignDic[st.day] = vo;
			}
			Common.facade.SendNotification("mv_get_newsign_list_succ");
		}
		// Restored whatever the error code.
		ispush = true;
	}

	public void DoGetNewSignAsk()
	{
		ispush = false;
		Common.gServer.SendMsg(new C2GSSignInListAsk(), false);
	}

	private void onGetNewSignRewardBack(RemoteMessageVO data)
	{
		GS2CSignInRewardBack msg = data.MsgData as GS2CSignInRewardBack;
		if (data.ErrorCode == 0)
		{
			mCanGetDailyReward = false;
			// The day marked is the state 2 day from the last list reply, when there was one; a
			// day missing from the dictionary is skipped.
			if (dailySignDic.ContainsKey(mCurScrollDay))
			{
				dailySignDic[mCurScrollDay].state = 3;
			}
			// Rewards keep the server's order and reach views as the notice body.
			List<RewardDropVO> list = new List<RewardDropVO>();
			for (int i = 0; i < msg.rewards.Count; i++)
			{
				StItem vo = msg.rewards[i];
				list.Add(RewardDropVO.Parse(vo));
			}
			Common.facade.SendNotification("mv_get_newsign_reward_succ", list);
		}
	}

	public void DoGetNewSignRewardAsk()
	{
		Common.gServer.SendMsg(new C2GSSignInRewardAsk(), false);
	}

	private void onGetSignCountInfoBack(RemoteMessageVO data)
	{
		GS2CSignInBoxListBack msg = data.MsgData as GS2CSignInBoxListBack;
		if (data.ErrorCode == 0)
		{
			mCountSignDay = msg.leiJiDay;
			mSignCountDic.Clear();
			// Every static box is added first with state 1, so boxes the server omits still
			// appear. Server states then overwrite them, and server days absent from the static
			// table are ignored.
			foreach (SignCountStaticVO staticVO in StaticDataModel.mStaticSignCountDic.Values)
			{
				SignCountVO signCountVO = SignCountVO.Parse(staticVO);
				mSignCountDic[signCountVO.day] = signCountVO;
			}
			for (int i = 0; i < msg.SignInList.Count; i++)
			{
				StSignIn stSignIn = msg.SignInList[i];
				if (mSignCountDic.ContainsKey(stSignIn.day))
				{
					mSignCountDic[stSignIn.day].state = stSignIn.state;
				}
			}
			Common.facade.SendNotification("mv_get_sign_count_info_succ");
		}
	}

	public void DoGetSignCountInfoAsk()
	{
		Common.gServer.SendMsg(new C2GSSignInBoxListAsk(), false);
	}

	private void onGetSignCountRewardBack(RemoteMessageVO data)
	{
		GS2CSignInBoxRewardBack msg = data.MsgData as GS2CSignInBoxRewardBack;
		if (data.ErrorCode == 0)
		{
			// The indexer throws KeyNotFoundException unless last_day is a box day, as set by
			// DoGetSignCountRewardAsk.
			SignCountVO signCountVO = mSignCountDic[last_day];
			signCountVO.state = 3;
			List<RewardDropVO> list = new List<RewardDropVO>();
			for (int i = 0; i < msg.rewards.Count; i++)
			{
				StItem vo = msg.rewards[i];
				list.Add(RewardDropVO.Parse(vo));
			}
			Common.facade.SendNotification("mv_get_sign_count_reward_succ", list);
		}
		last_day = 0;
	}

	/// <summary>
	/// A second ask before the first reply overwrites last_day, so the first reply marks the second
	/// day.
	/// </summary>
	public void DoGetSignCountRewardAsk(int day)
	{
		last_day = day;
		Common.gServer.SendMsg(new C2GSSignInBoxRewardAsk(day), false);
	}

	public Dictionary<int, ActivityVO> activityDic
	{
		get
		{
			return mActivityDic;
		}
	}

	private void onActivityInfoBack(RemoteMessageVO data)
	{
		if (data.ErrorCode == 0)
		{
			Common.facade.SendNotification("mv_activity_info_back");
		}
	}

	/// <summary>
	/// Fills activityDic locally through test() without any server request; the
	/// mv_activity_info_back notice is sent before this call returns.
	/// </summary>
	public void DoActivityInfoAsk()
	{
		test();
	}

	private void test()
	{
		// Clearing first keeps Add from throwing on an id that is already present.
		mActivityDic.Clear();
		ActivityVO activityVO = ActivityVO.test();
		mActivityDic.Add(activityVO.id, activityVO);
		Common.facade.SendNotification("mv_activity_info_back");
	}
}
