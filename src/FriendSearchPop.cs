/*
 * Lets the player look up one role by nickname or by numeric id through the FriendModel. When the
 * search notice arrives, the grid is rebuilt with a single row from searchFriendVO. Clicking that
 * row opens the social window for the role's mmId. Showing and hiding both clear the inputs, and
 * hiding also removes the result row.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;
using System.Collections.Generic;
using System.Collections;

public class FriendSearchPop : GWindow, INoticeResponder {
    public GameObject m_btn_close;
    public GameObject m_btn_top_close;
    public GameObject m_btn_search;//搜索按扭，根据昵称
    public GameObject m_btn_search_id; //搜索按扭，根据米米号
    public GameObject searchpanel;//搜索面板
    public GameObject resultpanel;//结果面板
    public UIScrollView m_scroll_list;
    public UIGrid m_grid_list;
    public UIInput m_name_input;
    public UIInput m_id_input;
    private FriendModel mFriendModel;
    private InfoModel mInfoModel;

    private IList<string> _noticeList = new string[] { 
	    "mv_select_role_succ",
    };

    void Awake() {
        mFriendModel = Common.facade.RetrieveModel("FriendModel") as FriendModel;
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_close).onClick = onBackClick;
        UIEventListener.Get(m_btn_top_close).onClick = onBackClick;
        UIEventListener.Get(m_btn_search).onClick = onSearchClick;
        UIEventListener.Get(m_btn_search_id).onClick = onSearchIdClick;
    }

    //通过米米号搜索
    void onSearchIdClick(GameObject go) {
        // An empty id field sends nothing.
        if (m_id_input.value == string.Empty) {		//米米号ID
            return;
        }
        long pid = 0;
        // TryParse sets pid to 0 when the text is not a valid long, e.g. "12a", so such input
        // still sends a request, with id 0.
        long.TryParse(m_id_input.value.ToString(), out pid);
        mFriendModel.DoSelectRoleByIDAsk(pid);
    }

    //通过昵称搜索
    void onSearchClick(GameObject go) {
        if (m_name_input.value == string.Empty) {
            return;
        }
        // The nickname is sent exactly as typed.
        mFriendModel.DoSelectRoleAsk(m_name_input.value);
    }

    void onBackClick(GameObject go) {
        // Closes by its fixed path rather than by winName.
        Common.ui.ClosePopUpWinByName("UI/Friend/FriendSearchPop");
    }


    #region INoticeResponder
    public IList<string> NotificationList() { return _noticeList; }

    public void NotifyHandler(INotification note) {
        switch (note.Type) {
        case "mv_select_role_succ":		//搜索好友json返回成功
            onRoleList();
            break;
        }
    }
    #endregion

    void onRoleList() {

        // The previous result is destroyed and the scroll reset, so each notice shows exactly one
        // row.
        MyTools.DestroyChildren(m_grid_list.gameObject);

        m_scroll_list.ResetPos();

        FriendItem item = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Friend/FriendItem").GetComponent<FriendItem>();
        item.vo = mFriendModel.searchFriendVO;

        UIEventListener.Get(item.m_baseinfo_item.gameObject).onClick = onViewRoleInfoClick;

        this.m_grid_list.repositionNow = true;
    }


    void onViewRoleInfoClick(GameObject go) {
        // The clicked object is the BaseInfoItem; its parent holds the FriendItem.
        FriendVO fvo = go.transform.parent.GetComponent<FriendItem>().vo;

        if (fvo != null) {
            Hashtable ht = new Hashtable();
            ht["mmId"] = fvo.mmId;
            Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", ht, true);
        }
    }


    public override void OnShow(object data = null) {
        clearInfo();
    }

    private void clearInfo() {
        m_name_input.value = string.Empty;
        m_id_input.value = string.Empty;
    }

    /// <summary>
    /// Leaves no result row, scroll offset or typed text for the next time the popup opens.
    /// </summary>
    public override void OnHide() {
        MyTools.DestroyChildren(m_grid_list.gameObject);
        m_scroll_list.ResetPos();
        clearInfo();
    }


}
