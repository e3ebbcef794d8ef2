/*
 * Hosts the login window. On each show it rebuilds a tab strip with a msg tab and a pwd tab, ties
 * each to its own content pop-up under m_win_panel, and selects the msg tab. It also opens
 * MMRegisterPop and sends an mmDev login without credentials. The window closes itself on
 * mv_login_gs_succ, on m_http_login_no_role_need_create, or after role creation. Its close button
 * works only once Common.isLoginSucc is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;

public class MMLoginWinMediator : GWindow, INoticeResponder
{
    public GameObject m_win_panel;
    public UIGrid m_tab_grid;

    public GameObject m_btn_close;
    public GameObject m_btn_create;
    public GameObject m_btn_nonreg;

    private InfoModel mInfoModel;

    private IList<string> _noticeList = new List<string>
    {
        "mv_login_gs_succ",
        "m_http_login_no_role_need_create",
        "m_httpclient_create_role_succ"
    };

    private List<GWindow> listContentWin = new List<GWindow>();
    /// <summary>
    /// Tab that initTab selects when it builds the tabs.
    /// </summary>
    private ELoginTab selectTabDef = ELoginTab.msg;

    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_create).onClick = onCreateClick;
        UIEventListener.Get(m_btn_nonreg).onClick = onNonRegClick;
    }

    private void onNonRegClick(GameObject go)
    {
        // The mmDev login passes no code, phone or password.
        mInfoModel.DoHttpLoginMMCenterAsk(loginType.mmDev, string.Empty, string.Empty, string.Empty, true);
    }

    private void onCreateClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/MM/MMRegisterPop");
    }

    private void onCloseClick(GameObject go)
    {
        // Before a login succeeds, the close button does nothing, so the window cannot be
        // dismissed.
        if (Common.isLoginSucc)
        {
            Common.ui.ClosePopUpWinByName(winName);
        }
    }


    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(Game.FrameWork.Interfaces.INotification note)
    {
        string type = note.Type;
        switch (type)
        {
            case "mv_login_gs_succ":
                onLoginSucc();
                break;
            case "m_http_login_no_role_need_create":
                Common.ui.ClosePopUpWinByName(winName);
                break;
            case "m_httpclient_create_role_succ":
                Common.ui.ClosePopUpWinByName(winName);
                break;
        }
    }

    private void onLoginSucc()
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    public override void OnShow(object data = null)
    {
        initTab();
    }

    private void initTab()
    {
        // Old tabs and content are torn down first, so repeated shows do not stack duplicate
        // children.
        clearSubWin();
        MyTools.DestroyChildren(m_tab_grid.gameObject);
        MyTools.DestroyChildren(m_win_panel);

        ELoginTab[] tabs = new ELoginTab[2] { ELoginTab.msg, ELoginTab.pwd };

        this.listContentWin.Clear();
        for (int i = 0; i < tabs.Length; i++)
        {
            GameObject itemTab = Common.res.AddChildLocal(m_tab_grid.gameObject, "UI/MM/MMLoginTabItem");
            MMLoginTabItem itemTabScript = itemTab.GetComponent<MMLoginTabItem>();
            itemTabScript.login_tab_type = tabs[i];

            GameObject content = null;
            switch (tabs[i])
            {
                case ELoginTab.msg:
                    content = Common.res.popWinAddChildLocal(m_win_panel, "UI/MM/MMLoginMsgPop");
                    break;
                case ELoginTab.pwd:
                    content = Common.res.popWinAddChildLocal(m_win_panel, "UI/MM/MMLoginPwdPop");
                    break;
            }
            // Only content that was actually created is tracked and handed to its tab.
            if (content != null)
            {
                this.listContentWin.Add(content.GetComponent<GWindow>());
                itemTabScript.setActivateWin(content);
            }

            if (itemTabScript.login_tab_type == selectTabDef)
            {
                itemTabScript.setSelectTab(null);
            }
        }
        // Tells the grid to lay out the newly added tab items.
        this.m_tab_grid.repositionNow = true;
    }

    public override void OnHide()
    {
        clearSubWin();
        MyTools.DestroyChildren(m_tab_grid.gameObject);
    }

    private void clearSubWin()
    {
        for (int i = 0; i < listContentWin.Count; i++)
        {
            // Each content window's OnHide runs before its object is destroyed, so the login forms
            // remove their notice responders.
            listContentWin[i].OnHide();
        }
        listContentWin.Clear();

        MyTools.DestroyChildren(m_win_panel);
    }
}
