/*
 * Popup listing activity tabs, each paired with a content window under m_win_panel. OnShow stores
 * an optional "winname" from a Hashtable and asks ActivityModel for info. The
 * "mv_activity_info_back" reply runs initTab, which rebuilds the tabs from the model's activities,
 * highest sortId first. OnHide tears down tabs, content windows and scroll position, then sends a
 * top-bar notice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
public class ActivityListWin : GWindow,INoticeResponder {

	public GameObject m_btn_close;
	public GameObject m_btm_close_all;
	public GameObject m_win_panel;

	public UIScrollView m_tab_scroll;
	public UIGrid m_tab_grid;

	private ActivityModel mActivityModel;
	private InfoModel mInfoModel;

	private IList<string> _noticeList = new string[]{
		"mv_activity_info_back"
	};

	/// <summary>
	/// Path of the content window whose tab starts selected; empty lets initTab pick the first
	/// shown activity.
	/// </summary>
	private string showwin = string.Empty;
	private List<GWindow> listContentWin = new List<GWindow>();

	/// <summary>
	/// Keyed by content window path; activities without a mapped path share the empty key, so each
	/// one replaces the previous one here.
	/// </summary>
	private Dictionary<string, ActivityTabItem> tabItemDic = new Dictionary<string, ActivityTabItem> (); 


	private List<ActivityVO> actList = new List<ActivityVO>();

	void Awake(){
		mActivityModel = Common.facade.RetrieveModel("ActivityModel") as ActivityModel;
		mInfoModel = Common.facade.RetrieveModel ("InfoModel") as InfoModel;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btm_close_all).onClick = onCloseClick;
	}
    
    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }
    #region INoticeResponder implementation
    public IList<string> NotificationList ()
    {
        return _noticeList;
    }
    public void NotifyHandler (INotification note)
    {
        switch (note.Type)
        {
            case "mv_activity_info_back":
                onActivityInfoBack();
                break;
        }
    }

    private void onActivityInfoBack()
    {
        initTab();
    }
    #endregion

    private void onChnageActicityWin(string winnane)
    {
        if (tabItemDic.ContainsKey(winnane))
        {
            ActivityTabItem item = tabItemDic[winnane];
            item.setSelectTab(item.vo);
        }
    }

    public override void OnShow (object data=null)
	{
       	if(data!=null){
			Hashtable hashtable = data as Hashtable;
			if(hashtable.ContainsKey("winname")){
				showwin = hashtable["winname"].ToString();
			}else{
				showwin =string.Empty;
			}
		}else{
			showwin =string.Empty;
		}
		
		// The tab choice is stored before the request because the tabs are only built when the
		// reply notice calls initTab.
		mActivityModel.DoActivityInfoAsk ();
	}

	public override void OnHide ()
	{
		actList.Clear ();
		clearSubWin ();
		MyTools.DestroyChildren (m_tab_grid.gameObject);
		m_tab_scroll.ResetPos ();

        Common.facade.SendNotification("uiwin_mm_top_show_tip");
	}

	/// <summary>
	/// Calls OnHide on each content window before the panel's children are destroyed, so they run
	/// their own teardown while still alive.
	/// </summary>
	private void clearSubWin(){
		for (int i=0; i<listContentWin.Count; i++) {
			listContentWin[i].OnHide();
		}
		listContentWin.Clear ();
		tabItemDic.Clear ();
		MyTools.DestroyChildren (m_win_panel);
	}

	private void initTab(){
        // Old tabs are cleared first, so a repeated info reply rebuilds the tabs rather than
        // stacking them.
        MyTools.DestroyChildren (m_tab_grid.gameObject);
		m_tab_scroll.ResetPos ();
		actList.Clear ();

		foreach (var item in mActivityModel.activityDic.Values) {
			actList.Add(item);
		}
		actList.Sort (sortIdDesc);

		for (int i=0; i<actList.Count; i++) {
			ActivityVO vo = actList[i];
			// Only states 1, 2 and 3 get a tab; any other state is skipped.
			if(vo.state == 1 || vo.state==2 || vo.state == 3){
				GameObject resource =  Common.res.AddChildLocal (m_tab_grid.gameObject, "UI/Activity/ActivityTabItem");
				ActivityTabItem item = resource.GetComponent<ActivityTabItem>();
				item.vo = vo;

				GameObject gw = null;
				string winname = string.Empty;
				bool showGth = false;

                // Only id 0 maps to a content window path; any other id keeps an empty path.
                switch (vo.id)
				{	
				case 0:	//签到
					winname = "UI/Activity/DailySginWin";
					break;
					
				default:
					break;
				}

				item.isShowGTH = showGth;
				tabItemDic[winname] = item;

				// With no requested window, the first shown activity, which has the highest
				// sortId, becomes the selected one.
				if(showwin==string.Empty){
					showwin =winname;
				}

				gw = Common.res.popWinAddChildLocal(m_win_panel,winname);
				// Without a returned window the tab still shows, but nothing is added to
				// listContentWin.
				if(gw!=null){
                    listContentWin.Add(gw.GetComponent<GWindow>());
					item.setActivateWin(gw);
				}

				if(showwin==winname){
					item.setSelectTab(item.vo);
				}

				UIEventListener.Get (item.gameObject).onClick = onItemClick;
			}
		}

		m_tab_grid.repositionNow = true;
	}

	private void onItemClick(GameObject	go){
		ActivityTabItem item = go.GetComponent<ActivityTabItem> ();
		item.isShowGTH = false;
	}

	/// <summary>
	/// Comparison for List.Sort giving descending sortId: for sortIds 5 and 2 it returns -1, so 5
	/// comes first; equal ids return 0.
	/// </summary>
	public static int sortIdDesc(ActivityVO a, ActivityVO b)
	{

		if (a.localvo.sortId < b.localvo.sortId)
			return 1;
		
		if (a.localvo.sortId > b.localvo.sortId)
			return -1;
		
		return 0;
	}
}
