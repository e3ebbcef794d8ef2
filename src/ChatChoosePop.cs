/*
 * Shows a paged popup of friends of type EFriendType.hufen and opens a private chat with the one
 * the player picks. OnShow asks FriendModel for page 1. The reply arrives as the
 * M_GET_HTTP_EACH_OTHER_LIST_SUCC notice, and NotifyHandler then rebuilds the rows from
 * showMMFriendList. The arrows ask for the next or previous page the same way. Choosing a row
 * stores the friend in ChatModel, asks for the chat window on its pm tab and closes this popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UIComponent;
using Assets.Script.Common;
using Game.FrameWork.Interfaces;
using Assets.Script.Model;

public class ChatChoosePop : GWindow, INoticeResponder
{
    public GameObject m_btn_allclose;
    public GameObject m_btn_close;
    public UIGrid m_grid_list;
    public UIGrid m_tab_grid;


    public GameObject m_go_none;

    public GameObject m_btn_left;
    public GameObject m_btn_right;
    public UILabel m_txt_page;
    #region 附加组件

    FriendModel mFriendModel;
    InfoModel mInfoModel;
    ChatModel mChatModel;
    #endregion

    #region GWindow 接口实现

    /// <summary>
    /// Only this one notice is subscribed, so the list is redrawn only after a successful
    /// friend-list reply.
    /// </summary>
    private IList<string> _noticeList = new string[]
        {
            HttpNote.M_GET_HTTP_EACH_OTHER_LIST_SUCC,
        };
    #endregion
    /// <summary>
    /// Row components that updateFriendList reuses by index; they stay in the same order as the
    /// children under m_grid_list.
    /// </summary>
    List<FriendItem> friendlists = new List<FriendItem>();

    #region UIBehaviour

    /// <summary>
    /// The three models must be fetched here, before any click or notice arrives, because every
    /// handler below reads them without a null check.
    /// </summary>
    void Awake()
    {
        mFriendModel = Common.facade.RetrieveModel(FriendModel.NAME) as FriendModel;
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;
        mChatModel = Common.facade.RetrieveModel(ChatModel.NAME) as ChatModel;
        UIEventListener.Get(m_btn_left).onClick = onLeftClick;
        UIEventListener.Get(m_btn_right).onClick = onRightClick;

        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_allclose).onClick = onCloseClick;
    }

    #endregion

    #region Private Method
    void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    /// <summary>
    /// 设置左按钮
    /// </summary>
    /// <param name="go"></param>
    void onLeftClick(GameObject go)
    {
        // A pageCount of 0 means no page data yet, so paging does nothing.
        if (mFriendModel.pageCount == 0)
        {
            return;
        }
        if (mFriendModel.curPage == 1)
        {
            return;
        }
        // Example: on page 3 of 5 this requests page 2; the new page is drawn only when the
        // success notice comes back.
        getFriend(mFriendModel.curPage - 1);
    }

    /// <summary>
    /// 设置右按钮
    /// </summary>
    /// <param name="go"></param>
    void onRightClick(GameObject go)
    {
        if (mFriendModel.pageCount == 0)
        {
            return;
        }
        // Stops at the last page; on page 5 of 5 a click sends no request.
        if (mFriendModel.curPage == mFriendModel.pageCount)
        {
            return;
        }
        getFriend(mFriendModel.curPage + 1);
    }
    /// <summary>
    /// 获取好友
    /// </summary>
    void getFriend(int page = 1)
    {
        // Always asks for the hufen type, whichever page is passed; the default page is 1.
        mFriendModel.DoGetFriendListByTypeAsk(EFriendType.hufen, page);
    }
    #endregion
    #region INoticeResponder

    /// <summary>
    /// 通知列表
    /// </summary>
    /// <returns></returns>
    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    /// <summary>
    /// 通知接受
    /// </summary>
    /// <param name="note"></param>
    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case HttpNote.M_GET_HTTP_EACH_OTHER_LIST_SUCC:
                updateFriendList();
                break;
        }
    }

    void updateFriendList()
    {
        // The empty-state object shows only when the model returned no friends.
        m_go_none.SetActive(mFriendModel.showMMFriendList.Count == 0);
        for (int i = 0; i < mFriendModel.showMMFriendList.Count; i++)
        {
            FriendVO vo = mFriendModel.showMMFriendList[i];
            FriendItem item = null;
            // Existing rows are reused in place, and a new prefab instance is added only when the
            // page has more friends than there are rows.
            if (i < friendlists.Count)
            {
                item = friendlists[i];
            }
            else
            {
                item = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Friend/FriendItem").GetComponent<FriendItem>();
                friendlists.Add(item);
            }
            item.vo = vo;
            // The handler goes on the base-info child, and onAddRoleClick climbs to its parent to
            // find the FriendItem.
            UIEventListener.Get(item.m_baseinfo_item.gameObject).onClick = onAddRoleClick;
        }
       
        m_grid_list.repositionNow = true;
        // Surplus rows are destroyed from the end. Example: 8 rows on screen and 5 friends gives
        // restcount 3, so the last three are removed.
        int restcount = friendlists.Count - mFriendModel.showMMFriendList.Count;
        for (int i = restcount; i > 0; i--)
        {
            FriendItem item = friendlists[friendlists.Count - 1];
            MyTools.Destroy(item.gameObject);
            friendlists.RemoveAt(friendlists.Count - 1);
        }


        m_btn_left.SetActive(true);
        m_btn_right.SetActive(true);
        // With fewer than one page the arrows are hidden and the label is fixed to 1/1; otherwise
        // it reads like 2/5.
        if (mFriendModel.pageCount < 1)
        {
            m_btn_left.SetActive(false);
            m_btn_right.SetActive(false);
            m_txt_page.text = "1/1";
        }
        else
        {
            m_txt_page.text = string.Concat(mFriendModel.curPage, "/", mFriendModel.pageCount);
        }
    }

    void onAddRoleClick(GameObject go)
    {
        // This works only while the clicked base-info object is a direct child of the FriendItem's
        // object; otherwise GetComponent returns null and nothing happens.
        FriendItem item = go.transform.parent.GetComponent<FriendItem>();
        if (item != null)
        {
            if (item.vo != null)
            {
                FriendVO vo = item.vo;
                mChatModel.pmMMId = vo.mmId;
                mChatModel.updatePmRoleChatDic(vo);
                // pmMMId and the role entry are set before the notice, so the chat window can read
                // them when it opens on the pm tab.
                Common.facade.SendNotification(ChatNote.VV_OPEN_CHAT_WIN, EChatTab.pm);
                Common.ui.ClosePopUpWinByName(winName);
            }
        }
    }

    public override void OnShow(object data = null)
    {
        getFriend();
    }

    public override void OnHide()
    {
        // The list is emptied before the rows are destroyed, so the next updateFriendList creates
        // fresh rows instead of reusing destroyed ones.
        friendlists.Clear();
        MyTools.DestroyChildren(m_tab_grid.gameObject);
        MyTools.DestroyChildren(m_grid_list.gameObject);
        m_btn_left.SetActive(true);
        m_btn_right.SetActive(true);
        m_txt_page.text = string.Empty;

    }
    #endregion
}
