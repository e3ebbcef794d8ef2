/*
 * Friend window with four tabs: mutual, follow, fans and block. Picking a tab requests that list
 * from the FriendModel. The model's notices then trigger a rebuild that reuses existing rows by
 * index. The three regular lists share one paged grid driven by the left and right buttons. The
 * block list uses its own grid; rows without player info are fetched in one batch from BaseCache
 * and redrawn when that info arrives. selectTabDef holds the chosen tab between calls, and OnHide
 * resets it to mutual.
 */
using UnityEngine;
using Game.FrameWork.Interfaces;
using System.Collections.Generic;
using System.Collections;

public class FriendUIWinMediator : GWindow, INoticeResponder {
    public GameObject m_btn_back;
    public GameObject m_btn_add;
    public UIGrid m_grid_list;

    public UIGrid m_tab_grid;

    public GameObject m_s_follow;
    public GameObject m_s_fans;
    public GameObject m_s_hufen;



    public GameObject m_btn_left;
    public GameObject m_btn_right;
    public UILabel m_txt_page;

    public GameObject m_go_pibi; //屏蔽界面的根MoBJECT
    public GameObject m_go_other;

    public UIGrid m_grid_pibi_list; //屏蔽表格
    public UIScrollView m_scroll_pibi_list; //屏蔽表格


    /// <summary>
    /// Holds the enum's default value until OnHide first sets it to hufen.
    /// </summary>
    private EFriendType selectTabDef;


    private FriendModel mFriendModel;
    private InfoModel mInfoModel;



    /// <summary>
    /// These lists mirror the rows in each grid so a rebuild can reuse them. clearGridList empties
    /// them whenever it destroys the grid children.
    /// </summary>
    private List<FriendItem> friendlists = new List<FriendItem>();
    private List<FriendItem> pibilists = new List<FriendItem>();

    private IList<string> _noticeList = new string[] { 
	    "m_get_http_follow_list_succ",
	    "m_get_http_fans_list_succ",
        "m_get_http_each_other_list_succ",
        "mv_get_pingbi_list_succ",
        "m_httpclient_get_palyer_info_succ",
        "m_http_state_player_info_social_push",
    };

    public FriendUIWinMediator() {
    }

    /// <summary>
    /// Title of the selected tab, broadcast by settitle.
    /// </summary>
    private string cur_title = string.Empty;

    private List<FriendTabItem> tablist = new List<FriendTabItem>();

    void Awake() {
        mFriendModel = Common.facade.RetrieveModel("FriendModel") as FriendModel;
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_back).onClick = onBackClick;
        UIEventListener.Get(m_btn_add).onClick = onAddClick;
        UIEventListener.Get(m_btn_left).onClick = onLeftClick;
        UIEventListener.Get(m_btn_right).onClick = onRightClick;


    }
    /// <summary>
    /// Does nothing when there are no pages or the last page is shown. Pages start at 1, e.g. on
    /// page 2 of 3 it requests page 3.
    /// </summary>
    void onRightClick(GameObject go) {
        if (mFriendModel.pageCount == 0)
            return;
        if (mFriendModel.curPage == mFriendModel.pageCount)
            return;
        getFriend(mFriendModel.curPage + 1);

    }
    /// <summary>
    /// Does nothing when there are no pages or page 1 is shown.
    /// </summary>
    void onLeftClick(GameObject go) {
        if (mFriendModel.pageCount == 0)
            return;
        if (mFriendModel.curPage == 1)
            return;
        getFriend(mFriendModel.curPage - 1);

    }

    //刷新好友新消息标记
    void onUpdateTip() {

        // Any nonzero counter shows the new-message marker on its tab.
        bool tip1 = HttpState.mm_http_player_follow_update == 0 ? false : true;
        bool tip2 = HttpState.mm_http_player_fans_update == 0 ? false : true;
        bool tip3 = HttpState.mm_http_player_follow_eachother_update == 0 ? false : true;

        m_s_follow.SetActive(tip1);
        m_s_fans.SetActive(tip2);
        m_s_hufen.SetActive(tip3);
    }

    void onAddClick(GameObject go) {
        Common.ui.OpenPopUpWindow("UI/Friend/FriendSearchPop", null, true);
    }

    void onBackClick(GameObject go) {
        Common.ui.WinBack(null);
    }


    #region INoticeResponder
    public IList<string> NotificationList() { return _noticeList; }

    public void NotifyHandler(INotification note) {
        switch (note.Type) {
        case "m_get_http_follow_list_succ":		//关注列表
            onGetHttpFollowList();
            break;
        case "m_get_http_fans_list_succ":		//粉丝列表
            onGetHttpFansList();
            break;
        case "m_get_http_each_other_list_succ":		//互粉列表
            onGetHttpEachOtherList();
            break;
        case "mv_get_pingbi_list_succ": //屏蔽列表
            onGetPingBiList();
            break;
        case "m_httpclient_get_palyer_info_succ":
            onHttpClientPlayerInfoBack();
            break;
        case "m_http_state_player_info_social_push": //好友信息推送
            onUpdateTip();
            break;
        }
    }
    #endregion

    /// <summary>
    /// Only block rows are refreshed; reassigning vo reruns the FriendItem setter so the row
    /// redraws.
    /// </summary>
    void onHttpClientPlayerInfoBack() {
        // update cached info item vo
        for (int i = 0; i < pibilists.Count; i++) {
            FriendItem item = pibilists[i];
            FriendVO vo = item.vo;
            vo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);
            item.vo = vo;
        }
    }

    void onGetPingBiList() {
        showPibiFriendList();
    }

    /// <summary>
    /// All three regular list notices share one rebuild, which reads showMMFriendList.
    /// </summary>
    void onGetHttpEachOtherList() {
        updateHttpFriendList();
    }
    void onGetHttpFansList() {
        updateHttpFriendList();
    }
    void onGetHttpFollowList() {
        updateHttpFriendList();
    }

    /// <summary>
    /// Old tab objects are destroyed before initTab creates new ones, so repeated shows don't stack
    /// tabs.
    /// </summary>
    public override void OnShow(object data = null) {
        MyTools.DestroyChildren(m_tab_grid.gameObject);
        initTab();
        getFriend(1);


        onUpdateTip();


    }
    //显示好友列表
    void updateHttpFriendList() {
        // Rows are reused by index, e.g. 5 existing rows and 3 friends: the first 3 get new data
        // and the last 2 are destroyed below.
        for (int i = 0; i < mFriendModel.showMMFriendList.Count; i++) {
            FriendVO vo = mFriendModel.showMMFriendList[i];
            FriendItem item = null;
            if (i < friendlists.Count) {
                //重用
                item = friendlists[i];
            }
            else {
                item = Common.res.AddChildLocal(m_grid_list.gameObject, "UI/Friend/FriendItem").GetComponent<FriendItem>();
                friendlists.Add(item);
            }

            item.vo = vo;
            // Plain assignment, so a reused row never collects a second handler.
            UIEventListener.Get(item.m_baseinfo_item.gameObject).onClick = onViewRoleInfoClick;
        }

        this.m_grid_list.repositionNow = true;

        //删除多余的
        int num = friendlists.Count - mFriendModel.showMMFriendList.Count;
        // Removes from the end so the indices of the rows kept stay valid.
        for (int i = num; i > 0; i--) {
            FriendItem toRemove = friendlists[friendlists.Count - 1];
            MyTools.Destroy(toRemove.gameObject);
            friendlists.RemoveAt(friendlists.Count - 1);
        }


        m_btn_left.SetActive(true);
        m_btn_right.SetActive(true);

        // Without pages both arrows are hidden and "1/1" is shown.
        if (mFriendModel.pageCount < 1) {
            m_btn_left.SetActive(false);
            m_btn_right.SetActive(false);
            m_txt_page.text = "1/1";
        }
        else {
            m_txt_page.text = mFriendModel.curPage + "/" + mFriendModel.pageCount;
        }

    }

    //为了节省刷新次数，才有此写法
    void showPibiFriendList() {
        List<long> list = new List<long>();

        for (int i = 0; i < mFriendModel.showPibiFriendList.Count; i++) {
            FriendVO vo = mFriendModel.showPibiFriendList[i];

            if (vo.mm_info == null && vo.mmId >= 0)
                list.Add(vo.mmId);


            FriendItem item = null;
            if (i < pibilists.Count) {
                //重用
                item = pibilists[i];
            }
            else {
                item = Common.res.AddChildLocal(m_grid_pibi_list.gameObject, "UI/Friend/FriendItem").GetComponent<FriendItem>();
                pibilists.Add(item);
            }
            item.vo = vo;
            UIEventListener.Get(item.m_baseinfo_item.gameObject).onClick = onViewRoleInfoClick;
        }
        BaseCache.Instance().DoHttpGetPlayerInfoAsk(list);

        m_grid_pibi_list.repositionNow = true;

        //删除多余的
        int num = pibilists.Count - mFriendModel.showPibiFriendList.Count;
        for (int i = num; i > 0; i--) {
            FriendItem toRemove = pibilists[pibilists.Count - 1];
            MyTools.Destroy(toRemove.gameObject);
            pibilists.RemoveAt(pibilists.Count - 1);
        }
    }


    void onViewRoleInfoClick(GameObject go) {
        // The clicked object is the BaseInfoItem; its parent holds the FriendItem.
        FriendItem item1 = go.transform.parent.GetComponent<FriendItem>();

        FriendVO fvo = item1.vo;

        if (fvo != null) {
            Hashtable ht = new Hashtable();
            ht["mmId"] = fvo.mmId;
            Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", ht, true);
        }


    }

    /// <summary>
    /// Creates the tabs in this fixed order. The tab matching selectTabDef is selected and supplies
    /// cur_title; the others are drawn unselected. tablist is rebuilt to match.
    /// </summary>
    void initTab() {
        clearGridList();
        EFriendType[] types = new EFriendType[] {
	        EFriendType.hufen,//默认，暂时屏蔽“好友”功能
	        EFriendType.follow,
            EFriendType.fans,
	        EFriendType.pingbi,
        };
        tablist.Clear();
        for (int i = 0; i < types.Length; i++) {
            FriendTabItem item = Common.res.AddChildLocal(m_tab_grid.gameObject, "UI/Friend/FriendTabItem").GetComponent<FriendTabItem>();
            item.friend_type = types[i];
            if (item.friend_type == selectTabDef) {
                item.setSelectTab(null);
                cur_title = item.cur_title;
            }
            else {
                item.setcolor(false);
            }

            UIEventListener.Get(item.gameObject).onClick = onTabClick;

            tablist.Add(item);
        }

        m_tab_grid.repositionNow = true;
    }

    void onTabClick(GameObject go) {
        FriendTabItem item1 = go.GetComponent<FriendTabItem>();

        // Clicking the current tab does nothing. Any other tab clears the rows, requests page 1
        // and recolors the tabs.
        if (item1.friend_type != selectTabDef) {
            clearGridList();
            selectTabDef = item1.friend_type;
            cur_title = item1.cur_title;
            getFriend(1);
            checkTabLabelColor();
        }
    }

    void checkTabLabelColor() {
        //更改Tab颜色
        for (int i = 0; i < tablist.Count; i++) {
            FriendTabItem item = tablist[i];
            if (item.friend_type != selectTabDef) {
                item.setcolor(false);
            }
            else {
                item.setcolor(true);
            }
        }
    }

    //从服务器取当前页签的朋友列表
    void getFriend(int page = 1) {
        m_go_pibi.SetActive(false);
        m_go_other.SetActive(false);

        settitle();
        if (selectTabDef == EFriendType.pingbi) {
            m_go_pibi.SetActive(true);
            mFriendModel.DoGetNewPingbiListAsk();
        }
        else {
            m_go_other.SetActive(true);
            mFriendModel.DoGetFriendListByTypeAsk(selectTabDef, page);
        }
    }

    void settitle() {
        // The title goes out as a notification for other UI to show.
        Common.facade.SendNotification("vv_uichange_succ", cur_title);
    }


    /// <summary>
    /// Resets to the mutual tab with an empty title, so the next OnShow starts clean on that tab.
    /// </summary>
    public override void OnHide() {
        MyTools.DestroyChildren(m_tab_grid.gameObject);
        clearGridList();

        tablist.Clear();

        m_btn_left.SetActive(true);
        m_btn_right.SetActive(true);
        m_txt_page.text = string.Empty;
        cur_title = string.Empty;
        selectTabDef = EFriendType.hufen;
        settitle();
    }

    /// <summary>
    /// The lists are emptied with the grids so the next rebuild creates new rows instead of reusing
    /// destroyed ones.
    /// </summary>
    void clearGridList() {
        MyTools.DestroyChildren(m_grid_list.gameObject);

        m_scroll_pibi_list.ResetPos();

        MyTools.DestroyChildren(m_grid_pibi_list.gameObject);

        friendlists.Clear();
        pibilists.Clear();
    }
}
