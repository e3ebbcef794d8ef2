/*
 * Daily sign-in window. On show it registers for notices and asks ActivityModel for the sign list.
 * The list reply rebuilds one DailySginItem per day, scrolls to the current day and asks for the
 * cumulative-count info. The count reply fills the SignCountItem row and progress bar. Signing in
 * or claiming a count reward opens the reward popup and refreshes the affected items. OnHide
 * destroys the items and unregisters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;

/// <summary>
/// 每日签到
/// </summary>
public class DailySginWinMediator : GWindow, INoticeResponder {

	public UIGrid m_list_grid;
	public UIScrollView m_scroll_view;
	public UIGrid m_list_grid_count;
	public GameObject m_btn_sign;

	public Dictionary<int,DailySginItem> mDailyDic = new Dictionary<int, DailySginItem>();
	public Dictionary<int,SignCountItem> mSignCountDic = new Dictionary<int, SignCountItem>();
	private InfoModel mInfoModel;
	private ActivityModel mActivityModel;

	public UILabel m_txt_title;
	public UILabel m_txt_cost;
	public UILabel m_txt_count_day;
	public UISlider m_bar_day;

	private IList<string> _noticeList = new string[]{
		"mv_get_newsign_list_succ",
		"mv_get_newsign_reward_succ",
		"mv_get_sign_count_info_succ",
		"mv_get_sign_count_reward_succ",
	};
	
	void Awake(){
		mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
		mActivityModel = Common.facade.RetrieveModel("ActivityModel") as ActivityModel;
		UIEventListener.Get(m_btn_sign).onClick = onSignClick;
	}

	private void onSignClick(GameObject go){

		// The click only sends a request when the model says today's reward can be taken; the
		// button state mirrors the same flag.
		if(mActivityModel.canGetDailyReward){
			mActivityModel.DoGetNewSignRewardAsk();
		}
	}

	/********************协议监听***********************/
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}
	
	public void NotifyHandler (INotification note)
	{
		string act = note.Type;
		switch (act) {
		case "mv_get_newsign_list_succ":
			onUpdateList();
			break;
		case "mv_get_newsign_reward_succ":
			onGetSginRewardSucc(note.Body as List<RewardDropVO>);
			break;
		case "mv_get_sign_count_info_succ":
			onGetSignCountSucc();
			break;
		case "mv_get_sign_count_reward_succ":
			onGetSignCountRewardSucc(note.Body as List<RewardDropVO>);
			break;
		}
	}

	private void onGetSignCountRewardSucc(List<RewardDropVO> list){
		Hashtable ht = new Hashtable ();
		ht ["list"] = list;
		Common.ui.OpenPopUpWindow ("UI/Reward/RewardShowPop", ht, true);

		updateCountGrid ();
	}

	private void onGetSignCountSucc(){

		updateCountGrid ();
	}

	private void updateCountGrid(){

		List<int> list = new List<int>();
		// Count items are reused by key across refreshes. Key -1 is the full-attendance chest, and
		// it is placed at signMaxDay for the bar.
		foreach(int key in mActivityModel.sginCountDic.Keys){
			if(key == -1){
				
				int day = mActivityModel.signMaxDay;
				list.Add(day);
			}else{
				list.Add(key);
			}

			SignCountItem item = null;
			if(mSignCountDic.ContainsKey(key)){
				item = mSignCountDic[key];
			}else{

				item = Common.res.AddChildLocal(m_list_grid_count.gameObject, "UI/Activity/SignCountItem").GetComponent<SignCountItem>();
			}

			item.vo = mActivityModel.sginCountDic[key];
			mSignCountDic[key] = item;
			UIEventListener.Get(item.gameObject).onClick = onItemCountClick;
		}

		// Each day at or above countSignDay overwrites the bar, so the last match in key order
		// wins. For example, with days 3, 7 and 30 and 5 signed, 7 and then 30 match, leaving
		// 5/30. If nothing matches, the bar keeps its old value.
		for(int i = 0 ; i < list.Count ; i ++){

			int day = list[i];
			if(mActivityModel.countSignDay <= day){

				m_bar_day.value = mActivityModel.countSignDay * 1f / day;
			}
		}

		// The [FFFF00]…[-] tags are NGUI colour markup around the count.
		m_txt_count_day.text = "累计 [FFFF00]" + mActivityModel.countSignDay.ToString() + "[-] 天";

		m_list_grid_count.repositionNow = true;
	}

	private void onItemCountClick(GameObject go){
		SignCountVO vo = go.GetComponent<SignCountItem> ().vo;
		if(vo != null){

			Common.ui.OpenPopUpWindow ("UI/Activity/CountRewardInfoPop", vo, true);
		}
	}

	private void onGetSginRewardSucc(List<RewardDropVO> list){
		setBtn ();

		// Only the current day's item is refreshed from the model. The count info is re-requested
		// so the chest row updates too.
		mDailyDic [mActivityModel.curScrollDay].vo = mActivityModel.dailySignDic [mActivityModel.curScrollDay];

		mActivityModel.DoGetSignCountInfoAsk ();

		Hashtable ht = new Hashtable ();
		ht ["list"] = list;
		Common.ui.OpenPopUpWindow ("UI/Reward/RewardShowPop", ht, true);
	}

	private void onUpdateList(){

		mActivityModel.DoGetSignCountInfoAsk ();

		mDailyDic.Clear ();
		MyTools.DestroyChildren (m_list_grid.gameObject);
		m_scroll_view.ResetPos ();

		foreach(int key in mActivityModel.dailySignDic.Keys){
			// Each list reply destroys and recreates every day item, so no item is reused across
			// lists.
			DailySginItem item = Common.res.AddChildLocal(m_list_grid.gameObject, "UI/Activity/DailySginItem").GetComponent<DailySginItem>();
			item.clip.target_panel = m_scroll_view.panel;
			item.vo = mActivityModel.dailySignDic[key];

			// Items render three sorting orders above the scroll panel.
			item.setorderLayer(m_scroll_view.panel.sortingOrder + 3);

			mDailyDic[key] = item;
			UIEventListener.Get(item.gameObject).onClick = onInfoClick;
		}

		m_list_grid.repositionNow = true;

		// Finds how many rows are needed to reach the current day. For example, day 12 with 5 per
		// line gives 3 rows. If those rows are taller than the clip region, the panel springs down
		// by the excess plus 10.
		int hang = Mathf.CeilToInt (mActivityModel.curScrollDay * 1f / m_list_grid.maxPerLine);
		float offset_h = m_list_grid.cellHeight*hang;
		if(offset_h > m_scroll_view.GetComponent<UIPanel>().finalClipRegion.w){
			
			Vector3 vec = new Vector3(0f,offset_h+10-m_scroll_view.GetComponent<UIPanel>().finalClipRegion.w,0f);
			SpringPanel.Begin(m_scroll_view.gameObject,vec,8f);
		}

		setBtn ();



		m_txt_title.text = Lang.Get ("m_month_reward_tip", mActivityModel.signMonth);

		Common.topIsShowDailyList = true;
	}

	private void onInfoClick(GameObject go){
		DailySignVO vo = go.GetComponent<DailySginItem> ().vo;
		if(vo != null){
			
			Common.ui.OpenPopUpWindow ("UI/Reward/RewardInfoPop", vo.local.reward, true);
		}
	}

	private void setBtn(){
		m_btn_sign.GetComponent<UIButton>().isEnabled = mActivityModel.canGetDailyReward;
	}

	public override void OnShow (object data)
	{
		Common.facade.RegisterResponder (this);
		// The maps are cleared before the request so the replies build fresh items; OnHide has
		// already destroyed the old children.
		mSignCountDic.Clear ();
		mDailyDic.Clear ();
		mActivityModel.DoGetNewSignAsk ();
	}

	public override void OnHide ()
	{
		Common.topIsShowDailyList = false;
		mSignCountDic.Clear ();
		mDailyDic.Clear ();
		MyTools.DestroyChildren (m_list_grid.gameObject);
		MyTools.DestroyChildren (m_list_grid_count.gameObject);
		m_scroll_view.ResetPos ();
		Common.facade.RemoveResponder (this);
	}
}
