/*
 * Social window that shows tabbed sub windows for one role. OnShow and the vv_social_tab_change
 * notification both go through initData, which clears the tabs and sub windows, records the
 * requested tab and mmId, and asks InfoModel for that role. When the role reply passes its checks,
 * or the info-by-mmid notification arrives, initTab builds the tab set and one sub window per tab.
 * isInitSucc makes it run once per initData. The info tip follows the kuang update state only for
 * the player's own role.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class SocialUIWinMediator : GWindow,INoticeResponder
{
	public UnityEngine.GameObject m_btn_close_all;//关闭按钮
	public UnityEngine.GameObject m_win_panel; 
	public UnityEngine.GameObject m_s_info_tip;
	public UIGrid m_tab_grid;
	public UnityEngine.GameObject m_btn_close; //关闭按钮
	InfoModel mInfoModel;
	List<GWindow> listContentWin =new List<GWindow>();
	ESocialType selectTabDef;
	IList<string> _noticeList=new List<string>() {
		"vv_social_tab_change",
		"gm_player_kuang_update",
		"mv_get_role_by_id_succ",
		"m_httpclient_get_palyer_info_by_mmid_succ"
	};
	long selectRoleId;//需要显示的角色id
	long selectMMId;//需要显示的角色mmid
	/// <summary>
	/// Reset to false by initData and OnHide and set by initTab, so a second reply notification
	/// skips rebuilding.
	/// </summary>
	bool isInitSucc = false;//是否初始化成功
	
	private void Awake(){
		mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
		UIEventListener.Get (m_btn_close_all).onClick=onCloseClick;
		UIEventListener.Get (m_btn_close).onClick = onCloseClick;
	}
	
	private void onCloseClick (UnityEngine.GameObject go)
	{
		Common.ui.ClosePopUpWinByName (this.winName);
	}
	
	public IList<string> NotificationList(){
		return _noticeList;
	}
	
	public void NotifyHandler(INotification note){
		switch(note.Type)
		{
		case "vv_social_tab_change":
			initData(note.Body);
			break;
		case "mv_get_role_by_id_succ":
			onGetRoleByIDFormGM();
			break;
		case "gm_player_kuang_update":
			onInfoUpdate();
			break;
		case "m_httpclient_get_palyer_info_by_mmid_succ":
			initTab ();
			break;
		}
		
	}

	private void onGetRoleByIDFormGM(){
		//如果id大于0并且角色数据不为空
		if (mInfoModel.roleInfoVOSelect.roleId > 0 && mInfoModel.roleInfoVOSelect.mminfo != null) {
			initTab ();
		}
	}
	
	public override void OnShow (object data=null)
	{
		initData(data);
		onInfoUpdate ();
	}

	private void onInfoUpdate(){
		if (mInfoModel.roleInfoVOSelect.roleId == mInfoModel.selfRoleVO.roleId) {
			m_s_info_tip.SetActive(ClientSocketState.gm_player_kuang_update != 0);
		} else {//如果不是自己
			m_s_info_tip.SetActive(false);
		}
	}

	private void initData (object data){
		if (data != null) {
			isInitSucc=false;
			clearSubWin();
			MyTools.DestroyChildren(m_tab_grid.gameObject);
			Hashtable indata=data as Hashtable;
			if(indata.ContainsKey("type")){
				// Without a type key, the window opens on the info tab.
				selectTabDef=(ESocialType)indata["type"];
			}else{
				selectTabDef=ESocialType.info;
			}
			// mmId must be boxed as a long here, or the unbox cast throws.
			selectMMId=(long)indata["mmId"];
			mInfoModel.DoGetRoleInfoByIdAsk(selectMMId);
		}
	}

	

	public override void OnHide ()
	{
		isInitSucc=false;
		MyTools.DestroyChildren (m_tab_grid.gameObject);
		clearSubWin ();
	}

	/// <summary>
	/// 隐藏子窗口
	/// </summary>
	private void clearSubWin(){
		for (int i = 0; i < listContentWin.Count; i++) {
			// Each sub window's OnHide runs before its object is destroyed, so windows such as
			// SocialMeiliPop can unregister their responders.
			listContentWin[i].OnHide();
		}
		listContentWin.Clear ();
		MyTools.DestroyChildren (m_win_panel);
	}

	private void initTab(){
		if (isInitSucc)
						return;
		isInitSucc = true;
		clearSubWin ();
		MyTools.DestroyChildren (m_tab_grid.gameObject);
		MyTools.DestroyChildren (m_win_panel);
		ESocialType[] tabs =null ;
		// Tab sets: the player's own role gets six tabs including head and kuang, another role
		// gets four, and a roleId of -1 gets three, without season.
		if(mInfoModel.roleInfoVOSelect.roleId==mInfoModel.selfRoleVO.roleId){
			tabs = new ESocialType[6]{
				ESocialType.info,
				ESocialType.season,
				ESocialType.meili,
				ESocialType.head,
				ESocialType.kuang,
				ESocialType.photo
			};
		}else if(mInfoModel.roleInfoVOSelect.roleId != -1){
			tabs = new ESocialType[4]{
				ESocialType.info,
				ESocialType.photo,
				ESocialType.season,
				ESocialType.meili
			};
		}else{
			tabs = new ESocialType[3]{
				ESocialType.info,
				ESocialType.photo,
				ESocialType.meili
			};
		}
		// clearSubWin has already emptied listContentWin, so it ends up holding only the sub
		// windows built below.
		listContentWin.Clear ();
		for(int i=0;i<tabs.Length;i++)
		{
			SocialTabItem downPanel=Common.res.AddChildLocal(m_tab_grid.gameObject,"UI/Social/SocialTabItem").GetComponent<SocialTabItem>();
			downPanel.social_type=tabs[i];
			GameObject panel = null;
			switch(tabs[i]){
				case ESocialType.info :
					panel = Common.res.popWinAddChildLocal(m_win_panel,"UI/Social/RoleInfoHomePageWin");
					break;
				case ESocialType.photo :
					panel = Common.res.popWinAddChildLocal(m_win_panel,"UI/Social/PhotoAlbumUIWin");
					break;
				case ESocialType.season :
					panel = Common.res.popWinAddChildLocal(m_win_panel,"UI/Social/BattleInfoPop");
					break;
				case ESocialType.head :
					panel = Common.res.popWinAddChildLocal(m_win_panel,"UI/Social/ChooseHeadPop");
					break;
				case ESocialType.kuang :
					panel = Common.res.popWinAddChildLocal(m_win_panel,"UI/Social/ChoosekuangPop");
					break;
				case ESocialType.meili:
					panel = Common.res.popWinAddChildLocal(m_win_panel,"UI/Social/SocialMeiliPop");
					break;
			}
			if(panel != null){
				listContentWin.Add(panel.GetComponent<GWindow>());
				downPanel.setActivateWin(panel);
			}
			// The tab equal to selectTabDef is selected once it is built; if the requested type is
			// not in this role's set, setSelectTab is called on no tab.
			if(downPanel.social_type == selectTabDef){
				downPanel.setSelectTab(null);
			}
		}
		m_tab_grid.repositionNow=true;
	}
}
