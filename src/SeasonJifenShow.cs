/*
 * Holds references for a jifen and duanwei display. Its notification list is empty and its
 * handler's switch has no cases, so it reacts to no notification.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class SeasonJifenShow:GWindow,INoticeResponder
{
	public  UILabel m_txt_jifen_add;
	public UnityEngine.GameObject m_go_jifen_add;
	public UnityEngine.GameObject m_go_dw_drop;
	public UnityEngine.GameObject m_go_dw_1;
	public UnityEngine.GameObject m_go_dw_2;
	public UnityEngine.GameObject m_go_old_show;
	IList<string> _noticeList=new List<string>() {};

	public IList<string> NotificationList(){
		return _noticeList;
	}

	public void NotifyHandler(INotification note){
		switch(note.Type)
		{
		}
	}
}
