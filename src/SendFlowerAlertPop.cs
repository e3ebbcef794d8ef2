/*
 * Confirmation popup for sending flowers. OnShow reads buynum from the Hashtable that
 * SendFlowerPop passes and picks one of two messages: one for having enough flowers, or one that
 * quotes the price of the shortfall. The send button asks InfoModel to send buynum flowers to
 * roleInfoVOSelect. On the success notification the popup shows a tip and closes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class SendFlowerAlertPop: GWindow,INoticeResponder {
	public UnityEngine.GameObject m_btn_send;//确认赠送
	public UILabel m_txt_tip;
	public UnityEngine.GameObject m_btn_close;//关闭按钮
	public UnityEngine.GameObject m_btn_close_all;//关闭按钮
	InfoModel mInfoModel;
	int buynum = 0;
	IList<string> _noticeList=new List<string>(){
		"mv_send_flower_succ"
	};

	private void Awake(){
		mInfoModel=Common.facade.RetrieveModel ("InfoModel") as InfoModel;
		UIEventListener.Get (m_btn_send).onClick=onSendClick;
		UIEventListener.Get (m_btn_close).onClick=onCloseClick;
		UIEventListener.Get (m_btn_close_all).onClick=onCloseClick;
	}

	private void onCloseClick (UnityEngine.GameObject go)
	{
		Common.ui.ClosePopUpWinByName (this.winName);
	}

	private void onSendClick (UnityEngine.GameObject go)
	{
		mInfoModel.DoSendFlowerAsk (mInfoModel.roleInfoVOSelect.roleId, buynum);
	}

	public IList<string> NotificationList(){
		return _noticeList;
	}
	
	public void NotifyHandler(INotification note){
		switch(note.Type)
		{
		case "mv_send_flower_succ":
			onSendFlowerSucc();
			break;
		}
	}

	private void onSendFlowerSucc(){
		Common.ui.ShowTips("UI/Common/ShowInfoTip",Lang.Get("m_flower_send_succ"));
		Common.ui.ClosePopUpWinByName(this.winName);
	}

	public override void OnShow (object data=null)
	{
		if (data == null) {
			return;
		}
		Hashtable indata=data as Hashtable;
		// The cast unboxes an int, which matches the int that SendFlowerPop stores under this key.
		buynum = (int)indata ["buynum"];
		ItemShopStaticVO temp=StaticDataModel.getItemShopStaticVOById (1);//1元宝12花 购买花
		// Price per flower times the shortfall; for example, price 2, buynum 9 and 3 flowers owned
		// give 12. It is only shown when the shortfall is positive.
		int zyprice = temp.price * (buynum - mInfoModel.selfRoleVO.flowernum);
		if (mInfoModel.selfRoleVO.flowernum >= buynum) {
			m_txt_tip.text = Lang.Get ("m_flower_send_num_reach", buynum);
		} else {
			m_txt_tip.text = Lang.Get ("m_flower_send_num_less", mInfoModel.selfRoleVO.flowernum, buynum,zyprice,buynum);
		}
	}

	public override void OnHide ()
	{
		buynum = 0;
	}
}
