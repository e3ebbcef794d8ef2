/*
 * Builds the store hub's tabs and content windows on every show and tears them down on hide or
 * before a rebuild. OnShow pairs the tab type at index i with the window name at index i, so the
 * two arrays must keep the same order and length. Each window is created inactive and handed to
 * its tab. The title of the selected tab, and later of any clicked tab, goes out as a
 * "vv_uichange_succ" notification.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Store hub: one tab per store window (skins, items, magic chests, free diamonds) and the shards
/// popup. The show data, an EStoreType, picks the tab; without it the skins tab opens.
/// </summary>
public class StoreUIWin : GWindow
{
    public GameObject m_btn_back;
    public GameObject m_btn_pieces;
    public UIGrid m_tab_grid;
    public GameObject m_win_panel;

    /// <summary>
    /// Holds the windows of the current build so clearSubWin can call their OnHide before they are
    /// destroyed.
    /// </summary>
    private List<GWindow> listContentWin = new List<GWindow>();

    private EStoreType[] tabs = new EStoreType[] {
        EStoreType.role,
        EStoreType.dj,
        EStoreType.magicbox,
        EStoreType.freezuan
    };

    private string[] wins = new string[] {
        UIWinName.STORE_ROLE_WIN,
        UIWinName.STORE_DJ_WIN,
        UIWinName.STORE_CHEST_WIN,
        UIWinName.FREE_ZUAN_POP_WIN
    };

    private void Awake()
    {
        UIEventListener.Get(m_btn_back).onClick = onBackClick;
        UIEventListener.Get(m_btn_pieces).onClick = onPiecesClick;
    }

    private void onBackClick(GameObject go)
    {
        Common.ui.SwitchWin(UIWinName.MAIN_UI_WIN, null, true, false);
    }

    private void onPiecesClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow(UIWinName.PIECES_PKG_POP);
    }

    public override void OnShow(object data = null)
    {
        // A non-null data must be a boxed EStoreType; a type that is not in tabs leaves no tab
        // selected and sends no title.
        EStoreType selectType = data == null ? EStoreType.role : (EStoreType)data;
        // Clearing first keeps a second OnShow from adding a second set of tabs and windows.
        clearSubWin();
        for (int i = 0; i < tabs.Length; i++)
        {
            StoreTabItem tab = Common.res.AddChildLocal(m_tab_grid.gameObject, "UI/Store/StoreTabItem").GetComponent<StoreTabItem>();
            tab.store_type = tabs[i];
            // Each window starts hidden; its tab shows it (and calls its OnShow) when selected.
            GameObject panel = Common.res.popWinAddChildLocal(m_win_panel, wins[i]);
            panel.SetActive(false);
            listContentWin.Add(panel.GetComponent<GWindow>());
            tab.setActivateWin(panel);
            UIEventListener.Get(tab.gameObject).onClick = onTabClick;
            if (tab.store_type == selectType)
            {
                tab.setSelectTab(null);
                settitle(tab.cur_title);
            }
        }
        // The grid lays the new tabs out on its next Update, after all of them exist.
        m_tab_grid.repositionNow = true;
    }

    private void onTabClick(GameObject go)
    {
        settitle(go.GetComponent<StoreTabItem>().cur_title);
    }

    private void settitle(string title)
    {
        Common.facade.SendNotification("vv_uichange_succ", title);
    }

    public override void OnHide()
    {
        clearSubWin();
    }

    private void clearSubWin()
    {
        for (int i = 0; i < listContentWin.Count; i++)
        {
            listContentWin[i].OnHide();
        }
        listContentWin.Clear();
        MyTools.DestroyChildren(m_win_panel);
        MyTools.DestroyChildren(m_tab_grid.gameObject);
    }
}
