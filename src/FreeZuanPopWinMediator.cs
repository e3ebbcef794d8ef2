/*
 * Shows share progress and a copyable link. On show it registers for notifications and asks
 * InfoModel for share data, and the reply notification fills the day and week counters and
 * sliders, then the link label. Both URL notifications, success or failure, only refresh the link
 * label from Common. The copy button copies whatever the label holds, or shows a tip when it is
 * empty. OnHide unregisters, so notifications only update the window while it is shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class FreeZuanPopWinMediator : GWindow,INoticeResponder
{
	public UILabel m_txt_week_get;
	public UILabel m_txt_day_get;
	public UILabel m_txt_url;
	public UnityEngine.GameObject m_btn_copy;
	StoreModel mStoreModel;
	InfoModel mInfoModel;
	public  UISlider m_slider_day;
	public  UISlider m_slider_week;

	/// <summary>
	/// Notification types routed by NotifyHandler; both URL results share one branch.
	/// </summary>
	IList<string> _noticeList=new List<string>() {
		"mv_get_share_data_succ",
		"gm_get_url_succ",
		"gm_get_url_fail"
	};
	
	private void Awake(){
		mStoreModel=Common.facade.RetrieveModel ("StoreModel") as StoreModel;
		mInfoModel=Common.facade.RetrieveModel ("InfoModel") as InfoModel;
		UIEventListener.Get (m_btn_copy).onClick=onCopyClick;
	}

	private void onCopyClick (UnityEngine.GameObject go)
	{
		string temp= m_txt_url.text;
		if (temp == string.Empty) {
			Common.ui.ShowTips("UI/Common/ShowInfoTip",Lang.Get("my_uri_less"));
		} else {
			MyTools.copyTextTo(temp);
			Common.ui.ShowTips("UI/Common/ShowInfoTip",Lang.Get("copy_succ_tip"));
		}
	}

	public IList<string> NotificationList(){
		return _noticeList;
	}
	
	public void NotifyHandler(INotification note){
		switch(note.Type)
		{
		case "mv_get_share_data_succ":
			onGetShareSucc(note.Body);
			break;
		case "gm_get_url_fail":
		case "gm_get_url_succ":
			seturl();
			break;
		}
	}
	
	public override void OnShow (object data=null)
	{
		Common.facade.RegisterResponder(this);
		updateInfo ();
	}
	
	public override void OnHide ()
	{
		Common.facade.RemoveResponder(this);
	}

	private void updateInfo(){
		mInfoModel.DoGetShareDataAsk ();
	}

	/// <summary>
	/// 获取分享信息返回事件
	/// </summary>
	private void onGetShareSucc(object data){
		updateEmbPanel (data);
	}
	
	/// <summary>
	/// 更新窗体UI
	/// </summary>
	private void updateEmbPanel(object data){
		Hashtable temp=data as Hashtable;
		// Each value is read by ToString then int.Parse, so the body must be a Hashtable holding
		// all four keys in numeric form. Example: dailyShare 3 and dailyShareMax 5 give the label
		// "3/5" and a slider value of 0.6.
		int dailyShare = int.Parse(temp["dailyShare"].ToString());
		int dailyShareMax = int.Parse(temp["dailyShareMax"].ToString());
		m_txt_day_get.text = dailyShare+"/"+dailyShareMax;
		// Multiplying by 1.0f forces float division; integer division would leave the slider at 0
		// until the maximum is reached.
		m_slider_day.value = ((dailyShare*1.0f)/dailyShareMax);
		int sumShare = int.Parse(temp["sumShare"].ToString());
		int sumShareMax = int.Parse(temp["sumShareMax"].ToString());
		m_txt_week_get.text = sumShare+"/"+sumShareMax;
		m_slider_week.value = (sumShare*1.0f)/sumShareMax;
		seturl ();
	}
	
	private void seturl(){
		string jiululu = Common.webSite;
		// A non-empty Common.self_turl takes the place of Common.webSite as the shown link.
		if(Common.self_turl != string.Empty){
			jiululu = Common.self_turl;
		}
		m_txt_url.text=jiululu;
	}
}
