/*
 * Fills a role's home page from InfoModel.roleInfoVOSelect: base info, fan, follow and charm
 * counts, season rank, level, online state and a photo strip. OnShow clears the page, registers
 * for notes and fills it at once. Later notes redraw the parts they change. mvo holds the role
 * being shown and is read by most click handlers and redraws, so a fill must have set it first.
 * Comparing its roleId with selfRoleVO decides between the own-page controls (experience, sex, IP,
 * add photo) and the follow, chat and block controls used for others.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
 
//个人首页信息
public class RoleInfoHomePageWin : GWindow, INoticeResponder
{
	public BaseInfoItem m_baseinfo_item;
    public GameObject m_btn_add;            //添加关注
    public GameObject m_btn_follow;         //关注
    public GameObject m_btn_follow_over;    //取消关注
	public GameObject m_btn_gz;
    public GameObject m_btn_pm;             //私聊
    public UISprite m_btn_zan;
	public UILabel m_txt_lv;
	public GameObject m_s_nick_tip;
    public UILabel m_txt_fans;              //粉丝
    public UILabel m_txt_follow;            //关注
    public UILabel m_txt_meili;             //魅力
	public UILabel m_txt_flynum;            //1魅力飘字

	public UIGrid m_grid_photo;
	public GameObject m_txt_no_photo;
    //按钮
    public GameObject m_btn_panel;              //按钮面板
    public GameObject m_btn_self_panel;         //按钮面板自己
    public GameObject m_btn_pingbi;             //屏蔽
    public UILabel m_txt_pingbi;                //屏蔽文本
    public GameObject m_s_pingbi;               //屏蔽标签
	//积分
	public UILabel m_txt_jifen;
	public UILabel m_txt_chenghao;
	public GameObject m_go_chenghao;
	//排位
	public GameObject m_go_rank;
	public GameObject m_go_no_rank;
	public UILabel m_txt_rank;
	public UITexture m_s_avatar_k;

	public GameObject m_btn_showIp;
	public GameObject m_s_showIP;
	public GameObject m_btn_sex;
	public GameObject m_s_woman;
	public GameObject m_s_man;
	//换昵称
	public GameObject m_btn_changename;
	
	//经验
	public UILabel m_txt_exp;                   //经验文本
	public UIProgressBar m_bar_exp;             //经验条
    public UILabel m_txt_state;                 //在线状态
    public GameObject m_go_season;

	private FriendModel mFriendModel;
	private InfoModel mInfoModel;
	private ChatModel mChatModel;

	/// <summary>
	/// Local 0/1 show-IP toggle that onShowIPClick sends to the server; it starts at 0 and is not
	/// reloaded when the page is shown.
	/// </summary>
	private int ipState=0;

	/// <summary>
	/// Season id and points cached by updateSeasonInfo for the season popup; clearInfo resets both
	/// to 0.
	/// </summary>
	private int curduanwei=0;
	private int curjifen=0;
	
	private RoleInfoVO mvo;
	
	/// <summary>
	/// Offline and online label colors; Color takes channels from 0 to 1, so each byte value is
	/// divided by 255, for example 154/255 ≈ 0.604.
	/// </summary>
	private Color on_lx = new Color (58f/255f, 68f/255f, 117f/255f);
	private Color on_zx = new Color (0f/255f, 154f/255f, 33f/255f);

    /// <summary>
    /// Each of these nine note types has a case in NotifyHandler.
    /// </summary>
    private IList<string> _noticeList = new string[]{
        HttpNote.M_HTTPCLIENT_GET_PALYER_INFO_BY_MMID_SUCC,           //请求玩家信息用mmid成功
		HttpNote.M_HTTPCLIENT_GET_PALYER_INFO_SUCC,     
        InfoNote.MV_GET_ROLE_BY_ID_SUCC,                              //本地请求 角色信息
        HttpNote.M_HTTP_FOLLOW_STATE_CHANGE_SUCC,                     //设置跟随状态成功
        HttpNote.M_HTTP_SET_DIANZAN_SUCC,                             //设置点赞成功
		HttpNote.M_HTTP_IP_CHANGE_SUCC,
		HttpNote.M_HTTP_SEX_CHANGE_SUCC,
		InfoNote.MV_CHANGE_NICK_SUCC,
		InfoNote.MV_BLACK_LIST_OPTION_SUCC,                                //拉入拉出黑名单
	};

	public RoleInfoHomePageWin ()
	{
	}//
	
	/// <summary>
	/// Models are looked up and click handlers bound once, including the head image and the mmId
	/// label inside the base info item.
	/// </summary>
	void Awake ()
	{
		mFriendModel = Common.facade.RetrieveModel("FriendModel") as FriendModel;
		mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
		mChatModel = Common.facade.RetrieveModel("ChatModel") as ChatModel;
		UIEventListener.Get(m_btn_follow).onClick=onFollowClick;
		UIEventListener.Get(m_btn_follow_over).onClick=onFollowOverClick;
		UIEventListener.Get(m_btn_add).onClick=onAddClick;
		UIEventListener.Get(m_btn_pm).onClick=onPmClick;
		UIEventListener.Get(m_btn_gz).onClick=onGuanZClick;
		UIEventListener.Get(m_btn_zan.gameObject).onClick=onZanClick;
		UIEventListener.Get(m_btn_pingbi).onClick=onPingbiClick;
		UIEventListener.Get(m_go_chenghao).onClick=onCurClick;
		UIEventListener.Get(m_baseinfo_item.m_t_head_pic.gameObject).onClick=onHeadClick;

		UIEventListener.Get(m_btn_showIp).onClick = onShowIPClick;
		UIEventListener.Get(m_btn_sex).onClick = onSexClick;

		UIEventListener.Get(m_baseinfo_item.m_txt_mmId.gameObject).onClick = onCopyIdClick;

		UIEventListener.Get(m_btn_changename).onClick = onChangeNameClick;
	}

	void onChangeNameClick ( GameObject go )
	{
		Common.ui.OpenPopUpWindow("UI/Social/ChangeNickPop");
	}

	void onCopyIdClick ( GameObject go )
	{
		if(mvo!=null)
		{
			MyTools.copyTextTo(mvo.mminfo.mm_role_Id.ToString());
			Common.ui.ShowTips("UI/Common/ShowInfoTip",Lang.Get("copy_id_succ_tip"));
		}
	}

	/// <summary>
	/// Flips the player's own sex 0↔1 whatever role is shown; any other value sends 0, and the
	/// icons change only on M_HTTP_SEX_CHANGE_SUCC.
	/// </summary>
	void onSexClick ( GameObject go)
	{
		int sex = 0;
		if(mInfoModel.selfRoleVO.mm_info.mm_sex==0)
		{
			sex = 1;
		}else if(mInfoModel.selfRoleVO.mm_info.mm_sex==1)
		{
			sex = 0;
		}
		mInfoModel.DoChangeSexAsk(sex);
	}

	/// <summary>
	/// The marker and country flag update at once, before the server answers; a value other than 0
	/// or 1 is sent unchanged.
	/// </summary>
	void onShowIPClick ( GameObject go )
	{
		if(ipState==0)
		{
			ipState = 1;
		}else if(ipState==1)
		{
			ipState = 0;
		}
		setIP(ipState);
		bool isShowCountry = ipState==0?false:true;
		m_baseinfo_item.isShowCountry = isShowCountry;
		mInfoModel.DoChangeIpStateAsk(ipState);
	}


	void setIP ( int showstate )
	{
		bool isShow = showstate==0?false: true;
		m_s_showIP.SetActive(isShow);
	}

	void setSex ( )
	{
		bool isMan = mInfoModel.selfRoleVO.mm_info.mm_sex==0 ? true : false;
		m_s_man.SetActive(isMan);
		m_s_woman.SetActive(!isMan);
		
	}

	/// <summary>
	/// Only on one's own page does the head image open the head tab of the social window.
	/// </summary>
	void onHeadClick ( GameObject go )
	{
		if(mvo.roleId==mInfoModel.selfRoleVO.roleId)
		{
			Hashtable data = new Hashtable();
			data["mmId"] = mInfoModel.roleInfoVOSelect.mmId;
			data["type"] = ESocialType.head;
			Common.facade.SendNotification(InfoNote.VV_SOCIAL_TAB_CHANGE, data);
		}
	}

	/// <summary>
	/// Sends the cached season values, which are still 0 if no season info has been drawn since the
	/// last clear.
	/// </summary>
	void onCurClick ( GameObject go )
	{
		Hashtable data = new Hashtable();
		data["duanwei"] = curduanwei;
		data["jifen"] = curjifen;
		Common.ui.OpenPopUpWindow("UI/Social/SeasonInfoShowPop",data);
	}

	/// <summary>
	/// The request is chosen from the current mvo.isPingbi; the flag and badge change only when
	/// MV_BLACK_LIST_OPTION_SUCC returns the new value.
	/// </summary>
	void onPingbiClick ( GameObject go)
	{
		int type = mvo.isPingbi;
		if(type==0)
		{
			type = 1;
			mInfoModel.DoAddBlackListAsk(mInfoModel.roleInfoVOSelect.roleId);
		}else if(type==1)
		{
			type = 0;
			mInfoModel.DoRemoveBlackListAsk(mInfoModel.roleInfoVOSelect.roleId);
		}
	}

    /// <summary>
    /// Liking oneself is refused; a zanstate of 0 sends the like, and 1 only shows the once-only
    /// tip. The charm counter rises in onZanSucc.
    /// </summary>
    void onZanClick(GameObject go)
    {
        if(mvo.roleId == mInfoModel.selfRoleVO.roleId) {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_is_self_meili_tip"));
            return;
        }
        int type = mvo.zanstate;
        if (type == 0)
        {
            type = 1;
			mInfoModel.DoHttpDianZanAsk(mvo.mmId);
        }
        else if (type == 1)
        {
            type = 0;
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("zan_only_once_tip"));
        }
    }
	
	void onGuanZClick ( GameObject go)
	{
		Common.ui.OpenPopUpWindow("UI/Social/SendFlowerPop");
	}

    /// <summary>
    /// The chat target is stored in ChatModel before the note opens the chat window on the private
    /// tab.
    /// </summary>
    void onPmClick(GameObject go)
    {
		mChatModel.pmMMId = mvo.mmId;
		mChatModel.updatePmRoleChatDic(mvo);

        Common.facade.SendNotification(ChatNote.VV_OPEN_CHAT_WIN, EChatTab.pm);
    }

    void onAddClick(GameObject go)
    {
    }

    void onFollowClick(GameObject go)
    {
        mFriendModel.DoGuanzhuAsk(mvo.mmId, 1);
    }

	void onFollowOverClick (GameObject go)
	{
		mFriendModel.DoGuanzhuAsk(mvo.mmId, 0);
	}

	/// <summary>
	/// The page is filled as if MV_GET_ROLE_BY_ID_SUCC had just arrived, and then the nick-change
	/// tip is refreshed.
	/// </summary>
	public override void OnShow (object data = null)
	{
		clearInfo();
		Common.facade.RegisterResponder(this);
		onGetRoleByIdSucc();
		onInfoUpdate();
	}//
	
	public override void OnHide ()
	{
		clearInfo();
		Common.facade.RemoveResponder(this);
	}//

	/// <summary>
	/// Counters show "--" placeholders until a fill runs, and the photo strip and season cache are
	/// emptied.
	/// </summary>
	void clearInfo ()
	{
		m_txt_flynum.text = string.Empty;
		MyTools.DestroyChildren(m_grid_photo.gameObject);
		m_txt_fans.text = "--";
		m_txt_meili.text = "--";
		m_txt_follow.text = "--";
		m_txt_meili.text = "--";
		m_txt_jifen.text = "--";
		m_txt_rank.text = "--";
		curjifen=0;
		curduanwei = 0;
	}

	/// <summary>
	/// A rank of -1 shows the no-rank marker. The title icon loads asynchronously and is added
	/// under m_go_chenghao after its old children are destroyed.
	/// </summary>
	void updateSeasonInfo ()
	{
		SeasonRankRecordVO vo = mvo.curSeasonRecordVO;
		if(vo.rank == -1)
		{
			m_go_rank.SetActive(false);
			m_go_no_rank.SetActive(true);
			m_txt_rank.text = string.Empty;
		}else
		{
			m_go_rank.SetActive(true);
			m_go_no_rank.SetActive(false);
			m_txt_rank.text = Lang.Get("m_txt_rank_tip",vo.rank);
		}
		MyTools.DestroyChildren(m_go_chenghao);
		Common.res.GetSeasonId (vo.localvo.icon, delegate(UnityEngine.Object asset) {
			Common.res.AddChildNotWindows(m_go_chenghao,asset as GameObject);
		});
		m_txt_jifen.text = vo.jifen.ToString();
		m_txt_chenghao.text = vo.localvo.rank;
		curjifen = vo.jifen;
		curduanwei = vo.seasonId;
	}
	
	#region  INoticeResponder implementation
	
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}//
	
	/// <summary>
	/// The sex and block notes must carry a boxed int, and the player-info note a boxed bool; any
	/// other body makes the unboxing cast throw.
	/// </summary>
	public void NotifyHandler (INotification note)
	{
        switch (note.Type)
        {
            case HttpNote.M_HTTPCLIENT_GET_PALYER_INFO_BY_MMID_SUCC:    //从http返回来的数据
                onGetHttpGetPlayerInfoSucc();
                break;
            case InfoNote.MV_GET_ROLE_BY_ID_SUCC:                         //本地id玩家信息
                onGetRoleByIdSucc();
                break;
            case HttpNote.M_HTTP_FOLLOW_STATE_CHANGE_SUCC:
                onFollowSucc();
                break;
            case HttpNote.M_HTTP_SET_DIANZAN_SUCC:
                onZanSucc();
                break;
				case HttpNote.M_HTTP_IP_CHANGE_SUCC:
				setIP(mInfoModel.selfRoleVO.mm_info.mm_show_area);
				break;
				case HttpNote.M_HTTP_SEX_CHANGE_SUCC:
				m_baseinfo_item.setSex((int)note.Body);
				setSex();
				break;
			case InfoNote.MV_CHANGE_NICK_SUCC:
				onChangeNickSucc(note.Body as string);
				break;
			case InfoNote.MV_BLACK_LIST_OPTION_SUCC:
				onPingbiListOptSucc((int)note.Body);
				break;
			case HttpNote.M_HTTPCLIENT_GET_PALYER_INFO_SUCC:
				setMMInfo((bool)note.Body);
				break;
        }
    }

	/// <summary>
	/// Only a true body, meaning the player's own data changed, redraws the page.
	/// </summary>
	void setMMInfo(bool isselfchange)
	{
		if(isselfchange)
		{
			onGetHttpGetPlayerInfoSucc();
		}
	}

    /// <summary>
    /// Does nothing until a fill has set mvo with its mminfo.
    /// </summary>
    void onGetHttpGetPlayerInfoSucc()
    {
		if(mvo!=null && mvo.mminfo!=null)
		{
			setHttpMMInfo(false);
		}
    }

	void updataInfo ()
	{
	}

	void onChangeNickSucc ( string nick )
	{
		m_baseinfo_item.setNick(nick);
	}

	/// <summary>
	/// The tip shows only when the socket state flag equals 1.
	/// </summary>
	void onInfoUpdate ()
	{
		bool isShow = ClientSocketState.gm_player_change_nick_update==1 ? true : false;
		m_s_nick_tip.SetActive(isShow);
	}
	
	void onRoomHasEnd ( )
	{
		Common.battleServer.DOCloseLinkBattleServer();
	}

	/// <summary>
	/// Stores the new value in the model's selected role and in mvo; the tip key is built from it,
	/// for example 1 gives "m_pingbi_opt_1".
	/// </summary>
	void onPingbiListOptSucc ( int ispingbi )
	{
		mInfoModel.roleInfoVOSelect.isPingbi = ispingbi;
		mvo.isPingbi = ispingbi;
		string body = Lang.Get("m_pingbi_opt_"+ispingbi);
		Common.ui.ShowTips("UI/Common/ShowInfoTip", body);
		setPingbi();
	}

    /// <summary>
    /// Rebinds mvo to the model's selected role, marks it liked, adds 1 to charm locally and
    /// redraws with the "+1" animation.
    /// </summary>
    void onZanSucc()
    {
        mvo = mInfoModel.roleInfoVOSelect;
        mvo.zanstate = 1;
		mvo.mei_li ++;
        setHttpMMInfo(true);
    }

    /// <summary>
    /// Requires a selected role with mmId ≥ 0. A roleId ≤ 0 hides season, level, both button panels
    /// and online state. An online state other than 0 or 1 leaves the previous label.
    /// </summary>
    void onGetRoleByIdSucc()
    {
		if(gameObject==null)
		{
			return;
		}
        if (mInfoModel.roleInfoVOSelect != null && mInfoModel.roleInfoVOSelect.mmId>=0)
        {
            mvo = mInfoModel.roleInfoVOSelect;
           
            setHttpMMInfo(false);
            if (mvo.roleId != mInfoModel.selfRoleVO.roleId)
            {
                m_btn_pm.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                m_btn_pm.GetComponent<UIButton>().isEnabled = false;
            }
			if(mInfoModel.roleInfoVOSelect.roleId<=0)
			{
				m_go_season.SetActive(false);
				m_txt_lv.text = string.Empty;
				m_btn_self_panel.SetActive(false);
				m_btn_panel.SetActive(false);
				m_txt_state.text = string.Empty;
			}else
			{
				updateSeasonInfo();
				m_txt_lv.text = Lang.Get("txt_lv_tip",mvo.lv);
				setPingbi();
				if (mvo.roleId == mInfoModel.selfRoleVO.roleId)
				{
					m_btn_panel.SetActive(false);
					m_btn_self_panel.SetActive(true);
					setExp();
					
				}
				else
				{
					m_btn_self_panel.SetActive(false);
					m_btn_panel.SetActive(true);
				}
				
				
				if (mvo.on_line_state == 0)
				{
					
					m_txt_state.text = Lang.Get("role_state_lx");
					m_txt_state.color = on_lx;
				}
				else if (mvo.on_line_state == 1)
				{
					m_txt_state.text = Lang.Get("role_state_zx");
					m_txt_state.color = on_zx;
				}
			}
        }
    }

	/// <summary>
	/// Also shows the sex and IP markers on one's own page, and always rebuilds the photo strip.
	/// </summary>
	private void setHttpMMInfo ( bool needFly = false)
	{
		m_baseinfo_item.isShowMMId = true;
		m_baseinfo_item.vo = mvo.mminfo;
		setZan(needFly);
		
		m_txt_fans.text = mvo.fanNum.ToString();

		m_txt_follow.text = mvo.followNum.ToString();

		m_txt_meili.text = mvo.mei_li.ToString();

		m_btn_follow.SetActive(!mvo.is_follow);

		m_btn_follow_over.SetActive(mvo.is_follow);
		if(mvo.roleId == mInfoModel.selfRoleVO.roleId)
		{
			setSex();
			setIP(mInfoModel.selfRoleVO.mm_info.mm_show_area);
		}
		updatePhoto();
	}

	/// <summary>
	/// Shows progress within the current level; for example, baseExp 100, exp 150 and maxExp 300
	/// give 50/200 = 0.25 and the label "150/300". A maxExp of -1 shows a full bar and "max".
	/// </summary>
	private void setExp ()
	{
		float showExp = 0;
		float totalExp = 0;
		if (mInfoModel.selfRoleVO.maxExp != -1)
		{
			showExp = mInfoModel.selfRoleVO.exp - mInfoModel.selfRoleVO.baseExp;
			totalExp = mInfoModel.selfRoleVO.maxExp - mInfoModel.selfRoleVO.baseExp;
			m_bar_exp.value = showExp / totalExp;
			m_txt_exp.text = mInfoModel.selfRoleVO.exp + "/" + mInfoModel.selfRoleVO.maxExp;
		}
		else
		{
			m_bar_exp.value = 1;
			m_txt_exp.text = "max";
		}
		
	}

	/// <summary>
	/// Another role with no photos gets only the tip. Otherwise there are count + 1 items, capped
	/// at 4, and only one's own page shows the add button, on items past the last photo. For
	/// example, another role with 2 photos gets 3 items, the third empty with no button.
	/// </summary>
	private void updatePhoto ()
	{
		MyTools.DestroyChildren(m_grid_photo.gameObject);
		if(mInfoModel.roleInfoVOSelect.selectRolePhotoList.Count<=0 && mvo.roleId != mInfoModel.selfRoleVO.roleId )
		{
			m_txt_no_photo.SetActive(true);
		}else
		{
			m_txt_no_photo.SetActive(false);
			int hasSize = mInfoModel.roleInfoVOSelect.selectRolePhotoList.Count;
			bool isSelf = mvo.roleId == mInfoModel.selfRoleVO.roleId ? true : false;
			bool isShowAdd = false;
			int size = (mInfoModel.roleInfoVOSelect.selectRolePhotoList.Count + 1);
			size = size>4 ? 4 : size;
			for (int i = 0; i < size; i++) 
			{
				PhotoItem photoitem = Common.res.AddChildLocal(m_grid_photo.gameObject, "UI/Social/PhotoItem").GetComponent<PhotoItem>();
				if(i<hasSize)
				{
					photoitem.vo = mInfoModel.roleInfoVOSelect.selectRolePhotoList[i];
				}else
				{
					photoitem.vo=null;
					isShowAdd = true;
				}
				photoitem.isShowAdd = isSelf && isShowAdd;
				// Every item, add slot included, just opens the photo tab.
				UIEventListener.Get(photoitem.gameObject).onClick = onImgClick;
			}
		}
		m_grid_photo.repositionNow = true;
	}

	private void onImgClick (GameObject go)
	{
		Hashtable data = new Hashtable();
		data["mmId"] = mvo.mmId;
		data["type"] = ESocialType.photo;
		Common.facade.SendNotification(InfoNote.VV_SOCIAL_TAB_CHANGE, data);
	}

	/// <summary>
	/// The label always uses key "m_txt_pingbi_0"; only the badge reflects whether isPingbi is 1.
	/// </summary>
	private void setPingbi ()
	{
		
		m_txt_pingbi.text = Lang.Get("m_txt_pingbi_"+0);
		bool isPingbi = mvo.isPingbi==1?true:false;
		m_s_pingbi.SetActive(isPingbi);
		
	}

	/// <summary>
	/// Moves "+1" from y -235 to -185 over 0.3 s, and the tween then calls flyOver on this object
	/// by name.
	/// </summary>
	private void setZan ( bool needFly)
	{
		if(needFly)
		{
			m_txt_flynum.text = "+1";
			TweenPosition animate = TweenPosition.Begin(m_txt_flynum.gameObject, 0.3f, new Vector3(20, -185, 0));
			animate.from = new Vector3(20, -235, 0);
			animate.callWhenFinished = "flyOver";
			animate.eventReceiver = gameObject;
		}
	}

	/// <summary>
	/// Clears the text and parks it at y -215 until the next like.
	/// </summary>
	void flyOver ()
	{
		if(mvo.mminfo!=null)
		{
			m_txt_flynum.text = string.Empty;
			m_txt_flynum.transform.localPosition = new Vector3(20, -215, 0);
		}
	}

	void onJoinBattleSucc ()
	{
		Common.ui.ClosePopUpWinByName("UI/Social/SocialUIWin");
		Common.ui.ClosePopUpWinByName("UI/Friend/FriendSearchPop");
	}

	/// <summary>
	/// Inverts the local follow flag instead of reading a server value. Only when viewing another
	/// role do the buttons and fan count change, by ±1.
	/// </summary>
	void onFollowSucc ()
	{
		mvo.is_follow = !mvo.is_follow;
		bool isfollow = mvo.is_follow;
		if(isfollow)
		{
			Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("player_follow_succ"));
		}else
		{
			Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("player_cancel_follow_succ"));
		}
		if (mvo.roleId != mInfoModel.selfRoleVO.roleId)
		{
			m_btn_follow.SetActive(!isfollow);
			m_btn_follow_over.SetActive(isfollow);
			if(isfollow)
			{
				mvo.fanNum++;
			}else
			{
				mvo.fanNum--;
			}
			m_txt_fans.text = mvo.fanNum.ToString();

		}
	}
	#endregion
}
