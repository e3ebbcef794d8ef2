/*
 * Lists the player's mails and supports deleting several at once. OnShow resets delete mode and
 * requests the list. mv_get_mail_list_succ rebuilds one MailItem per entry in MailModel.mailList
 * and records it in mailDic by mail id. Clicking a row opens MailInfoPop with the id. That popup's
 * info and attachment notifications also reach this window, which updates the row's state and
 * taken flag in place. One button toggles delete mode: the first press shows checkboxes, and a
 * second press sends the selected ids or leaves the mode if none are selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Patterns.Observer;
public class MailWinMediator : GWindow , INoticeResponder
{
    public GameObject m_btn_back;
    public GameObject m_btn_close;
    public GameObject m_top_close;

    public GameObject m_btn_del;
    public UILabel m_txt_del;
    public UILabel m_txt_num;

    public UIScrollView m_scroll_list;
    public UIGrid m_grid_list;
    public GameObject m_go_mail;

    private MailModel mMailModel;

    /// <summary>
    /// isShowDel means the checkboxes are visible. isdeling means a delete request is outstanding,
    /// so further presses are ignored until success or failure arrives.
    /// </summary>
    private bool isShowDel = false;
    private bool isdeling = false;

    /// <summary>
    /// Row lookup by mail id for in-place updates. It is rebuilt on every list refresh and cleared
    /// on hide.
    /// </summary>
    private Dictionary<long, MailItem> mailDic = new Dictionary<long, MailItem>();
    private void Awake()
    {
        mMailModel = Common.facade.RetrieveModel(MailModel.NAME) as MailModel;

        UIEventListener.Get(m_btn_back).onClick = onBackClick;
        UIEventListener.Get(m_btn_del).onClick = onDelClick;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_top_close).onClick = onCloseClick;
    }
    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }
    private void onDelClick(GameObject go)
    {
        if (isShowDel)
        {
            if (isdeling)
            {
                return;
            }
            // With an empty selection the second press just leaves delete mode.
            if (mailSelectIds.Count > 0)
            {
                mMailModel.DoDeleteMailAsk(mailSelectIds);
                isdeling = true;
            }
            else
            {
                isShowDel = false;
                setBtn();
            }
        }
        else
        {
            isShowDel = true;
            setBtn();
        }
    }
    private void onBackClick(GameObject go)
    {
        Common.ui.WinBack();
    }

    #region INoticeResponder 成员
    private IList<string> _noticeList = new string[]
    {
        "mv_get_mail_list_succ",
        "mv_delete_mail_succ",
        "mv_delete_mail_fail",
        "mv_get_mail_info_succ",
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
            case "mv_get_mail_list_succ":
                onGetMailListSucc();
                break;
            case "mv_delete_mail_succ":
                onDelClickSucc();
                break;
            case "mv_delete_mail_fail":
                onDelFail();
                break;
            case "mv_get_mail_info_succ":
                onGetMailInfoSucc(note.Body as MailInfoVO);
                break;
            case "mv_get_attachment_succ":
                // Body must be the boxed long id of the mail whose attachments were taken; another
                // type makes the cast throw.
                ongetAttachmentsucc((long)note.Body);
                break;
        }
    }

    #endregion

    private void ongetAttachmentsucc(long lastid)
    {
        // Ids not present in mailDic are ignored.
        if (mailDic.ContainsKey(lastid))
        {
            MailVO vo = mailDic[lastid].vo;
            vo.isGet = true;
            // Reassigning vo reruns MailItem's setter, and that setter is what redraws the
            // markers.
            mailDic[lastid].vo = vo;
        }
    }

    private void onGetMailInfoSucc(MailInfoVO mailinfovo)
    {
        if (mailDic.ContainsKey(mailinfovo.id))
        {
            MailVO vo = mailDic[mailinfovo.id].vo;
            // Opening a mail marks its row locally with the yidu state, without a new list
            // request.
            vo.state = (int)(MailEnum.mail_state.yidu);
            mailDic[mailinfovo.id].vo = vo;
        }
    }

    private void onDelFail()
    { 
        isdeling = false;
    }
    private void onDelClickSucc()
    {
        // The list is rebuilt before the flags are reset, so the new rows are created with the old
        // isShowDel and are then updated by setBtn.
        updateList();
        isdeling = false;
        isShowDel = false;
        setBtn();
    }

    private void onGetMailListSucc()
    {
        updateList();
    }
	
    public override void OnShow(object data = null)
    {
        getMail();
    }
    private void getMail()
    {
        m_go_mail.SetActive(true);
        isdeling = false;
        isShowDel = false;
        setBtn();
        mMailModel.DoGetMailListAsk();
    }
    /// <summary>
    /// Resets both flags and the selection so a reopened window starts outside delete mode with
    /// nothing ticked.
    /// </summary>
    public override void OnHide()
    {
        isdeling = false;
        isShowDel = false;
        mailDic.Clear();
        MyTools.DestroyChildren(m_grid_list.gameObject);
        m_scroll_list.ResetPos();
        mailSelectIds.Clear();
    }
    private void setBtn()
    {
        if (isShowDel)
        {
            m_txt_del.text = Lang.Get("m_del_sure_tip");
        }
        else
        {
            m_txt_del.text = Lang.Get("m_multi_del_tip");
        }
        // Pushes the flag to every row currently in mailDic.
        updateShowDel(isShowDel);
    }

    /// <summary>
    /// Ids ticked for deletion. onSelectClick keeps them free of duplicates.
    /// </summary>
    private List<long> mailSelectIds = new List<long>();

    private void updateList()
    {
        // Existing rows are destroyed and the dictionary is cleared first, so each refresh shows
        // exactly the model's current list.
        MyTools.DestroyChildren(m_grid_list.gameObject);
        m_scroll_list.ResetPos();
        mailDic.Clear();
        for (int i = 0; i < mMailModel.mailList.Count; i++ )
        {
            MailVO vo = mMailModel.mailList[i];
            GameObject item = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Mail/MailItem");
            MailItem mItem = item.GetComponent<MailItem>();
            mItem.isShowDel = isShowDel;
            mItem.vo = vo;
            UIEventListener.Get(mItem.gameObject).onClick = onItemClick;
            UIEventListener.Get(mItem.m_btn_select).onClick = onSelectClick;
            mailDic[vo.id] = mItem;
        }
        m_grid_list.repositionNow = true;
        // Shows the count against MailModel.maxCount, e.g. 12 mails with a max of 50 gives
        // "12/50".
        m_txt_num.text = mMailModel.mailList.Count + "/" + mMailModel.maxCount;
    }
    private void onSelectClick(GameObject go)
    {
        // The checkbox is a direct child of the row, so the MailItem is found on its parent
        // transform.
        MailVO vo = go.transform.parent.GetComponent<MailItem>().vo;
        if (vo != null)
        {
            vo.isDelSelect = !vo.isDelSelect;
            if (vo.isDelSelect)
            {
                if (!mailSelectIds.Contains(vo.id))
                {
                    mailSelectIds.Add(vo.id);
                }
            }
            if (!vo.isDelSelect)
            {
                if (mailSelectIds.Contains(vo.id))
                {
                    mailSelectIds.Remove(vo.id);
                }
            }
            // Reassigning vo redraws the checkbox from isDelSelect.
            mailDic[vo.id].vo = vo;
        }
    }
    private void updateShowDel(bool isShowDel)
    {
        foreach (MailItem item in mailDic.Values)
        {
            item.isShowDel = isShowDel;
        }
    }
    private void onItemClick(GameObject go)
    {
        MailVO vo = go.GetComponent<MailItem>().vo;
        if (vo != null)
        {
            Common.ui.OpenPopUpWindow("UI/Mail/MailInfoPop", vo.id);
        }
    }
}
