/*
 * Drives the ranking window. OnShow picks the main tab, either from data or from the current
 * selection. It then builds the main tab row and the sub tab row, and building the sub tabs clears
 * all rows and asks RankModel for the selected list. Results come back as notifications through
 * NotifyHandler, and each list handler fills a pooled row list from RankModel: it reuses rows by
 * index, creates missing ones and destroys the surplus from the end. Player details requested for
 * the row ids arrive later and are laid onto the rows already shown. selectTabDef and
 * selectSubTabDef are shared by all these steps, and OnHide resets them to win and all.
 */
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using UnityEngine;

public class RankUIWinMediator : GWindow, INoticeResponder
{
    public GameObject m_btn_back;
    public UIGrid m_tab_grid;
    public UIGrid m_tab_sub_grid;
    public GameObject m_txt_tip;
    public UIGrid m_rank_grid;
    public UIScrollView m_scroll_view;
    public UIGrid m_rank_grid_lv;
    public UIScrollView m_scroll_view_lv;

    public GameObject other_go;
    public GameObject lv_go;

    /// <summary>
    /// Notification names this window answers to. NotificationList hands them out and NotifyHandler
    /// switches on the same strings, so a name added here needs a matching case there.
    /// </summary>
    private IList<string> _noticeList = new string[] { "mv_get_rank_succ",
        "mv_get_season_rank_succ", "m_httpclient_get_palyer_info_succ",
        "mv_http_get_mei_li_or_flower_rank_succ"
    };

    InfoModel mInfoModel;
    RankModel mRankModel;

    //排行榜类型、
    private subTabType selectSubTabDef = subTabType.all;
    /// <summary>
    /// Row pools, one per row kind. Index i holds the row showing entry i of the matching model
    /// list; the update methods keep them in step and clear() empties them.
    /// </summary>
    private List<RankHttpItem> httpRankList = new List<RankHttpItem>();
    private List<SeasonRankItem> seasonlists = new List<SeasonRankItem>();
    private List<RankItem> ranklist = new List<RankItem>();
    /// <summary>
    /// Rows for the level tab, which live under m_rank_grid_lv and m_scroll_view_lv instead of the
    /// general grid.
    /// </summary>
    private List<RankItem> rank_Lv_list = new List<RankItem>();

    private rankType selectTabDef = rankType.win;

    /// <summary>
    /// Sub tab items of the current main tab. initSubTab fills it and checkTabLabelColor reads it
    /// to colour the selected one.
    /// </summary>
    private List<SubTabItem> tablist = new List<SubTabItem>();

    /// <summary>
    /// Title of the selected main tab, taken from its RankTabItem and broadcast by settitle.
    /// </summary>
    private string cur_title = string.Empty;

    void Awake()
    {
        // Models are looked up once here; RankModel holds the lists that the notification handlers
        // read.
        mRankModel = Common.facade.RetrieveModel("RankModel") as RankModel;
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;

        UIEventListener.Get(m_btn_back).onClick = onBackClick;
    }

    private void onBackClick(GameObject go)
    {
        Common.ui.SwitchWin("UI/Main/MainUIWin", null, true, false);
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    /// <summary>
    /// Unknown notification types are ignored. Bodies are cast with as, so a body that is not a
    /// List&lt;long&gt; reaches the handler as null.
    /// </summary>
    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_get_rank_succ":
                onGetRankSucc(note.Body as List<long>);
                break;
            case "mv_get_season_rank_succ":
                onSeasonRankList(note.Body as List<long>);
                break;
            case "m_httpclient_get_palyer_info_succ":
                onGetMMInfoSucc();
                break;
            case "mv_http_get_mei_li_or_flower_rank_succ":
                onHttpGetRankList();
                break;
        }
    }

    /// <summary>
    /// Runs when requested player details arrive. Only the rows of the visible kind are refreshed:
    /// level rows when the level tab is selected, general rows otherwise. Season and HTTP rows are
    /// not touched here.
    /// </summary>
    void onGetMMInfoSucc()
    {
        if (selectTabDef == rankType.lv)
        {
            for (int i = 0; i < rank_Lv_list.Count; i++)
            {
                RankItem item = rank_Lv_list[i];
                long mmId = item.vo.mmId;
                setMMInfo(item, mmId);
            }
        }
        else
        {
            for (int i = 0; i < ranklist.Count; i++)
            {
                RankItem item = ranklist[i];
                long mmId = item.vo.mmId;
                setMMInfo(item, mmId);
            }
        }
    }

    /// <summary>
    /// Fills rows from RankModel.httpRankList into m_rank_grid with the same reuse, create and trim
    /// steps as updateRankList. Each entry's ranktype is stamped with the selected main tab before
    /// it is assigned.
    /// </summary>
    void onHttpGetRankList()
    {
        m_scroll_view.ResetPos();
        for (int i = 0; i < mRankModel.httpRankList.Count; i++)
        {
            RankHttpItem item = null;
            if (i < httpRankList.Count)
            {
                item = httpRankList[i];
            }
            else
            {
                item = Common.res.AddChildLocal(m_rank_grid.gameObject, "UI/Rank/RankHttpItem")
                    .GetComponent<RankHttpItem>();
                // New rows are parked far off-screen; the grid places them once repositionNow is
                // handled.
                item.transform.localPosition = new Vector3(-5000, -5000, 0);
                httpRankList.Add(item);
            }

            HttpRankVO vo = mRankModel.httpRankList[i];
            vo.ranktype = (int)selectTabDef;
            item.vo = vo;

            UIEventListener.Get(item.gameObject).onClick = onViewMeiliRoleInfoClick;
        }

        m_rank_grid.repositionNow = true;
        // Surplus rows are trimmed from the end. With 10 pooled rows and 7 entries, size is 3 and
        // the last three rows are destroyed; a size of zero or less removes nothing.
        int size = httpRankList.Count - mRankModel.httpRankList.Count;
        for (int i = size; i > 0; i--)
        {
            RankHttpItem item = httpRankList[httpRankList.Count - 1];
            MyTools.Destroy(item.gameObject);
            httpRankList.RemoveAt(httpRankList.Count - 1);
        }
    }

    /// <summary>
    /// Opens the social window for the role id stored in the row's base info; a row without a vo
    /// does nothing.
    /// </summary>
    void onViewMeiliRoleInfoClick(GameObject go)
    {
        RankHttpItem item = go.GetComponent<RankHttpItem>();

        HttpRankVO vo = item.vo;
        if (vo != null)
        {
            Hashtable table = new Hashtable();
            table["mmId"] = vo.m_base_info.mm_role_Id;
            Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", table, true);
        }
    }

    /// <summary>
    /// Asks for player details of the given ids first, then fills season rows from
    /// RankModel.seasonRankList with the same reuse, create and trim steps as updateRankList.
    /// </summary>
    void onSeasonRankList(List<long> mmIds)
    {
        BaseCache.Instance().DoHttpGetPlayerInfoAsk(mmIds);

        m_scroll_view.ResetPos();
        for (int i = 0; i < mRankModel.seasonRankList.Count; i++)
        {
            SeasonRankItem item = null;
            if (i < seasonlists.Count)
            {
                item = seasonlists[i];
            }
            else
            {
                item = Common.res.AddChildLocal(m_rank_grid.gameObject, "UI/Rank/SeasonRankItem")
                    .GetComponent<SeasonRankItem>();
                item.transform.localPosition = new Vector3(-5000, -5000, 0);
                seasonlists.Add(item);
            }

            SeasonRankVO vo = mRankModel.seasonRankList[i];
            item.vo = vo;

            UIEventListener.Get(item.gameObject).onClick = onSeasonRankViewRoleInfoClick;
        }

        m_rank_grid.repositionNow = true;
        int size = seasonlists.Count - mRankModel.seasonRankList.Count;
        for (int i = size; i > 0; i--)
        {
            SeasonRankItem item = seasonlists[seasonlists.Count - 1];
            MyTools.Destroy(item.gameObject);
            seasonlists.RemoveAt(seasonlists.Count - 1);
        }
    }

    void onSeasonRankViewRoleInfoClick(GameObject go)
    {
        SeasonRankItem item = go.GetComponent<SeasonRankItem>();

        SeasonRankVO vo = item.vo;
        if (vo != null)
        {
            Hashtable table = new Hashtable();
            table["mmId"] = vo.mmId;
            Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", table, true);
        }
    }

    /// <summary>
    /// Requests player details for the returned ids, then rebuilds whichever pool belongs to the
    /// selected tab; the level tab has its own scroll view and grid.
    /// </summary>
    void onGetRankSucc(List<long> mmIds)
    {
        BaseCache.Instance().DoHttpGetPlayerInfoAsk(mmIds);
        if (selectTabDef == rankType.lv)
        {
            updateRankList(m_scroll_view_lv, m_rank_grid_lv, rank_Lv_list);
        }
        else
        {
            updateRankList(m_scroll_view, m_rank_grid, ranklist);
        }
    }

    /// <summary>
    /// Shared by the general and level lists. It resets the scroll, then for entry i of
    /// RankModel.rankList reuses list[i] or creates a RankItem under grid. It sets the entry's
    /// ranktype and vo, applies cached player info and wires the click, then trims extra rows. With
    /// 5 pooled rows and 8 entries, rows 5 to 7 are created and nothing is removed.
    /// </summary>
    private void updateRankList(UIScrollView scroll, UIGrid grid, List<RankItem> list)
    {

        scroll.ResetPos();
        for (int i = 0; i < mRankModel.rankList.Count; i++)
        {
            RankItem item = null;
            if (i < list.Count)
            {
                item = list[i];
            }
            else
            {
                item = Common.res.AddChildLocal(grid.gameObject, "UI/Rank/RankItem")
                    .GetComponent<RankItem>();
                item.transform.localPosition = new Vector3(-5000, -5000, 0);
                list.Add(item);
            }

            RankVO vo = mRankModel.rankList[i];
            vo.ranktype = (int)selectTabDef;
            item.vo = vo;
            // Player info may not be cached yet; setMMInfo then leaves mm_vo unchanged, and
            // onGetMMInfoSucc fills it in when the details arrive.
            setMMInfo(item, vo.mmId);

            UIEventListener.Get(item.gameObject).onClick = onViewRoleInfoClick;
        }

        grid.repositionNow = true;
        int size = list.Count - mRankModel.rankList.Count;
        for (int i = size; i > 0; i--)
        {
            RankItem item = list[list.Count - 1];
            MyTools.Destroy(item.gameObject);
            list.RemoveAt(list.Count - 1);
        }

    }

    /// <summary>
    /// Looks the player up in BaseCache; a miss keeps whatever mm_vo the row already had.
    /// </summary>
    void setMMInfo(RankItem item, long mmId)
    {
        MMInfoVO vo = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(mmId);
        if (vo != null)
        {
            item.mm_vo = vo;
        }

    }

    void onAddRoomClick(GameObject go)
    {
        RankVO vo = go.transform.parent.GetComponent<RankItem>().vo;
        if (vo != null)
        {
            Hashtable table = new Hashtable();
            table["mmId"] = vo.mmId;
            Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", table, true);
        }
    }

    void onViewRoleInfoClick(GameObject go)
    {
        RankVO vo = go.GetComponent<RankItem>().vo;
        if (vo != null)
        {
            Hashtable table = new Hashtable();
            table["mmId"] = vo.mmId;
            Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", table, true);
        }
    }

    /// <summary>
    /// Rebuilds the main tab row in a fixed order, marking the tab equal to selectTabDef as
    /// selected and taking its title. It sends no request; OnShow calls initSubTab right after.
    /// </summary>
    void initTab()
    {
        MyTools.DestroyChildren(m_tab_grid.gameObject);
        rankType[] typelist = new rankType[]{
            rankType.win,
            rankType.mei_li,
            rankType.lv,
            rankType.flower,
            rankType.kill,
            rankType.fans,
            rankType.duanwei,
        };

        tablist.Clear();
        for (int i = 0; i < typelist.Length; i++)
        {
            RankTabItem item = Common.res.AddChildLocal(m_tab_grid.gameObject, "UI/Rank/RankTabItem")
                .GetComponent<RankTabItem>();
            item.rank_type = typelist[i];
            if (item.rank_type == selectTabDef)
            {
                item.setSelectTab(null);
                cur_title = item.cur_title;
            }
            else
            {
                item.setcolor(false);
            }

            UIEventListener.Get(item.gameObject).onClick = onTabClick;
        }

        m_tab_grid.repositionNow = true;
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing. A new tab resets the sub tab to all
    /// before initSubTab rebuilds the sub tabs and requests data.
    /// </summary>
    void onTabClick(GameObject go)
    {
        RankTabItem item = go.GetComponent<RankTabItem>();
        if (item.rank_type != selectTabDef)
        {
            selectTabDef = item.rank_type;
            selectSubTabDef = subTabType.all;
            cur_title = item.cur_title;
            initSubTab();
        }
    }

    /// <summary>
    /// Highlights only the sub tab matching selectSubTabDef; getRank calls it so the colours follow
    /// every request.
    /// </summary>
    void checkTabLabelColor()
    {
        for (int i = 0; i < tablist.Count; i++)
        {
            SubTabItem item = tablist[i];
            if (item.sub_type != selectSubTabDef)
            {
                item.setcolor(false);
            }
            else
            {
                item.setcolor(true);
            }
        }
    }

    /// <summary>
    /// data, when given, must be a boxed rankType, since it is unboxed directly. Without it, the
    /// current selection is kept, which after OnHide is the win tab.
    /// </summary>
    public override void OnShow(object data = null)
    {
        if (data != null)
        {
            selectTabDef = (rankType)data;
        }
        initTab();
        initSubTab();
    }

    /// <summary>
    /// Clears every row pool and grid, then builds the sub tabs for the main tab. The level and
    /// duanwei tabs get only all and force selectSubTabDef to all; every other tab gets all, week
    /// and day. The level tab swaps lv_go in for other_go. It ends with getRank, so each main tab
    /// change sends one request.
    /// </summary>
    void initSubTab()
    {
        clear();
        settitle();
        MyTools.DestroyChildren(m_tab_sub_grid.gameObject);

        subTabType[] typelist = null;
        if (selectTabDef != rankType.lv)
        {
            if (selectTabDef == rankType.duanwei)
            {
                typelist = new subTabType[]{
                    subTabType.all,
                };
                selectSubTabDef = subTabType.all;
            }
            else
            {
                typelist = new subTabType[]{
                    subTabType.all,
                    subTabType.week,
                    subTabType.day,
                };
            }

            lv_go.SetActive(false);
            other_go.SetActive(true);
        }
        else
        {
            typelist = new subTabType[]{
                    subTabType.all,
                };
            selectSubTabDef = subTabType.all;

            lv_go.SetActive(true);
            other_go.SetActive(false);
        }

        tablist.Clear();
        for (int i = 0; i < typelist.Length; i++)
        {
            SubTabItem item = Common.res.AddChildLocal(m_tab_sub_grid.gameObject, "UI/Rank/SubTabItem")
                .GetComponent<SubTabItem>();
            if (selectTabDef == rankType.duanwei)
            {
                item.isduanwei = true;
            } else { item.isduanwei = false; }
            item.sub_type = typelist[i];
            if (item.sub_type == selectSubTabDef)
            {
                item.setSelectTab(null);
            }

            UIEventListener.Get(item.gameObject).onClick = onSubTabClick;
            tablist.Add(item);
        }

        m_tab_sub_grid.repositionNow = true;

        getRank();
    }

    void settitle()
    {
        Common.facade.SendNotification("vv_uichange_succ", cur_title);
    }

    /// <summary>
    /// Changing the sub tab only sends a new request; existing rows stay and are reused or trimmed
    /// when the result arrives.
    /// </summary>
    void onSubTabClick(GameObject go)
    {
        SubTabItem item = go.GetComponent<SubTabItem>();
        if (item.sub_type != selectSubTabDef)
        {
            selectSubTabDef = item.sub_type;
            getRank();
        }
    }

    /// <summary>
    /// Resets the selection to the win tab and the all sub tab and destroys all tab and row
    /// objects, so the next OnShow without data starts from the win tab.
    /// </summary>
    public override void OnHide()
    {
        cur_title = string.Empty;
        tablist.Clear();
        clear();
        MyTools.DestroyChildren(m_tab_grid.gameObject);
        MyTools.DestroyChildren(m_tab_sub_grid.gameObject);
        selectTabDef = rankType.win;
        selectSubTabDef = subTabType.all;
    }

    /// <summary>
    /// Empties both row grids and all four pools together. The pools hold references to the
    /// destroyed rows, which must not be handed out again.
    /// </summary>
    void clear()
    {
        m_scroll_view.ResetPos();
        MyTools.DestroyChildren(m_rank_grid.gameObject);
        m_scroll_view_lv.ResetPos();
        MyTools.DestroyChildren(m_rank_grid_lv.gameObject);

        ranklist.Clear();
        rank_Lv_list.Clear();
        seasonlists.Clear();
        httpRankList.Clear();

        settitle();
    }

    /// <summary>
    /// Chooses the request by main tab. Flower, fans and meili go to the HTTP asks with the tip
    /// shown; every other tab goes to DoGetRankAsk with the sub tab and hides the tip. Sub tab
    /// colours are updated first.
    /// </summary>
    void getRank()
    {
        checkTabLabelColor();

        if (selectTabDef == rankType.flower)
        {
            mRankModel.DoGetHttpFlowerRankAsk(selectSubTabDef);
            m_txt_tip.SetActive(true);
        }
        else if (selectTabDef == rankType.fans)
        {
            mRankModel.DoGetHttpFansRankAsk(selectSubTabDef);
            m_txt_tip.SetActive(true);
        }
        else if (selectTabDef == rankType.mei_li)
        {
            mRankModel.DoHttpGetMeiliRankListAsk(selectSubTabDef);
            m_txt_tip.SetActive(true);
        }
        else
        {
            mRankModel.DoGetRankAsk(selectTabDef, selectSubTabDef);
            m_txt_tip.SetActive(false);
        }
    }

}
