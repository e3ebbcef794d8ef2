/*
 * Keeps the client's friend state: one shared page of follow, fan or mutual-follow players, a
 * block list, and one searched player. The Do…Ask methods send requests over HTTP or to the game
 * server. Replies reach NotifyHandler by notification type, and it passes each to a handler. A
 * handler that sees a zero error code refills the state and then sends a success notification, so
 * views can read the properties. The three paged lists share one list and one pair of page
 * counters, so the latest reply overwrites them. FollowTipVO pairs a nickname with a role id.
 */
using System.Collections.Generic;

///新朋友的model
public class FriendModel : Game.FrameWork.Core.Model, Game.FrameWork.Interfaces.INoticeResponder
{
    public const string NAME = "FriendModel";
    
    private List<FriendVO> mShowFriendList = new List<FriendVO>();
    
    /// <summary>
    /// onSelectRoleBack writes new values into this one instance instead of replacing it, so
    /// callers that hold a reference see the newest search, and a result that fails to parse leaves
    /// the earlier values in place.
    /// </summary>
    private FriendVO mSearchFriendVO = new FriendVO(); //查询到的要显示的人
    /// <summary>
    /// Set only by updateMMInfo from the reply's totalPage and currentPage.
    /// </summary>
    private int mPageCount;
    private int mCurPage = 1;
	public Queue<FollowTipVO> followTipList = new Queue<FollowTipVO>();

    public FriendModel()
    {
        // Each instance registers itself, so NotifyHandler receives every type that
        // NotificationList returns.
        Common.facade.RegisterResponder(this);
		
    }

    public List<FriendVO> showFriendList
    {
        get { return mShowFriendList; }
    }

    public FriendVO searchFriendVO
    {
        get { return mSearchFriendVO; }
    }

    public int pageCount
    {
        get { return mPageCount; }
    }

    public int curPage
    {
        get { return mCurPage; }
    }

    /// <summary>
    /// The types this model subscribes to; a type listed here that has no case in NotifyHandler is
    /// received and ignored.
    /// </summary>
    private IList<string> _noticeList = new string[] 
	{
        "social/getIFollowList",
        "social/getBeFollowList",
        "social/getEachOtherFollowList",
		"social/follow",
		"social/cancelFllow",
        "account/getPlayerInfoByNickanme",
        "account/getPlayerInfoByMmId",
		"account/getPlayerInfo",

        "remote_notice_GetBlackListBack",
    };


    public IList<string> NotificationList()
    {
        return _noticeList;
    }


	/// <summary>
	/// Holds the id from the latest DoGuanzhuAsk so the reply handler can report it; -1 means no id
	/// is pending.
	/// </summary>
	private long last_flower_mmId = -1;
    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        // Bodies are cast with as, so a body of some other type reaches the handler as null.
        switch (note.Type)
        {
			case "social/getIFollowList":
				onGetHttpFollowListBack(note.Body as HttpReceiveMsgVO);
				break;
			case "social/getBeFollowList":
				onGetHttpFansListBack(note.Body as HttpReceiveMsgVO);
					break;
			case "social/getEachOtherFollowList":
				onGetHttpEachOtherListBack(note.Body as HttpReceiveMsgVO);
				break;
			case "social/follow":
			// Follow and unfollow replies share one handler, and the notification it sends does
			// not say which action succeeded.
			case "social/cancelFllow":
                onHttpGuanzhuBack(note.Body as HttpReceiveMsgVO);
				break;
            case "account/getPlayerInfoByNickanme":
            case "account/getPlayerInfoByMmId":
                onSelectRoleBack(note.Body as HttpReceiveMsgVO);
                            break;
                            
                            
            #region 最新
            case "remote_notice_GetBlackListBack":
                onGetNewPingbiListBack(note.Body as RemoteMessageVO);
                break;
			#endregion
        }
    }


	void onHttpGuanzhuBack(HttpReceiveMsgVO data)
	{
		// On a nonzero errcode no notification is sent and the stored id stays until the next
		// DoGuanzhuAsk overwrites it.
		if(data.errcode == 0)
		{
			Common.facade.SendNotification("m_http_follow_state_change_succ",last_flower_mmId);
			last_flower_mmId = -1;
		}
	}



	public void DoGuanzhuAsk(long roleId,int state)
	{
		HttpSendMsgVO msg = new HttpSendMsgVO();
		msg.json["otherId"] = roleId;
		// The id is stored before sending so the reply handler can report it.
		last_flower_mmId = roleId;
		// A state of 0 unfollows; any other value follows.
		if(state == 0)//取关
		{
			msg.msgurl = "social/cancelFllow";
		}
		else
		{
			msg.msgurl = "social/follow";
		}
		Common.mm_http_clinet.SendMsg(msg);
	}


    /// <summary>
    /// 请求好友列表
    /// </summary>
    /// <param name="type">fans:粉丝 follow:关注 hufen:互粉</param>
    public void DoGetFriendListByTypeAsk(EFriendType type,int curpage)
    {

		HttpSendMsgVO msg = new HttpSendMsgVO();
		// Callers count pages from 1 and the request sends a zero-based index, so curpage 1 sends
		// pageIndex 0 and curpage 3 sends 2.
		msg.json["pageIndex"] = curpage-1;
        switch (type)
        {
            case EFriendType.follow:
				msg.msgurl = "social/getIFollowList";
                break;
            case EFriendType.fans:
				msg.msgurl = "social/getBeFollowList";
                break;
            case EFriendType.hufen:
				msg.msgurl = "social/getEachOtherFollowList";
                break;
        }
		Common.mm_http_clinet.SendMsg(msg);
    }

	/// <summary>
	/// Filled by all three paged-list replies, so it only holds the latest page of whichever list
	/// answered last.
	/// </summary>
	List<FriendVO> mShowMMFriendList = new List<FriendVO>();
	public List<FriendVO> showMMFriendList
	{
		get { return mShowMMFriendList; }
	}
	void onGetHttpEachOtherListBack(HttpReceiveMsgVO data)
	{
		if(data.errcode == 0)
		{
			// Cleared before refilling, so each reply replaces the page instead of adding to it.
			mShowMMFriendList.Clear();
			updateMMInfo(data,mShowMMFriendList);
			Common.facade.SendNotification("m_get_http_each_other_list_succ");
		}
	}
	void onGetHttpFansListBack(HttpReceiveMsgVO data)
	{
		if(data.errcode == 0)
		{
			mShowMMFriendList.Clear();
			updateMMInfo(data,mShowMMFriendList);
			Common.facade.SendNotification("m_get_http_fans_list_succ");
		}
	}
	void onGetHttpFollowListBack(HttpReceiveMsgVO data)
	{
		if(data.errcode == 0)
		{
			mShowMMFriendList.Clear();
			updateMMInfo(data,mShowMMFriendList);
			Common.facade.SendNotification("m_get_http_follow_list_succ");
		}
	}
	void updateMMInfo(HttpReceiveMsgVO data,List<FriendVO> friendlist)
	{
		// Parses the reply text, stores the total and current page through int.Parse on their
		// string form, and adds one FriendVO for each entry in players.
		LitJson.JsonData _data = LitJson.JsonMapper.ToObject(data.msg_data);
		mPageCount = int.Parse(_data["totalPage"].ToString());
		mCurPage = int.Parse(_data["currentPage"].ToString());
		// Serializes players and parses it again to get a separate JsonData whose entries can be
		// read by index.
		LitJson.JsonData js = LitJson.JsonMapper.ToObject(_data["players"].ToJson());
		for(int i = 0;i < js.Count; i++)
		{
			FriendVO vo = FriendVO.Parse(js[i]);
			friendlist.Add(vo);
		}
	}
	




	/*******mv新增方法*********/

	private List<FriendVO> mShowPibiFriendList = new List<FriendVO>();
	public List<FriendVO> showPibiFriendList
	{
        get { return mShowPibiFriendList; }
	}

    void onGetNewPingbiListBack(RemoteMessageVO data)
    {
        // MsgData is cast before the error code is checked; the list is only read when ErrorCode
        // is 0.
        GS2CGetBlackListBack ret = data.MsgData as GS2CGetBlackListBack;
        if (data.ErrorCode == 0)
        {
            mShowPibiFriendList.Clear();

            for (var i = 0; i < ret.StPlayerList.Count; i++)
            {
                // Entries get mm_info from BaseCache, so a player not yet cached has a null
                // mm_info.
                FriendVO vo = FriendVO.Parse(ret.StPlayerList[i]);
                mShowPibiFriendList.Add(vo);
            }
            Common.facade.SendNotification("mv_get_pingbi_list_succ");
        }
    }
    public void DoGetNewPingbiListAsk()
    {
        Common.gServer.SendMsg(new C2GSGetBlackListAsk());
    }

	void onSelectRoleBack(HttpReceiveMsgVO data)
	{
		if(data.errcode == 0)
		{
			LitJson.JsonData _data = LitJson.JsonMapper.ToObject(new LitJson.JsonReader(data.msg_data));
			MMInfoVO mvo = MMInfoVO.Parse(_data);
            // A null parse result leaves searchFriendVO unchanged, yet mv_select_role_succ is
            // still sent.
            if (mvo != null)
            {
                mSearchFriendVO.mm_info = mvo;
                mSearchFriendVO.mmId = mvo.mm_role_Id;
            }
			Common.facade.SendNotification("mv_select_role_succ");
		}
	}
	/// <summary>
	/// Searching by nickname and by id both write to searchFriendVO through onSelectRoleBack.
	/// </summary>
	public void DoSelectRoleAsk(string name)
	{
		HttpSendMsgVO msg = new HttpSendMsgVO();
		msg.json["nickname"] = name;
		msg.msgurl = "account/getPlayerInfoByNickanme";
		Common.mm_http_clinet.SendMsg(msg);
	}

    public void DoSelectRoleByIDAsk(long roleId)
    {
        HttpSendMsgVO msg = new HttpSendMsgVO();
        msg.json["playerId"] = roleId;
        msg.msgurl = "account/getPlayerInfoByMmId";
        Common.mm_http_clinet.SendMsg(msg);
    }

}

public class FollowTipVO
{
	public string nick = string.Empty;
	public long roleId;

	public FollowTipVO()
	{

	}

	/// <summary>
	/// Builds a tip from a nickname and a role id.
	/// </summary>
	public static FollowTipVO Parse(string nick,long roleId)
	{
		FollowTipVO tvo = new FollowTipVO ();
		tvo.nick = nick;
		tvo.roleId = roleId;
		return tvo;
	}
}
