/*
 * Shows one mail in a popup. OnShow takes the mail id, clears the current record and requests the
 * details from MailModel; the mv_get_mail_info_succ notification then fills the title, the content
 * and the attachment grid. Which buttons appear depends on whether the mail has attachments and
 * whether they were taken. Taking attachments and deleting go through MailModel requests. The
 * matching success notifications close the popup, and taking attachments also opens a reward
 * window with the attachment list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Patterns.Observer;
using System.Collections;

public class MailInfoPop : GWindow , INoticeResponder
{
    public UILabel m_txt_title;
    public UILabel m_txt_info;

    public UISprite m_s_isget;

    public UIGrid m_fujin_list;
    public UIScrollView m_fujian_scroll;

    public UIScrollView m_info_scroll;

    public GameObject m_btn_del;
    public GameObject m_btn_close;
    public GameObject m_btn_get;
    public GameObject m_btn_closeall;
    public GameObject m_btn_top_close;

    public GameObject m_fujin_go;

    /// <summary>
    /// Holds the current mail. It is null between OnShow and the info reply, and after OnHide, so
    /// the click handlers that use it check it first.
    /// </summary>
    private MailInfoVO mvo;

    private MailModel mMailModel;
	
    private void Awake()
    {
        mMailModel = Common.facade.RetrieveModel(MailModel.NAME) as MailModel;

        UIEventListener.Get(m_btn_del).onClick = onDelClick;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_top_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_get).onClick = onGetClick;
        UIEventListener.Get(m_btn_closeall).onClick = onCloseClick;
    }

    private void onGetClick(GameObject go)
    {
        // Does nothing before the details arrive, when the attachments were already taken, or when
        // there are none.
        if (mvo != null && !mvo.isGet)
        {
            if (mvo.list_attachment.Count > 0)
            {
                mMailModel.DoGetAttachmentAsk(mvo.id);
            }
        }
    }
    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }
    private void onDelClick(GameObject go)
    {
        if (mvo != null)
        {
            // A mail with untaken attachments asks for confirmation first, and callDelBack deletes
            // only when the alert returns 1.
            bool hasFujin = mvo.list_attachment.Count > 0 ? true : false;
            hasFujin &= !mvo.isGet;
            if (hasFujin)
            {
                Alert.ShowAlert(callDelBack, Lang.Get("mail_is_not_get_tip"), false, false, true);
                return;
            }
            delmail();
        }
    }
    private void callDelBack(int isok)
    {
        if (isok == 1)
        {
            delmail();
        }
    }
    private void delmail()
    {
        // DoDeleteMailAsk takes a list of ids. Here the list holds only this mail's id.
        List<long> val = new List<long>();
        val.Add(mvo.id);
        mMailModel.DoDeleteMailAsk(val);
    }

    #region INoticeResponder 成员
    private IList<string> _noticeList = new string[]
    {
        "mv_get_mail_info_succ",
        "mv_delete_mail_succ",
        "mv_get_attachment_succ"
    };
    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_get_mail_info_succ":
                // Any mail info reply replaces the shown mail; its id is not compared with the one
                // requested in OnShow.
                onGetMailInfoSucc(note.Body as MailInfoVO);
                break;
            case "mv_delete_mail_succ":
                onDelClickSucc();
                break;
            case "mv_get_attachment_succ":
                ongetAttachmentSucc();
                break;
        }
    }

    #endregion
    private void ongetAttachmentSucc()
    {
        if (mvo != null)
        {
            // The reward popup receives a Hashtable with the attachment list under "list". This
            // popup closes whether or not a mail was loaded.
            Hashtable hash = new Hashtable();
            hash["list"] = mvo.list_attachment;
            Common.ui.OpenPopUpWindow("UI/Reward/RewardShowPop", hash);
        }
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onDelClickSucc()
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onGetMailInfoSucc(MailInfoVO mailInfoVO)
    {
        mvo = mailInfoVO;
        updateMailInfo(mailInfoVO);
    }
	
    public override void OnShow(object data = null)
    {
        if (data == null)
        {
            return;
        }
        // data must be a boxed long mail id; a non-null value of another type makes the unboxing
        // cast throw.
        long info = (long)data;
        // Clearing mvo before the request keeps the buttons from acting on the previous mail until
        // the reply arrives.
        mvo = null;
        mMailModel.DoGetMailInfoAsk(info);
        m_info_scroll.ResetPos();
    }

    public override void OnHide()
    {
        MyTools.DestroyChildren(m_fujin_list.gameObject);
        m_fujian_scroll.ResetPos();
        mvo = null;
    }

    private void updateMailInfo(MailInfoVO mInfoVo)
    {
        mvo = mInfoVo;
        m_txt_title.text = mvo.title;
        m_txt_info.text = mvo.content;
        m_s_isget.gameObject.SetActive(mvo.isGet);
        // Old attachment items are destroyed before new ones are created, so a repeated reply does
        // not duplicate them.
        MyTools.DestroyChildren(m_fujin_list.gameObject);
        m_fujian_scroll.ResetPos();

        if (mvo.list_attachment.Count <= 0)
        {
            m_fujin_go.SetActive(false);
        }
        else
        {
            m_fujin_go.SetActive(true);
            for (int i = 0; i < mvo.list_attachment.Count; i++)
            {
                RewardDropVO rDVo = mvo.list_attachment[i];
                GameObject item = Common.res.AddChildLocal(m_fujin_list.gameObject, "UI/Reward/RewardItem");
                RewardItem rItem = item.GetComponent<RewardItem>();
                // UIDragScrollView lets drags that start on an item scroll the attachment list,
                // while clicks open the reward detail through onRewardClick.
                rItem.gameObject.AddComponent<UIDragScrollView>();
                rItem.vo = rDVo;
                UIEventListener.Get(rItem.gameObject).onClick = onRewardClick;
            }	
			
            // repositionNow makes the grid lay out the new children on its next update.
            m_fujin_list.repositionNow = true;
        }

        // For example, two untaken attachments show only the get button. After taking them, or
        // with no attachments, close and delete show and get is hidden.
        bool hasFujin = mvo.list_attachment.Count > 0 ? true : false;
        m_btn_close.SetActive(mvo.isGet || !hasFujin);
        m_btn_del.SetActive(mvo.isGet || !hasFujin);
        m_btn_get.SetActive(!mvo.isGet && hasFujin);
    }
	
    private void onRewardClick(GameObject go)
    {
        RewardDropVO vo = go.GetComponent<RewardItem>().vo;
        if (vo != null)
        {
            Common.ui.OpenPopUpWindow("UI/Reward/RewardInfoPop", vo);
        }
    }
}
