/*
 * Popup listing the rewards of a SignCountVO passed to OnShow. It fills the grid with reward
 * items, enables the get button only for state 2, and picks the label texts from state and day. A
 * get click asks ActivityModel for the reward of that day. The "mv_get_sign_count_reward_succ"
 * notice then opens the reward show popup with the same reward list and closes this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class CountRewardInfoPop : GWindow,INoticeResponder {
	private SignCountVO mvo;
	public GameObject m_s_close;
	public GameObject m_btn_get;
	public UILabel m_txt_get;
	public UILabel m_txt_title;
	public UIScrollView m_scroll_view;
	public UIGrid m_grid_list;

	private ActivityModel mActivityModel;
	private InfoModel mInfoModel;
	
	private IList<string> _noticeList = new string[]{
		"mv_get_sign_count_reward_succ"
	};
	
	void Awake(){
		mActivityModel = Common.facade.RetrieveModel("ActivityModel") as ActivityModel;
		mInfoModel = Common.facade.RetrieveModel ("InfoModel") as InfoModel;

		UIEventListener.Get (m_s_close).onClick = onCloseClick;
		UIEventListener.Get (m_btn_get).onClick = onGetClick;
	}
	
	
	#region INoticeResponder implementation
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}
	public void NotifyHandler (INotification note)
	{
		switch (note.Type)
		{
		case "mv_get_sign_count_reward_succ":
			onSignCountReward();
			break;
		}
	}

	
	private void onSignCountReward(){
		Hashtable hashtable = new Hashtable ();
		// Reads the mvo set by OnShow; OnHide sets it to null, so this expects the notice to
		// arrive while the popup is shown.
		hashtable ["list"] = mvo.local.rewards;

		Common.ui.OpenPopUpWindow ("UI/Reward/RewardShowPop",hashtable,true);

		Common.ui.ClosePopUpWinByName (winName);
	}
	#endregion
	
	
	private void onCloseClick(GameObject go){
		Common.ui.ClosePopUpWinByName (winName);
	}
	
	private void onGetClick(GameObject go){
		// No request is sent before OnShow has supplied data.
		if (mvo != null) {
			mActivityModel.DoGetSignCountRewardAsk(mvo.day);
		}
	}
	
	public override void OnShow (object data = null)
	{
		if (data != null) {
			mvo = (data as SignCountVO);

            m_scroll_view.ResetPos();
			MyTools.DestroyChildren (m_grid_list.gameObject);
			
			for (int i=0; i<mvo.local.rewards.Count; i++) {
				GameObject  resource =  Common.res.AddChildLocal (m_grid_list.gameObject, "UI/Reward/RewardItem");
				RewardItem item = resource.GetComponent<RewardItem>();
				item.vo = mvo.local.rewards[i];
				
				// Lets a drag that starts on a reward item scroll the list.
				resource.AddComponent<UIDragScrollView>();
				UIEventListener.Get(resource).onClick = onRewardClick;
			}
			m_grid_list.repositionNow = true;

			// Only state 2 enables the get button.
			m_btn_get.GetComponent<UIButton>().isEnabled = (mvo.state == 2);


			if(mvo.state == 3){
				m_txt_get.text = Lang.Get("m_state_ylq_tip");
			}else{
				m_txt_get.text = Lang.Get("m_state_lq_tip");
			}

			// Day -1 gets a title without a day number; other entries pass their local day into
			// the text.
			if(mvo.day == -1){
				m_txt_title.text = Lang.Get("m_ljqd_title_tip_2");
			}else{
				m_txt_title.text = Lang.Get("m_ljqd_title_tip_1",mvo.local.day);
			}
		}	
	}
	
	private void onRewardClick(GameObject go){
		RewardDropVO vo = go.GetComponent<RewardItem>().vo;
		if(vo!=null){
			Common.ui.OpenPopUpWindow("UI/Reward/RewardInfoPop",vo  ,true);
		}
	}
	
	public override void OnHide ()
	{
		// With mvo cleared, get clicks do nothing until the next OnShow.
		mvo = null;
		m_scroll_view.ResetPos();
		MyTools.DestroyChildren (m_grid_list.gameObject);
	}
}
