/*
 * Social sub window that lists flower records for the selected role under two tabs. OnShow
 * registers for notifications, clears the list and builds the tabs; selecting a tab asks InfoModel
 * for that tab's data by the selected role's mm_role_Id. Either reply notification rebuilds the
 * rows from mInfoModel.receiveFlowerList, reusing existing rows. Clicking a row sends
 * vv_social_tab_change, so the social window reopens on that role's info tab. OnHide unregisters
 * and resets the selected tab to meili_rank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class SocialMeiliPop : GWindow,INoticeResponder
{
	public UIGrid m_grid_tab;
	public UIGrid m_list_grid;
	public UIScrollView m_list_scroll;
	ESocialMeiLiTab selectTabDef;
	InfoModel mInfoModel;
	IList<string> _noticeList=new List<string>() {
		"m_http_recive_flower_record_list_succ",
		"m_http_get_meili_rank_for_one_person_list_succ"
	};
	/// <summary>
	/// Pooled rows, kept in the same order as receiveFlowerList so that index i always shows
	/// element i.
	/// </summary>
	List<SendFromItem> record_list=new List<SendFromItem>();
	List<SocialMeiliTabItem> tablist=new List<SocialMeiliTabItem>();
	
	private void Awake(){
		mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
	}
	
	public IList<string> NotificationList(){
		return _noticeList;
	}
	
	public void NotifyHandler(INotification note){
		switch(note.Type)
		{
		case "m_http_recive_flower_record_list_succ":
		case "m_http_get_meili_rank_for_one_person_list_succ":
			onSetListInfo();
			break;
		}
	}
	
	private void onSetListInfo(){
		SendFromItem item = null;
		for (int i = 0; i < mInfoModel.receiveFlowerList.Count; i++) {
			if (i < record_list.Count) {
				item = record_list [i];
			} else {
				// New rows start far off-screen at -5000 so they don't appear at the origin before
				// the grid repositions them.
				item = Common.res.AddChildLocal (m_list_grid.gameObject, "UI/Social/SendFromItem").GetComponent<SendFromItem>();
				item.transform.localPosition = new UnityEngine.Vector3 (-5000, -5000, 0);
				record_list.Add (item);
			}
			FlowerInfoVO vo = mInfoModel.receiveFlowerList [i];
			item.vo = vo;
			UIEventListener.Get(item.gameObject).onClick = onViewRoleInfoClick;
		}
		m_list_grid.repositionNow = true;
		// Surplus rows are destroyed from the end; for example, 5 pooled rows and 3 records give a
		// count of 2, which removes the last two.
		int count = record_list.Count - mInfoModel.receiveFlowerList.Count;
		for (int i = count; i > 0; i--) {
			SendFromItem itemtemp = record_list [(record_list.Count - 1)];
			MyTools.Destroy(itemtemp.gameObject);
			record_list.RemoveAt(record_list.Count-1);
		}
	}
	
	private void onViewRoleInfoClick(UnityEngine.GameObject go){
		// This handler is only attached to SendFromItem rows, so the component lookup finds the
		// clicked row's record.
		FlowerInfoVO clickVo = go.GetComponent<SendFromItem>().vo;
		if (clickVo != null) {
			Hashtable data=new Hashtable();
			data["mmId"]=clickVo.mmId;
			// SocialUIWinMediator.initData reads the mmId and type keys of this table.
			data["type"]=ESocialType.info;
			Common.facade.SendNotification("vv_social_tab_change",data);
		}
	}

	public override void OnShow (object data=null)
	{
		Common.facade.RegisterResponder(this);
		clearInfo ();
		initTab ();
	}

	private void clearInfo(){
		// The list is cleared before the rows are destroyed as grid children, so onSetListInfo
		// never reuses destroyed rows.
		record_list.Clear ();
		MyTools.DestroyChildren (m_list_grid.gameObject);
		m_list_scroll.ResetPos ();
	}

	private void initTab(){
		MyTools.DestroyChildren (m_grid_tab.gameObject);
		tablist.Clear ();
		ESocialMeiLiTab[] tabs = new ESocialMeiLiTab[] {
				ESocialMeiLiTab.meili_rank,
				ESocialMeiLiTab.flower_recode
			};
		for (int i = 0; i < tabs.Length; i++) {
			SocialMeiliTabItem downPanel=Common.res.AddChildLocal(m_grid_tab.gameObject,"UI/Social/SocialMeiliTabItem").GetComponent<SocialMeiliTabItem>();
			downPanel.social_tab=tabs[i];
			// The tab matching the current selection is marked selected as it is built; selectTab
			// then colors the labels and requests the data.
			if(downPanel.social_tab == selectTabDef){
				downPanel.setSelectTab(null);
			}
			UIEventListener.Get(downPanel.gameObject).onClick=onTabClick;
			tablist.Add(downPanel);
		}
		m_grid_tab.repositionNow=true;
		selectTab ();
	}
	
	private void onTabClick(UnityEngine.GameObject go){
		SocialMeiliTabItem temp=go.GetComponent<SocialMeiliTabItem>();
		if(temp.social_tab!=selectTabDef){
			selectTabDef=temp.social_tab;
			selectTab();
		}
	}
	
	private void selectTab(){
		checkTabLabelColor ();
		if (selectTabDef == ESocialMeiLiTab.meili_rank) {
			//魅力值
			mInfoModel.DoHttpGetMeiliRankForOnePersonListAsk(mInfoModel.roleInfoVOSelect.mminfo.mm_role_Id);
		} else if (selectTabDef == ESocialMeiLiTab.flower_recode) {
			//收到花的记录
			mInfoModel.DoHttpGetReciveFlowerListAsk(mInfoModel.roleInfoVOSelect.mminfo.mm_role_Id);
		}
	}
	
	private void checkTabLabelColor(){
		for (int i = 0; i < tablist.Count; i++) {
			SocialMeiliTabItem item = tablist[i];
			if (item.social_tab != selectTabDef) {
				item.setcolor(false);
			} else {
				item.setcolor(true);
			}
		}
	}
	
	public override void OnHide ()
	{
		Common.facade.RemoveResponder(this);
		selectTabDef = ESocialMeiLiTab.meili_rank;
		tablist.Clear();
		clearInfo ();
	}
}
