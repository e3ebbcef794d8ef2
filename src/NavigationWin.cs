/*
 * Top navigation bar showing the player's level, coin and rmb totals, a profile item and a title,
 * and hosting a chat window that slides in. Awake fetches InfoModel and ChatModel from the facade,
 * and NotifyHandler routes seven notification types to handlers. Those handlers refresh labels,
 * switch between the info panel and the title layer, or open the chat window. OnShow resets the
 * cached title and refreshes from the model, and OnHide tears the chat window down. The chat
 * instance is kept in a field, so a second open request becomes a notification rather than a new
 * window.
 */
using UnityEngine;
using System.Collections;
using Game.FrameWork.Interfaces;
using Game.FrameWork.BaseFrame;
using System.Collections.Generic;

public class NavigationWin : GWindow, INoticeResponder
{
    public UILabel m_txt_lv;
    public UILabel m_txt_coin;
    public UILabel m_txt_rmb;
    public GameObject m_btn_add_rmb;
    public GameObject m_chat_panel;
    
    private InfoModel mInfoModel;
    private ChatModel mChatModel;
    public UILabel m_txt_title;
    public BaseInfoItem m_base_info_item;
    public GameObject m_panel_info;
    public GameObject m_title_layer;
    public GameObject m_right_bg;
    private GameObject chatwin = null;
    /// <summary>
    /// Cache of the last drawn title. The value "none" forces the next title through, and OnShow
    /// resets it to that value.
    /// </summary>
    private string lasttitle = "none";
    /// <summary>
    /// Types returned by NotificationList for subscription. Each one has a matching case in
    /// NotifyHandler.
    /// </summary>
    private IList<string> _noticeList = new string[] 
    { 
        "mv_role_info_succ", 
        "vv_open_chat_win", 
        "m_http_state_player_info_update_push",
        "m_httpclient_get_palyer_info_succ",
        "vv_show_info_nav",
        "vv_uichange_succ",
        "mv_change_nick_succ",
    };
    
    /// <summary>
    /// Chat slide offsets: the window tweens from 890 units to the left back to the chat panel's
    /// origin.
    /// </summary>
    private Vector3 vecChatOut = new Vector3(-890, 0, 0);
    private Vector3 vecChatIn = new Vector3(0, 0, 0); // chatin 
    private static Dictionary<string, int> cp;
    
    /// <summary>
    /// onShowInfoNav only toggles GameObjects, so it can run before the models are fetched.
    /// </summary>
    void Awake()
    {
        onShowInfoNav(true);
        this.m_btn_add_rmb.SetActive(false);
       
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        mChatModel = Common.facade.RetrieveModel("ChatModel") as ChatModel;
        UIEventListener.Get(m_btn_add_rmb).onClick = onAddRmbClick;
        UIEventListener.Get(m_base_info_item.gameObject).onClick = onInfoClick;
    }

    void onInfoClick(GameObject go)
    {
        // A roleId of zero or less means no role info has arrived yet, so the social window stays
        // closed.
        if (mInfoModel.selfRoleVO.roleId > 0)
        {
            System.Collections.Hashtable data = new System.Collections.Hashtable();
            data["roleId"] = mInfoModel.selfRoleVO.roleId;
            data["mmId"] = mInfoModel.selfRoleVO.mmId;
            Common.ui.OpenPopUpWindow(UIWinName.SOCIAL_UI_WIN, data);
        }
    }

    void onAddRmbClick(GameObject go)
    {
    }

    void onRoleInfoSucc()
    {
        m_txt_lv.text = Lang.Get("txt_lv_tip", mInfoModel.selfRoleVO.lv);
        m_txt_coin.text = MyTools.NumFormat(mInfoModel.selfRoleVO.coin);
        m_txt_rmb.text = MyTools.NumFormat(mInfoModel.selfRoleVO.rmb);
        setMMInfo(true);
    }
    /// <summary>
    /// Copies mm_info only when the flag is true. The player-info success notification supplies
    /// that flag as its body.
    /// </summary>
    void setMMInfo(bool needSet)
    {
        if(needSet)
            m_base_info_item.vo = mInfoModel.selfRoleVO.mm_info;
    }

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_role_info_succ":
                this.onRoleInfoSucc();
                break;
            case "vv_open_chat_win":
                onOpenChatWin(note.Body);
                break;
            case "m_http_state_player_info_update_push":
                onPlayerInfoUpdate();
                break;
            case "m_httpclient_get_palyer_info_succ":
                // The body must be a boxed bool. Any other type throws InvalidCastException, and
                // the same applies to vv_show_info_nav.
                setMMInfo((bool)note.Body);
                break;
            case "vv_show_info_nav":
                this.onShowInfoNav((bool)note.Body);
                break;
            case "vv_uichange_succ":
                onUIchangeSucc(note.Body as string);
                break;
            case "mv_change_nick_succ":
                onChangeNickSucc(note.Body as string);
                break;
        }
    }

    void onChangeNickSucc(string nick)
    {
        this.m_base_info_item.setNick(nick);
    }
    void onPlayerInfoUpdate()
    {
        // Requests player info only when the HTTP state flag equals 1 and the role has a positive
        // mmId. The request carries a one-element list holding that mmId.
        if (HttpState.mm_http_player_info_update == 1 && mInfoModel.selfRoleVO.mmId > 0)
        {
            List<long> curmmids = new List<long>();
            curmmids.Add(mInfoModel.selfRoleVO.mmId);
            BaseCache.Instance().DoHttpGetPlayerInfoAsk(curmmids);
        }
    }
    void onShowInfoNav(bool isshowinfo)
    {
        this.m_panel_info.SetActive(isshowinfo);
        this.m_title_layer.SetActive(!isshowinfo);
        this.m_right_bg.SetActive(!isshowinfo);
    }
    /// <summary>
    /// Skips relabeling when the title repeats. For example, two "Store" notifications in a row set
    /// the label only once.
    /// </summary>
    void onUIchangeSucc(string titlename)
    {
        if (titlename != lasttitle)
        {
            this.m_txt_title.text = MyTools.stringBold(titlename);
            lasttitle = titlename;
        }
            
    }

    void onOpenChatWin(object eChatTab)
    {
        if (eChatTab != null)
        {
            openChatWin(eChatTab);
        }
        else
        {
            this.openChatWin(null);
        }
    }

    /// <summary>
    /// Clearing both the label and the cache makes the next title notification always redraw. Stats
    /// are then filled only if a role id is loaded, and player info is requested afterwards.
    /// </summary>
    public override void OnShow(object data = null)
    {
        m_txt_title.text = string.Empty;
        lasttitle = "none";
        if (mInfoModel.selfRoleVO.roleId > 0)
        {
            this.onRoleInfoSucc();
        }
        this.onPlayerInfoUpdate();
    }
    public override void OnHide()
    {
        hideChatWin();
    }
    /*************hechatwin begin********************/

    private void openChatWin(object type)
    {
        // The first call creates the chat window under m_chat_panel, slides it in over 0.1 seconds
        // and passes the tab to its OnShow. Later calls, while the window exists, send
        // vv_open_chat_win_change with the tab instead.
        if (chatwin == null)
        {
            chatwin = Common.res.popWinAddChildLocal(m_chat_panel, UIWinName.CHAT_UI_WIN);
            TweenPosition tp = TweenPosition.Begin(chatwin, 0.1f, vecChatIn);
            tp.from = vecChatOut;
            chatwin.GetComponent<GWindow>().OnShow(type);
        }
        else
        {
            Common.facade.SendNotification("vv_open_chat_win_change", type);
        }
    }

    /// <summary>
    /// Calls the chat window's OnHide before dropping the reference, then destroys every child of
    /// the panel. The next open therefore builds a fresh instance.
    /// </summary>
    private void hideChatWin()
    {
        if (chatwin != null)
        {
            chatwin.GetComponent<GWindow>().OnHide();
            chatwin = null;
        }
        MyTools.DestroyChildren(m_chat_panel);
    }
    /*************hechatwin end********************/
}
