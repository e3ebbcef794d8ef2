/*
 * Entry window for sending flowers. Each of the three buttons passes a fixed count (1, 9 or 99) to
 * buyflower, which opens SendFlowerAlertPop with that count in a Hashtable; the alert does the
 * actual send. OnShow writes the player's own flower count and a title naming the selected role,
 * wrapped in an NGUI color tag. On the send success notification this window only shows a tip and
 * leaves closing to the alert.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class SendFlowerPop:GWindow,INoticeResponder
{
	public UnityEngine.GameObject m_btn_send1;
	public UnityEngine.GameObject m_btn_send9;
	public UnityEngine.GameObject m_btn_send99;
	public UnityEngine.GameObject m_btn_close;//关闭按钮
	public UILabel m_txt_title;
	public UILabel m_txt_flower;
	InfoModel mInfoModel;
	int buynum = 1;//赠送数量
	IList<string> _noticeList=new List<string>(){
		"mv_send_flower_succ"
	};
	
	private void Awake(){
		mInfoModel=Common.facade.RetrieveModel ("InfoModel") as InfoModel;
		UIEventListener.Get(m_btn_send1).onClick=onSend1Click;
		UIEventListener.Get(m_btn_send9).onClick=onSend9Click;
		UIEventListener.Get(m_btn_send99).onClick=onSend99Click;
		UIEventListener.Get(m_btn_close).onClick=onCloseClick;}
	/// <summary>
	/// 关闭按钮事件
	/// </summary>
	private void onCloseClick (UnityEngine.GameObject go)
	{
		Common.ui.ClosePopUpWinByName (winName);
	}
	private void onSend99Click (UnityEngine.GameObject go)
	{
		//赠送99 元宝换取花
		buyflower (99);
	}

	private void onSend9Click (UnityEngine.GameObject go)
	{
		//赠送9 元宝换取花
		buyflower (9);
	}

	private void onSend1Click (UnityEngine.GameObject go)
	{
		//赠送1 元宝换取花
		buyflower (1);
	}

	private void buyflower(int num){
		this.buynum = num;
		Hashtable data = new Hashtable();
		// SendFlowerAlertPop.OnShow reads this key with an int cast, so the value must stay an
		// int.
		data["buynum"] = num;
		Common.ui.OpenPopUpWindow("UI/Social/SendFlowerAlertPop",data,true);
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
	}
	public override void OnShow (object data=null)
	{
		m_txt_flower.text = mInfoModel.selfRoleVO.flowernum.ToString ();
		string colorname = string.Empty;
		// With no selected role, the title gets an empty name.
		if (mInfoModel.roleInfoVOSelect != null) {
			string truename =MyTools.initMsg( mInfoModel.roleInfoVOSelect.mminfo.mm_nick);
			colorname = "[0087B7]"+truename+"[-]";
		}
		m_txt_title.text = Lang.Get ("m_flower_send_tip", colorname);
	}

	public override void OnHide ()
	{
	}
}
