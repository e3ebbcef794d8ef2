using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

/// <summary>
/// The loudspeaker banner above the main windows. UIManager adds it once to horn_layer and registers
/// it; each pushed broadcast (ChatModel.hornShowTopInfo) shows as "nick: content" for its lastTime
/// seconds. It stays hidden while the chat panel is open, since the chat lists the same messages.
/// </summary>
public class HornInfoItem : GWindow, INoticeResponder
{
	public GameObject m_go_bg;
	public UILabel m_txt_content;

	private ChatModel mChatModel;
	private HornTipVO mShowing;
	private bool mChatOpen = false;

	private IList<string> _noticeList = new string[]
	{
		"mv_push_broad_cast_info_succ",
		"vv_chat_panel_hide",
	};

	void Awake()
	{
		mChatModel = Common.facade.RetrieveModel(ChatModel.NAME) as ChatModel;
		m_go_bg.SetActive(false);
	}

	public override void OnShow(object data = null)
	{
		showTop();
	}

	public override void OnHide()
	{
		mShowing = null;
		m_txt_content.text = string.Empty;
		m_go_bg.SetActive(false);
	}

	void Update()
	{
		if (mShowing != null && Time.realtimeSinceStartup - mShowing.lastTick >= mShowing.lastTime)
		{
			OnHide();
		}
	}

	private void showTop()
	{
		List<HornTipVO> list = mChatModel.hornShowTopInfo;
		if (list.Count == 0 || mChatOpen)
		{
			return;
		}
		mShowing = list[list.Count - 1];
		m_txt_content.text = mShowing.chatvo.nick + ": " + mShowing.chatvo.content;
		m_go_bg.SetActive(true);
	}

	public IList<string> NotificationList()
	{
		return _noticeList;
	}

	public void NotifyHandler(INotification note)
	{
		switch (note.Type)
		{
			case "mv_push_broad_cast_info_succ":
				showTop();
				break;
			case "vv_chat_panel_hide":
				// true: the chat panel has closed; false: it has opened.
				mChatOpen = !(bool)note.Body;
				if (mChatOpen)
				{
					OnHide();
				}
				break;
		}
	}
}
