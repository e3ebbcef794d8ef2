/*
 * Keeps the client's mail list and pairs each mail request with its server reply. Do*Ask methods
 * send through Common.gServer, and NotifyHandler routes replies that update mMailList and
 * re-announce under mv_ names. The delete and attachment handlers read no ids from the reply; they
 * apply it to the ids stored by the latest request instead.
 */
using UnityEngine;
using System.Collections;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Core;
using System.Collections.Generic;

public class MailModel : Model,INoticeResponder
{
	public const string NAME = "MailModel";
	
	List<MailVO> mMailList = new List<MailVO>();
	
	public List<MailVO> mailList
	{
		get 
		{
			return mMailList;
		}
	}
	
	private	int mMaxCount;
	public int maxCount
	{
		get
		{
			return mMaxCount;
		}
	}

	/// <summary>
	/// Ids from the latest delete request: removed from mMailList and cleared on a successful
	/// reply, kept on failure.
	/// </summary>
	public List<long> lastsendIds = new List<long>();

	/// <summary>
	/// Id from the latest attachment request, sent with the success notice.
	/// </summary>
	long lastmailId;

	IList<string> _noticeList = new string[]{"remote_notice_GetMailListBack",
		"remote_notice_GetMailInfoBack",
		"remote_notice_GetAttachmentBack",
		"remote_notice_DeleteMailBack"};

	public MailModel () 
	{
		Common.facade.RegisterResponder (this);	
	}
	
	public IList<string> NotificationList()
	{
		return _noticeList;
	}
	
	public void NotifyHandler(INotification note)
	{
		switch (note.Type)
		{
		case "remote_notice_GetMailListBack":
			onGetMailListBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_GetMailInfoBack":
			onGetMailInfoBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_GetAttachmentBack":
			onGetAttachmentBack(note.Body as RemoteMessageVO);
			break;
		case "remote_notice_DeleteMailBack":
			onDeleteMailBack(note.Body as RemoteMessageVO);
			break;
		default:
			break;
		}
	}

	void onDeleteMailBack(RemoteMessageVO data)
	{
		GS2CDeleteMailBack back = data.MsgData as GS2CDeleteMailBack;
		if (data.ErrorCode == 0)
		{
			// Matches are collected first and removed afterwards, so mMailList is not changed
			// while it is being indexed.
			List<MailVO> templist = new List<MailVO>();
			for (int i =0;i<mMailList.Count;i++)
			{
				MailVO vo = mMailList[i];
				if (lastsendIds.Contains(vo.id))
				{
					templist.Add(vo);
				}
			}
			for (int j=0;j<templist.Count;j++)
			{
				mMailList.Remove(templist[j]);
			}
			templist.Clear();
			lastsendIds.Clear();
			Common.facade.SendNotification ("mv_delete_mail_succ");
		}
		else
		{
			Common.facade.SendNotification ("mv_delete_mail_fail");
		}
	}

	public void DoDeleteMailAsk(List<long> ids)
	{
		Common.gServer.SendMsg (new C2GSDeleteMailAsk(ids));
		// Stores the caller's list itself, not a copy, so the later Clear empties that same list.
		lastsendIds = ids;
	}

	void onGetAttachmentBack(RemoteMessageVO data)
	{
		GS2CGetAttachmentBack back = data.MsgData as GS2CGetAttachmentBack;
		if (data.ErrorCode == 0)
		{
			Common.facade.SendNotification ("mv_get_attachment_succ",lastmailId);
		}
	}

	public void DoGetAttachmentAsk(long id)
	{
		lastmailId = id;
		Common.gServer.SendMsg (new C2GSGetAttachmentAsk(id));
	}

	void onGetMailInfoBack(RemoteMessageVO data)
	{
		GS2CGetMailInfoBack back = data.MsgData as GS2CGetMailInfoBack;
		if (data.ErrorCode == 0) 
		{
			// The matching summary entry gets state 1. If no entry has that id, the list is
			// unchanged but the detail is still sent.
			for (int i=0;i<mMailList.Count;i++)
			{
				MailVO mailinfo = mMailList[i];
				if (mailinfo.id == back.mailInfo.id)
				{
					mailinfo.state = 1;
					break;
				}
			}
			MailInfoVO vo = MailInfoVO.Parse (back.mailInfo);
			Common.facade.SendNotification ("mv_get_mail_info_succ",vo);
		}
	}
	
	public void DoGetMailInfoAsk(long id)
	{
		Common.gServer.SendMsg(new C2GSGetMailInfoAsk(id));
	}
	
	void onGetMailListBack(RemoteMessageVO data)
	{
		GS2CGetMailListBack back = data.MsgData as GS2CGetMailListBack;
		if (data.ErrorCode == 0) 
		{
			// mailState becomes maxCount, and the list is rebuilt from scratch, so each reply
			// replaces the list rather than merging into it.
			mMaxCount = back.mailState;
			mMailList.Clear();
			for (int i=0;i<back.mailList.Count;i++)
			{
				MailVO mail = MailVO.Parse (back.mailList[i]);
				mMailList.Add (mail);
			}
			Common.facade.SendNotification ("mv_get_mail_list_succ");
		}
	}
	
	public void DoGetMailListAsk()
	{
		Common.gServer.SendMsg(new C2GSGetMailListAsk());
	}
}
