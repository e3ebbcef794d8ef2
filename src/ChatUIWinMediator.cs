/*
 * Runs the chat window. It builds tab buttons for the world, horn, sys and private channels, fills
 * a scroll view with one label prefab for each ChatVO, and sends typed or sticker text through
 * ChatModel requests. Results come back through NotifyHandler, which the facade calls for the
 * names in _noticeList once OnShow has registered the window. Success notices clear the inputs and
 * add new labels, and BaseCache replies fill in sender info. Labels are stacked by hand downward
 * from y 0, and mTotalHeight holds the running negative offset that ScrollToEnd reads. The private
 * tab also keeps role rows in chatPmRoleDic, and curTalkTOVO marks the selected partner that the
 * settings buttons act on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork;
using Game.FrameWork.Interfaces;
using DG.Tweening;
using Game.Http;

//聊天页面
public class ChatUIWinMediator : GWindow, INoticeResponder
{
    public GameObject m_btn_send;
    public GameObject m_btn_horn_send;
    /// <summary>
    /// There are two inputs, one for the pm tab and one for every other tab. SendMsg and
    /// callHornChatRmb read the input that matches the selected tab.
    /// </summary>
    public UIInput m_input_msg_normal;
    public UIInput m_input_msg_pm;
    public GameObject m_btn_back;
    public UIGrid m_grid_tab;

    public GameObject m_go_modal;
    public GameObject m_go_lb;
    public UILabel m_txt_lb;
    public UIScrollView m_scrollview;
    public GameObject m_chat_grid;
    public UIScrollView m_scrollview_pm;
    public GameObject m_chat_grid_pm;

    //红点标识
    public GameObject m_s_world;
    public GameObject m_s_sys;
    public GameObject m_s_horn;
    public GameObject m_s_pm;

    /// <summary>
    /// Models are fetched by name from the facade in Awake, and the handlers below use them without
    /// null checks.
    /// </summary>
    protected ChatModel mChatModel;
    protected InfoModel mInfoModel;
    protected FriendModel mFriendModel;

    /// <summary>
    /// Label components now in the visible grid, oldest first. checkNeedRemoveItem trims from index
    /// 0, and clearPM and InitChatPanel empty this list together with the grid children.
    /// </summary>
    private List<ChatItem> mChatList = new List<ChatItem>();
    /// <summary>
    /// Diamond price put into the horn confirmation text when the player owns no horn items (lbnum
    /// is 0 or less).
    /// </summary>
    protected int cost_horn_zuanshi = 10;

    //新消息查看
    public GameObject m_go_new;

    //私聊面板
    public GameObject m_pm_panel;
    /// <summary>
    /// Scroll view and grid that hold the private-chat role rows, which updatePmRolePos places by
    /// hand.
    /// </summary>
    public UIScrollView m_uiscroll_role;
    public GameObject m_grid_role;
    public GameObject m_btn_speak_pm;

    //聊天图片
    public GameObject m_btn_chatimg;
    public GameObject m_btn_chatimgpm;
    public UIGrid m_grid_chatimg_normal;
    public UIGrid m_grid_chatimg_pm;
    public GameObject m_go_chatimg_normal;
    public GameObject m_go_chatimg_pm;
    public GameObject m_btnclose_chatimg_normal;
    public GameObject m_btnclose_chatimg_pm;

    //无此人存在
    public GameObject m_go_pm_norole;
    /// <summary>
    /// Title that shows the selected partner's nickname. clearPM empties it.
    /// </summary>
    public UILabel m_txt_pm_speakname;
    public GameObject m_btn_pm_setting;

    //聊天设置
    public GameObject m_go_pm_setting;
    public GameObject m_btn_pmsetting_back;
    public UILabel m_txt_pm_setting_nick;
    public BaseInfoItem m_pm_base_info;

    public GameObject m_btn_follow;    //关注
    public GameObject m_btn_not_follow;//取消关注

    public GameObject m_btn_zd;        //置顶
    public GameObject m_btn_not_zd ; //取消置顶


    public GameObject m_btn_add_heimingdan;     //拉黑
    public GameObject m_btn_move_heimingdan;    //取消拉黑


    public GameObject m_btn_qxlt;       //清空聊天
    public GameObject m_btn_sclt;       //删除聊天

    /// <summary>
    /// Role rows keyed by partner mmId. updatePmRoleList rebuilds them to mirror
    /// mChatModel.pmRoleChatDic, and InitChatPanel and OnHide clear the map.
    /// </summary>
    public Dictionary<long, ChatPmRoleItem> chatPmRoleDic = new Dictionary<long, ChatPmRoleItem>();
    
    /// <summary>
    /// Shared scratch list of mmIds whose player info is not cached yet. Each refresh clears it,
    /// lets addLabel append to it, and then passes it to BaseCache.DoHttpGetPlayerInfoAsk.
    /// </summary>
    private List<long> checkbaseids = new List<long>();

    //聊天表情消息
    private string PhizMsg = string.Empty;
    /// <summary>
    /// Set when a sticker is sent, so that clearInputInfo keeps any text the player had typed.
    /// </summary>
    bool isImageClick = false;

    Vector3 vecChatOut = new Vector3(-890, 0, 0);
    Vector3 vecChatIn = new Vector3(0, 0, 0);
    
    //发世界广播次数
    int sendWorldTimes = 0;
    //上次发送世界广播tick
    float lastWorldSend = 0;
    //关注成功
    bool isFollowSuss = false;

    /// <summary>
    /// Notice names this window answers. NotificationList returns this list and NotifyHandler
    /// switches over the same strings, so each added name needs a matching case there.
    /// </summary>
    IList<string> _noticeList = new List<string>(new string[]{
        "mv_get_chat_list_succ",
        "mv_chat_back_succ",
        "mv_buy_radio_succ",
        "mv_send_private_chat_succ",
        "vv_open_chat_win_change",
        "vv_hide_chat_win",
        "mv_push_broad_cast_info_succ",
        "m_httpclient_get_palyer_info_succ",
        "m_httpclient_get_palyer_info_by_mmid_succ",
        "m_http_follow_state_change_succ",
        "mv_black_list_option_succ",
        "mv_del_talk_role_succ",
        "mv_clear_talk_role_succ"
    });

    /// <summary>
    /// Tab rows keyed by the int value of their EChatTab. initTab fills this map, and it is used to
    /// mark and colour the selected tab.
    /// </summary>
    Dictionary<int, ChatTabItem> tabDic = new Dictionary<int, ChatTabItem>();
    /// <summary>
    /// Working copies rebuilt from the ChatModel lists on each refresh. listchatworld is also
    /// reused as a temporary while the world, sys and horn updates are merged.
    /// </summary>
    List<ChatVO> listchatworld = new List<ChatVO>();
    List<ChatVO> listchatteam = new List<ChatVO>();
    List<ChatVO> listchatsys = new List<ChatVO>();
    List<ChatVO> listchathorn = new List<ChatVO>();
    List<ChatVO> listchatpm = new List<ChatVO>();
    /// <summary>
    /// Y position for the next label. It starts at 0 and only decreases, so -mTotalHeight is the
    /// content height that ScrollToEnd uses.
    /// </summary>
    float mTotalHeight = 0;

    //聊天私聊角色设置
    ChatPmRoleVO curTalkTOVO = null;

   /// <summary>
   /// Time of the last label that showed a timestamp, passed to MyTools.showTimeFormat. It is reset
   /// to -1 whenever the grid is emptied.
   /// </summary>
   long lastaddlabelCheckTick = -1;

    /// <summary>
    /// Resolves the models and wires every button once for each instance. initChatImg builds the
    /// sticker grids here, so they exist before OnShow runs.
    /// </summary>
    void Awake()
    {
        mChatModel = Common.facade.RetrieveModel("ChatModel") as ChatModel;
        mInfoModel = Common.facade.RetrieveModel("InfoModel") as InfoModel;
        mFriendModel = Common.facade.RetrieveModel("FriendModel") as FriendModel;

        UIEventListener.Get(m_btn_back).onClick = onBackClick;
        UIEventListener.Get(m_btn_send).onClick = onSendClick;
        // The horn and normal send buttons share onSendClick, and SendMsg tells them apart by the
        // selected tab.
        UIEventListener.Get(m_btn_horn_send).onClick = onSendClick;
        // Both chat scroll views share one drag handler, and ScrollToEnd picks the view to act on
        // from the selected tab.
        m_scrollview.onDragFinished = onScrollDragFinished;
        m_scrollview_pm.onDragFinished = onScrollDragFinished;


        UIEventListener.Get(m_btnclose_chatimg_normal).onClick = onCloseChatimgClick;
        UIEventListener.Get(m_btnclose_chatimg_pm).onClick = onCloseChatimgClick;
        UIEventListener.Get(m_btn_chatimg).onClick = onOpenChatimgClick;
        UIEventListener.Get(m_btn_chatimgpm).onClick = onOpenChatimgClick;

        UIEventListener.Get(m_btn_speak_pm).onClick = onSpeakPmClick;
        UIEventListener.Get(m_btn_pm_setting).onClick = onSetPmClick;
        UIEventListener.Get(m_btn_pmsetting_back).onClick = onSetPmBackClick;
        UIEventListener.Get(m_btn_follow).onClick = onFollowClick;
        UIEventListener.Get(m_btn_not_follow).onClick = onNotFollowClick;
        UIEventListener.Get(m_btn_zd).onClick = onZdClick;
        UIEventListener.Get(m_btn_not_zd).onClick = onNotZdClick;
        UIEventListener.Get(m_btn_add_heimingdan).onClick = onHmdClick;
        UIEventListener.Get(m_btn_move_heimingdan).onClick = onNotHmdClick;
        UIEventListener.Get(m_btn_qxlt).onClick = onQkltClick;
        UIEventListener.Get(m_btn_sclt).onClick = onScltClick;
        UIEventListener.Get(m_go_new).onClick = onScrollEndClick;
        initChatImg();
    }


    /// <summary>
    /// Tapping the new-messages marker forces a scroll to the bottom, whatever the current
    /// position.
    /// </summary>
    void onScrollEndClick(GameObject go)
    {
        ScrollToEnd(true);
    }



    /// <summary>
    /// Asks the model to clear the selected partner's messages. The view updates later, when
    /// mv_clear_talk_role_succ arrives.
    /// </summary>
    void onQkltClick(GameObject go)
    {
        //清空聊天
        if (curTalkTOVO != null)
        {
            mChatModel.clearRolePm(curTalkTOVO.mmId);
        }
    }

    /// <summary>
    /// Asks the model to delete the selected partner. The view updates later, when
    /// mv_del_talk_role_succ arrives.
    /// </summary>
    void onScltClick(GameObject go)
    {
        //删除聊天
        if (curTalkTOVO != null)
        {
            mChatModel.deleteRole(curTalkTOVO.mmId);
        }
    }

    /// <summary>
    /// The blacklist calls take the id from mInfoModel.roleInfoVOSelect, not from curTalkTOVO,
    /// which only gates the call. The outcome arrives as mv_black_list_option_succ.
    /// </summary>
    void onHmdClick(GameObject go)
    {
        if (curTalkTOVO != null)
        {
            mInfoModel.DoAddBlackListAsk(mInfoModel.roleInfoVOSelect.roleId);
        }
    }

    void onNotHmdClick(GameObject go)
    {
        if (curTalkTOVO != null)
        {
            mInfoModel.DoRemoveBlackListAsk(mInfoModel.roleInfoVOSelect.roleId);
        }
    }

    /// <summary>
    /// Unpinning sets pm_zd to 0, the lowest rank in sortByTimeDesc. The role list is then rebuilt
    /// with isinit true, which clears and reloads the chat area for the current selection.
    /// </summary>
    void onNotZdClick(GameObject go)
    {
        //取消置顶
        if (curTalkTOVO != null) { 
            curTalkTOVO.pm_zd = 0;
            if (chatPmRoleDic.ContainsKey(curTalkTOVO.mmId))
            {
                chatPmRoleDic[curTalkTOVO.mmId].vo = curTalkTOVO;
            }
            checkbaseids.Clear();
            updatePmInfo(true, checkbaseids);
            setzd(false);

        }
    }


    /// <summary>
    /// Pin order comes from a counter kept in PlayerPrefs, and each pin takes the next value. The
    /// latest pinned role gets the largest pm_zd and so sorts first. For example, a stored 3 gives
    /// this role 4, and 4 is saved back.
    /// </summary>
    void onZdClick(GameObject go)
    {
        //置顶
        if (curTalkTOVO != null) {
            int zd_index = 0;
            if (PlayerPrefs.HasKey("pm_zd_index"))
            {
                zd_index = PlayerPrefs.GetInt("pm_zd_index");
            }
            zd_index++;
            curTalkTOVO.pm_zd = zd_index;

            if (chatPmRoleDic.ContainsKey(curTalkTOVO.mmId))
            {
                chatPmRoleDic[curTalkTOVO.mmId].vo = curTalkTOVO;
            }
            PlayerPrefs.SetInt("pm_zd_index", zd_index);

            checkbaseids.Clear();
            updatePmInfo(true, checkbaseids);
            setzd(true);

        }

    }

    void onNotFollowClick(GameObject go)
    {
        //取消关注
        if (curTalkTOVO != null) { 
            mFriendModel.DoGuanzhuAsk(curTalkTOVO.mmId, (int)EGUANZHU_ACTION.CANCEL);
        }
    }

    void onFollowClick(GameObject go)
    {
        //关注
        if (curTalkTOVO != null) { 
            mFriendModel.DoGuanzhuAsk(curTalkTOVO.mmId, (int)EGUANZHU_ACTION.FOLLOW);
        }
    }

    void onSetPmBackClick(GameObject go)
    {

        m_go_pm_setting.SetActive(false);
    }

    void onSpeakPmClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/Chat/ChatChoosePop",null,true);

    }

    void onSetPmClick(GameObject go)
    {
        setPmSettingInfo(true);
    }

    /// <summary>
    /// needcheckopen decides whether the panel is shown or hidden, based on whether a partner is
    /// selected. In both cases the selected partner's role info is requested, and
    /// onGetOtherRoleSuccess fills the panel when it returns.
    /// </summary>
    void setPmSettingInfo(bool needcheckopen)
    {
        if (needcheckopen)
        {
            if (curTalkTOVO != null)
            {
                m_go_pm_setting.SetActive(true);//聊天框是否隐藏
            }
            else
            {
                m_go_pm_setting.SetActive(false);
            }
        }
        if (curTalkTOVO != null)
        {
            mInfoModel.DoGetRoleInfoByIdAsk(curTalkTOVO.mmId);
        }
    }

    /// <summary>
    /// Each of these pairs shows exactly one of its two buttons: the one that would undo the
    /// current state.
    /// </summary>
    void setzd(bool iszd)
    {
        m_btn_zd.SetActive(!iszd);
        m_btn_not_zd.SetActive(iszd);
    }

    void setfollow(bool isfollow)
    {
        m_btn_follow.SetActive(!isfollow);
        m_btn_not_follow.SetActive(isfollow);
    }

    void setpingbi(bool ispingbi)
    {
        m_btn_add_heimingdan.SetActive(!ispingbi);
        m_btn_move_heimingdan.SetActive(ispingbi);
    }

    /// <summary>
    /// Only one sticker grid is shown: the private grid on the pm tab and the normal grid on every
    /// other tab.
    /// </summary>
    void onOpenChatimgClick(GameObject go)
    {
        if (mChatModel.selectTabDef == EChatTab.pm)
        {
            m_go_chatimg_pm.SetActive(true);
            m_go_chatimg_normal.SetActive(false);

        }
        else {
            m_go_chatimg_pm.SetActive(false);
            m_go_chatimg_normal.SetActive(true);

        }
    }

    void onCloseChatimgClick(GameObject go)
    {
        m_go_chatimg_pm.SetActive(false);
        m_go_chatimg_normal.SetActive(false);

    }
    /// <summary>
    /// Builds 15 sticker items in each of the two grids, with idx numbered 1 to 15. All the items
    /// share OnPhizClick.
    /// </summary>
    void initChatImg()
    {
        MyTools.DestroyChildren(m_grid_chatimg_pm.gameObject);
        for (int i = 0; i < 15; i++)
        {
            ChatImgItem item = Common.res.AddChildLocal(m_grid_chatimg_pm.gameObject, "UI/Chat/ChatImgItem").GetComponent<ChatImgItem>();
            item.idx = i + 1;

            UIEventListener.Get(item.gameObject).onClick = OnPhizClick;
        }
        m_grid_chatimg_pm.repositionNow = true;

        MyTools.DestroyChildren(m_grid_chatimg_normal.gameObject);
        for (int i = 0; i < 15; i++)
        {
            ChatImgItem item = Common.res.AddChildLocal(m_grid_chatimg_normal.gameObject, "UI/Chat/ChatImgItem").GetComponent<ChatImgItem>();
            item.idx = i + 1;

            UIEventListener.Get(item.gameObject).onClick = OnPhizClick;
        }
        m_grid_chatimg_normal.repositionNow = true;

    }

    /// <summary>
    /// Stickers are throttled through mChatModel.imgSendTime, where 0 means none has been sent yet.
    /// A second sticker within 3 seconds of the last is refused. For example, a last send at 100.0
    /// s and a click at 102.5 s gives 2.5 &lt;= 3, so the tip is shown.
    /// </summary>
    void OnPhizClick(GameObject go)
    {
        if (Time.realtimeSinceStartup - mChatModel.imgSendTime <= 3.0f && mChatModel.imgSendTime != 0.0f)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("chat_expression_err"));
            return;
        }
        mChatModel.imgSendTime = Time.realtimeSinceStartup;
        ChatImgItem imgitem = go.GetComponent<ChatImgItem>();
        string namestr = imgitem.spr_bg.spriteName;
        // A sticker is sent as plain text, two slashes followed by the sprite name, and it passes
        // through the same SendMsg checks as typed text.
        string msg = "//" + namestr;
        isImageClick = true;
        SendMsg(msg);
        // Kept so that callHornChatRmb can resend the sticker if the horn purchase is confirmed
        // later while the input is empty.
        PhizMsg = msg;
        m_go_chatimg_normal.SetActive(false);
        m_go_chatimg_pm.SetActive(false);

    }
    /// <summary>
    /// After a drag, if the new-messages marker is showing, ScrollToEnd(false) checks the position
    /// again and jumps only when the view is near the bottom.
    /// </summary>
    void onScrollDragFinished()
    {
        bool isnewactive = m_go_new.activeSelf;
        if (isnewactive)
        {
            ScrollToEnd(false);
        }
    }

    /// <summary>
    /// Checks and sends one message for the selected tab. An empty argument means the tab's input
    /// box is read. The checks run in order: the sys tab is refused, empty text is refused,
    /// surrogate halves are stripped and MyTools.initMsg is applied, empty text is refused again,
    /// and then text over 40 characters is refused.
    /// </summary>
    void SendMsg(string msg = "")
    {
        if (msg == string.Empty)
        {
            if (mChatModel.selectTabDef == EChatTab.pm)
            {
                msg = m_input_msg_pm.value;
            }
            else
            {
                msg = m_input_msg_normal.value;
            }

        }
        if (mChatModel.selectTabDef == EChatTab.sys)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("chat_sys_not_support_tip"));
            return;
        }
        if (msg == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("chat_none_msg_tip"));
            return;
        }

        // \p{Cs} matches UTF-16 surrogate code units, so characters outside the Basic Multilingual
        // Plane, such as most emoji, are removed before the length check.
        msg = System.Text.RegularExpressions.Regex.Replace(msg, @"\p{Cs}", string.Empty);//去掉emoji表情
        msg = MyTools.initMsg(msg);
        if (msg == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("chat_none_msg_length_tip"));
            return;
        }
        if (msg.Length > 40)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("chat_msg_length_tip"));
            return;
        }

        // World throttle: after every tenth counted send, another world send within 10 seconds of
        // the last is refused. For example, with sendWorldTimes at 10 and a send 4 s ago, sending
        // is blocked. Once the count reaches 11, the modulo test fails and sending resumes.
        if (((sendWorldTimes % 10 == 0 && sendWorldTimes != 0) && Time.realtimeSinceStartup - lastWorldSend < 10.0f && lastWorldSend != 0) && mChatModel.selectTabDef == EChatTab.world)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_msg_send_less_time_tip"));
            return;
        }

        // A horn message either uses an owned horn item or, when lbnum is 0 or less, asks the
        // player to confirm paying diamonds, with callHornChatRmb as the callback.
        if (mChatModel.selectTabDef == EChatTab.horn)
        {
            if (mInfoModel.selfRoleVO.lbnum <= 0)
            {
                //判断钻石
                Alert.ShowAlert(callHornChatRmb, Lang.Get("m_chat_horn_cost", cost_horn_zuanshi), false, false, true);
            }
            else
            {
                mChatModel.DoBuyRadioAsk(msg);
            }
        }
        else if (mChatModel.selectTabDef == EChatTab.pm)
        {
            // A pmMMId below 0 means no partner is selected.
            if (mChatModel.pmMMId < 0)
            {
                Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_send_to_no_playerId"));
                return;
            }
            mChatModel.DoSendPrivateChatAsk(mChatModel.pmMMId, msg);
        }
        else
        {
            // Tabs other than horn and pm (sys was refused above) go through DoChatAsk with the
            // tab enum as the channel. The throttle counters are updated only here.
            mChatModel.DoChatAsk(msg, (int)mChatModel.selectTabDef);

            lastWorldSend = Time.realtimeSinceStartup;
            sendWorldTimes++;

        }

    }
    void onSendClick(GameObject go)
    {
        SendMsg(string.Empty);
    }
    /// <summary>
    /// Alert callback, where 1 means confirmed. It reads the normal input again, falls back to the
    /// saved sticker text, and applies only MyTools.initMsg before the purchase request.
    /// </summary>
    void callHornChatRmb(int isOk)
    {
        if (isOk == 1)
        {
            string strmsg = m_input_msg_normal.value;
            if (strmsg == string.Empty && PhizMsg != string.Empty) {
                strmsg = PhizMsg;
            }
            strmsg = MyTools.initMsg(strmsg);
            mChatModel.DoBuyRadioAsk(strmsg);

        }
    }
    /// <summary>
    /// Closing calls OnHide on the object's GWindow component, which unregisters the window and
    /// resets it. The window object is then destroyed, and vv_chat_panel_hide is sent with true.
    /// </summary>
    void onBackClick(GameObject go)
    {
        gameObject.GetComponent<GWindow>().OnHide();
        MyTools.Destroy(gameObject);
        Common.facade.SendNotification("vv_chat_panel_hide", true);

    }
    /// <summary>
    /// Hands the facade the shared notice list.
    /// </summary>
    public IList<string> NotificationList()
    {
        return _noticeList;
    }


    /// <summary>
    /// Facade callback for the names in _noticeList. Bodies are cast per notice, so a follow change
    /// must carry a long and a blacklist change an int.
    /// </summary>
    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_get_chat_list_succ":
                onChatListSucc();
                break;
            case "mv_chat_back_succ":
                onchatBack();
                break;
            case "mv_push_broad_cast_info_succ":
                onSendRadioInfoSucc();
                break;
            case "mv_buy_radio_succ":
                onBuyRadioSucc();
                break;
            case "mv_send_private_chat_succ":
                onPmChatSucc();
                break;
            case "vv_open_chat_win_change":
                onOpenChatChange(note.Body);
                break;
            case "vv_hide_chat_win":
                onHideChatWin();
                break;
            case "m_httpclient_get_palyer_info_succ":
                onChateListBaseRoleInfoBack();
                break;
            case "m_httpclient_get_palyer_info_by_mmid_succ":
                onGetOtherRoleSuccess();
                break;
            case "m_http_follow_state_change_succ":
                onFollowChange((long)note.Body);
                break;
            case "mv_black_list_option_succ":
                onPingbiChange((int)note.Body);
                break;
            case "mv_del_talk_role_succ":
                onDelTalkRoleSucc();
                break;
            case "mv_clear_talk_role_succ":
                onClearTalkRoleSucc();
                break;

        }

    }
    /// <summary>
    /// Runs after a partner's messages are cleared. If the model still lists the partner, the local
    /// VO is replaced and the chat area reloaded; otherwise it is handled like a deletion.
    /// curTalkTOVO must still be set here.
    /// </summary>
    void onClearTalkRoleSucc()
    {
        m_go_pm_setting.SetActive(false);
        if (mChatModel.pmRoleChatDic.ContainsKey(curTalkTOVO.mmId))
        {
            curTalkTOVO = mChatModel.pmRoleChatDic[curTalkTOVO.mmId];
            checkbaseids.Clear();
            updateRoleChatList(curTalkTOVO.mmId, checkbaseids, false, true);
        }
        else
        {
            onDelTalkRoleSucc();
        }
    }

    /// <summary>
    /// With no partner selected, the role list is rebuilt and the chat area cleared. Player info is
    /// then requested for the ids gathered during the rebuild.
    /// </summary>
    void onDelTalkRoleSucc()
    {
        m_go_pm_setting.SetActive(false);
        curTalkTOVO = null;
        checkbaseids.Clear();
        updatePmInfo(true, checkbaseids);
        BaseCache.Instance().DoHttpGetPlayerInfoAsk(checkbaseids);

    }


    /// <summary>
    /// ispingbi is 1 when the role is now blocked. The same value is used as the suffix that picks
    /// the tip text key.
    /// </summary>
    void onPingbiChange(int ispingbi)
    {

        mInfoModel.roleInfoVOSelect.isPingbi = ispingbi;
        string strmsg = Lang.Get("m_pingbi_opt_" + ispingbi);
        Common.ui.ShowTips("UI/Common/ShowInfoTip", strmsg);
        setpingbi(ispingbi == 1);
    }

    /// <summary>
    /// Role info can arrive for any role, so the settings panel is filled only when the loaded role
    /// matches the selected partner.
    /// </summary>
    void onGetOtherRoleSuccess()
    {
        if (curTalkTOVO != null)
        {
            if (curTalkTOVO.mmId == mInfoModel.roleInfoVOSelect.mmId)
            {
                setSettingInfo();
            }
        }
    }

    /// <summary>
    /// Copies the loaded role's pin, follow and block states onto the selected partner and its
    /// three button pairs. If a follow change caused this load, updatefollow rebuilds the role
    /// list. The flag is then reset, so later loads don't repeat the rebuild.
    /// </summary>
    void setSettingInfo()
    {
        bool iszd = curTalkTOVO.pm_zd == 0 ? false : true;
        setzd(iszd);
        curTalkTOVO.lastIsFollow = mInfoModel.roleInfoVOSelect.is_follow;
        setfollow(curTalkTOVO.lastIsFollow);

        bool ispingbi = mInfoModel.roleInfoVOSelect.isPingbi == 1 ? true : false;
        setpingbi(ispingbi);
        m_pm_base_info.vo = curTalkTOVO.mm_info;
        m_txt_pm_setting_nick.text = curTalkTOVO.mm_info.mm_nick;
        if (isFollowSuss)
        {
            updatefollow(curTalkTOVO.mmId);
        }
        isFollowSuss = false;

        if (chatPmRoleDic.ContainsKey(curTalkTOVO.mmId))
        {
            chatPmRoleDic[curTalkTOVO.mmId].vo = curTalkTOVO;
        }
    }

    /// <summary>
    /// Acts only for the selected partner, and only if it has a row. It flips the cached follow
    /// flag, marks the change and requests role info again without toggling the panel.
    /// </summary>
    void onFollowChange(long roleid)
    {
        if (curTalkTOVO != null)
        {
            if (curTalkTOVO.mmId == roleid)
            {
                if (chatPmRoleDic.ContainsKey(curTalkTOVO.mmId))
                {
                    curTalkTOVO.lastIsFollow = !curTalkTOVO.lastIsFollow;
                    isFollowSuss = true;
                    setPmSettingInfo(false);
                }
            }
        }
    }

    /// <summary>
    /// Reselects the partner from its row's VO, shows its follow state and rebuilds the role list
    /// with isinit true. mmId must be a key in chatPmRoleDic, or the indexer throws.
    /// </summary>
    void updatefollow(long mmId)
    {
        curTalkTOVO = chatPmRoleDic[mmId].vo;
        chatPmRoleDic[mmId].vo = curTalkTOVO;
        setfollow(curTalkTOVO.lastIsFollow);
        checkbaseids.Clear();
        updatePmInfo(true, checkbaseids);
    }

    /// <summary>
    /// Runs when BaseCache has fetched player info. It sets mm_info on every visible label and, on
    /// the pm tab, on every role row, then assigns vo back to each.
    /// </summary>
    void onChateListBaseRoleInfoBack()
    {
        for (int i = 0; i < mChatList.Count; i++)
        {
            ChatVO vo = mChatList[i].vo;
            vo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);
            mChatList[i].vo = vo;
        }
        if (mChatModel.selectTabDef == EChatTab.pm)
        {
            foreach (ChatPmRoleItem item in chatPmRoleDic.Values)
            {
                ChatPmRoleVO vo = item.vo;
                vo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(vo.mmId);
                item.vo = vo;
            }
        }
    }

    void onHideChatWin()
    {
        onBackClick(null);
    }


    /// <summary>
    /// All three send-success notices end in clearInputInfo.
    /// </summary>
    void onPmChatSucc()
    {
        clearInputInfo();
    }

    void onBuyRadioSucc()
    {
        clearInputInfo();
    }

    /// <summary>
    /// A pushed broadcast is handled the same way as a chat list update.
    /// </summary>
    void onSendRadioInfoSucc()
    {
        onChatListSucc();
    }
    void onTalkUpdate()
    {

    }
    void onchatBack()
    {
        clearInputInfo();
    }

    /// <summary>
    /// The inputs are kept when the send was a sticker, so typed text survives. The sticker state
    /// is then reset and the view forced to the bottom.
    /// </summary>
    void clearInputInfo()
    {
        if (!isImageClick)
        {
            m_input_msg_pm.value = string.Empty;
            m_input_msg_normal.value = string.Empty;
        }
        PhizMsg = string.Empty;
        isImageClick = false;
        ScrollToEnd(true);
    }

    /// <summary>
    /// Appends only the new messages for the selected tab, using the model's unread counts. Each
    /// source list is copied and sorted newest first, and its first N entries are the new ones. The
    /// red dots are set before the counts are consumed and zeroed, and missing player info is
    /// requested at the end.
    /// </summary>
    void onChatListSucc()
    {
        //所有红点更新
        setTip();

        checkbaseids.Clear();
        switch (mChatModel.selectTabDef)
        {
            case EChatTab.world:
                List<ChatVO> _getwjlist = new List<ChatVO>();
                //世界界面初始化

                if (mChatModel.worldNum > 0)
                {
                    listchatworld = new List<ChatVO>(mChatModel.worldChatList.ToArray());
                    listchatworld.Sort(sortTimeDESC);


                    // World entries are capped at magNumMax. For example, worldNum 30 with
                    // magNumMax 20 takes indices 19 down to 0, the 20 newest.
                    int worldnummax = mChatModel.worldNum > mChatModel.magNumMax ? mChatModel.magNumMax : mChatModel.worldNum;

                    for (int i = worldnummax - 1; i >= 0; i--)
                    {
                        _getwjlist.Add(listchatworld[i]);
                    }
                    mChatModel.worldNum = 0;
                }
                if (mChatModel.sysNum > 0)
                {
                    listchatworld = new List<ChatVO>(mChatModel.sysChatList.ToArray());
                    listchatworld.Sort(sortTimeDESC);

                    // The sys count is not capped here.
                    for (int i = mChatModel.sysNum - 1; i >= 0; i--)
                    {
                        _getwjlist.Add(listchatworld[i]);
                    }
                    mChatModel.sysNum = 0;

                }
                if (mChatModel.hornNum > 0)
                {
                    listchatworld = new List<ChatVO>(mChatModel.hornChatList.ToArray());
                    listchatworld.Sort(sortTimeDESC);

                    int worldhornnummax = mChatModel.hornNum > mChatModel.magHornNumMax ? mChatModel.magHornNumMax : mChatModel.hornNum;

                    for (int i = worldhornnummax - 1; i >= 0; i--)
                    {
                        _getwjlist.Add(listchatworld[i]);
                    }
                    mChatModel.hornNum = 0;

                }

                //排序
                _getwjlist.Sort(sortTimeDESC);
                // The merged set, sorted newest first, is walked backwards, so labels are added
                // oldest to newest. The oldest label is trimmed before each add.
                for (int i = _getwjlist.Count - 1; i >= 0; i--)
                {
                    checkNeedRemoveItem();

                    addLabel(_getwjlist[i], checkbaseids);
                }

                ScrollToEnd();
                break;
            case EChatTab.sys:
                List<ChatVO> _getsylist = new List<ChatVO>();
                if (mChatModel.sysNum > 0)
                {
                    listchatsys = new List<ChatVO>(mChatModel.sysChatList.ToArray());
                    listchatsys.Sort(sortTimeDESC);

                    for (int i = mChatModel.sysNum - 1; i >= 0; i--)
                    {
                        _getsylist.Add(listchatsys[i]);
                    }

                }
                // sysNum is zeroed even when nothing was pending.
                mChatModel.sysNum = 0;
                _getsylist.Sort(sortTimeDESC);
                //沉底
                for (int i = _getsylist.Count - 1; i >= 0; i--)
                {
                    checkNeedRemoveItem();

                    addLabel(_getsylist[i], checkbaseids);
                }

                ScrollToEnd();
                break;
            case EChatTab.horn:
                if (mChatModel.hornNum > 0)
                {
                    listchathorn = new List<ChatVO>(mChatModel.hornChatList.ToArray());
                    listchathorn.Sort(sortTimeDESC);

                    int worldhornnummax = mChatModel.hornNum > mChatModel.magHornNumMax ? mChatModel.magHornNumMax : mChatModel.hornNum;

                    for (int i = worldhornnummax - 1; i >= 0; i--)
                    {
                        checkNeedRemoveItem();

                        addLabel(listchathorn[i], checkbaseids);
                    }
                    ScrollToEnd();
                    mChatModel.hornNum = 0;

                }
                break;
            case EChatTab.pm:
                // On the pm tab, new messages come from the model's needAddNewsQueue through
                // updatePmInfo(false).
                if (mChatModel.pmNum > 0)
                {
                    updatePmInfo(false, checkbaseids);
                }


                break;
        }

        BaseCache.Instance().DoHttpGetPlayerInfoAsk(checkbaseids);
    }

    /// <summary>
    /// A red dot shows for each tab whose unread count is above zero. clearCurTabTip then hides the
    /// selected tab's dot.
    /// </summary>
    void setTip()
    {

        bool worldshow = mChatModel.worldNum > 0 ? true : false;
        bool sysshow = mChatModel.sysNum > 0 ? true : false;
        bool hornshow = mChatModel.hornNum > 0 ? true : false;
        bool pmshow = mChatModel.pmNum > 0 ? true : false;


        m_s_world.SetActive(worldshow);
        m_s_sys.SetActive(sysshow);
        m_s_horn.SetActive(hornshow);
        m_s_pm.SetActive(pmshow);


        clearCurTabTip();
    }

    void clearCurTabTip()
    {
        switch (mChatModel.selectTabDef)
        {
            case EChatTab.world:
                m_s_world.SetActive(false);
                break;
            case EChatTab.sys:
                m_s_sys.SetActive(false);
                break;
            case EChatTab.horn:
                m_s_horn.SetActive(false);
                break;
            case EChatTab.pm:
                m_s_pm.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Keeps the grid bounded. Once it holds magNumMax labels, or three times that on the world
    /// tab, the oldest is destroyed. Only one label is removed per call, so callers call it once
    /// before each add.
    /// </summary>
    void checkNeedRemoveItem()
    {
        int magnummax = mChatModel.magNumMax;
        if (mChatModel.selectTabDef == EChatTab.world)
        {
            magnummax = magnummax * 3;
        }
        if (mChatList.Count >= magnummax)
        {
            ChatItem item = mChatList[0];
            if (item != null)
            {
                MyTools.Destroy(item.gameObject);
                mChatList.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Reopens the window on a tab. It closes pop-ups, switches to the tab when a body is given,
    /// and rebuilds the panel without recreating the tab buttons.
    /// </summary>
    void onOpenChatChange(object data)
    {
        Common.ui.CloseAllPopUpWin();
        if (data != null)
        {
            mChatModel.selectTabDef =(EChatTab)data;
        }
        InitChatPanel();
    }

    /// <summary>
    /// data, if given, is the EChatTab to open, and world is the default. The window registers as a
    /// responder, then builds the tabs and the first panel and hides both sticker grids.
    /// </summary>
    public override void OnShow(object data = null)
    {
        mChatModel.clearPmRoleChatInfo();
        Common.ui.CloseAllPopUpWin();
        //如果通过数据指定
        if (data != null)
        {
            mChatModel.selectTabDef =(EChatTab)data;
        }
        else
        {
            mChatModel.selectTabDef = EChatTab.world;
        }
        Common.facade.RegisterResponder(this);
        initTab();

        m_go_chatimg_normal.SetActive(false);
        m_go_chatimg_pm.SetActive(false);

        // Sends false on the same notice that onBackClick sends true on.
        Common.facade.SendNotification("vv_chat_panel_hide", false);
    }
    /// <summary>
    /// Undoes OnShow. It drops all lists and label objects, resets the scroll positions and the
    /// time marker, unregisters from the facade and clears the model's private-chat data.
    /// </summary>
    public override void OnHide()
    {
        PhizMsg = string.Empty;
        mChatList.Clear();
        listchathorn.Clear();
        listchatpm.Clear();
        listchatsys.Clear();
        listchatteam.Clear();
        listchatworld.Clear();
        checkbaseids.Clear();
        clearState();
        Common.facade.RemoveResponder(this);
        m_scrollview.ResetPos();
        m_scrollview_pm.ResetPos();
        m_uiscroll_role.ResetPos();
        lastaddlabelCheckTick = -1;
        MyTools.DestroyChildren(m_chat_grid.gameObject);
        MyTools.DestroyChildren(m_chat_grid_pm.gameObject);
        MyTools.DestroyChildren(m_grid_tab.gameObject);
        mTotalHeight = 0;
        clearPmInfo();
        tabDic.Clear();
        chatPmRoleDic.Clear();
        mChatModel.clearPmRoleChatInfo();
        mChatModel.clearPmRoleWithoutChatVO();
    }
    //更新聊天连接状态
    void clearState()
    {

        // On the world or pm tab, the matching ClientSocketState flag is set to 1 when the window
        // hides. Other tabs leave the flags as they are.
        switch (mChatModel.selectTabDef)
        {
            case EChatTab.world:
                ClientSocketState.worldTalkNewState = 1;
                break;
            case EChatTab.pm:
                ClientSocketState.pmTalkNewState = 1;
                break;
        }
    }

    /// <summary>
    /// Rebuilds the four tab buttons in the fixed order world, horn, sys, pm. It marks the selected
    /// one and then builds that tab's panel.
    /// </summary>
    void initTab()
    {
        tabDic.Clear();
        MyTools.DestroyChildren(m_grid_tab.gameObject);
        EChatTab[] ar = new EChatTab[] { EChatTab.world, EChatTab.horn, EChatTab.sys, EChatTab.pm };
        for (int i = 0; i < ar.Length; i++)
        {
            ChatTabItem item = Common.res.AddChildLocal(m_grid_tab.gameObject, "UI/Chat/ChatTabItem").GetComponent<ChatTabItem>();
            item.info_type = ar[i];
            if (item.info_type == mChatModel.selectTabDef)
            {
                item.setSelectTab();
            }
            var tabid = (int)ar[i];
            tabDic.Add(tabid, item);

            UIEventListener.Get(item.gameObject).onClick = onTabClick;
        }
        m_grid_tab.repositionNow = true;
        InitChatPanel();
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing. Otherwise the tab colours are
    /// refreshed and the panel is rebuilt.
    /// </summary>
    void onTabClick(GameObject go)
    {
        ChatTabItem item = go.GetComponent<ChatTabItem>();
        if (item.info_type != mChatModel.selectTabDef)
        {
            mChatModel.selectTabDef = item.info_type;
            checkItemColor();
            InitChatPanel();
        }
    }

    void checkItemColor()
    {
        foreach (ChatTabItem item in tabDic.Values)
        {
            bool isselect = mChatModel.selectTabDef == item.info_type;
            item.setcolor(isselect);
        }
    }

    /// <summary>
    /// Full rebuild for the selected tab. The inputs are emptied, all three grids destroyed and the
    /// scroll views reset, and the default controls are shown. Each tab then adjusts the controls
    /// and loads its whole history, after which missing player info is requested.
    /// </summary>
    void InitChatPanel()
    {
        m_input_msg_pm.value = string.Empty;
        m_input_msg_normal.value = string.Empty;
        mChatList.Clear();
        chatPmRoleDic.Clear();
        m_scrollview.ResetPos();
        m_scrollview_pm.ResetPos();
        m_uiscroll_role.ResetPos();
        lastaddlabelCheckTick = -1;
        MyTools.DestroyChildren(m_chat_grid.gameObject);
        MyTools.DestroyChildren(m_chat_grid_pm.gameObject);
        MyTools.DestroyChildren(m_grid_role.gameObject);

        var key = (int)mChatModel.selectTabDef;
        if (tabDic.ContainsKey(key))
        {
            tabDic[key].setSelectTab();
        }

        setTip();
        m_pm_panel.SetActive(false);
        m_btn_chatimg.SetActive(true);
        m_input_msg_normal.gameObject.SetActive(true);
        m_input_msg_pm.gameObject.SetActive(false);

        m_go_pm_setting.SetActive(false);

        m_btn_send.SetActive(true);
        m_btn_horn_send.gameObject.SetActive(false);
        // Shows the number of horn items owned, as x followed by the count.
        m_txt_lb.text = "x" + mInfoModel.selfRoleVO.lbnum;

        checkbaseids.Clear();

        switch (mChatModel.selectTabDef)
        {
            case EChatTab.world:
                // Leaving pm clears the selected partner in both the model and the view.
                mChatModel.clearPmRoleWithoutChatVO();
                clearPmInfo();
                mChatModel.worldNum = 0;
                listchatworld = new List<ChatVO>(mChatModel.worldChatList.ToArray());
                // The world view merges the world, sys and horn histories into one list. The sys
                // and horn counts are zeroed inside the loops, so they stay unchanged when those
                // lists are empty.
                for (int i = 0; i < mChatModel.sysChatList.Count; i++)
                {
                    listchatworld.Add(mChatModel.sysChatList[i]);
                    mChatModel.sysNum = 0;
                }
                for (int i = 0; i < mChatModel.hornChatList.Count; i++)
                {
                    listchatworld.Add(mChatModel.hornChatList[i]);
                    mChatModel.hornNum = 0;
                }
                initChatLabel(listchatworld, checkbaseids);

                break;
            case EChatTab.sys:
                mChatModel.clearPmRoleWithoutChatVO();
                m_btn_send.SetActive(false);
                m_btn_chatimg.SetActive(false);
                m_input_msg_normal.gameObject.SetActive(false);
                clearPmInfo();
                mChatModel.sysNum = 0;
                listchatsys = new List<ChatVO>(mChatModel.sysChatList.ToArray());
                initChatLabel(listchatsys, checkbaseids);
                break;
            case EChatTab.horn:
                m_btn_send.SetActive(false);
                m_btn_horn_send.SetActive(true);
                mChatModel.clearPmRoleWithoutChatVO();
                clearPmInfo();
                mChatModel.hornNum = 0;
                listchathorn = new List<ChatVO>(mChatModel.hornChatList.ToArray());
                initChatLabel(listchathorn, checkbaseids);
                break;
            case EChatTab.pm:
                m_input_msg_normal.gameObject.SetActive(false);
                m_input_msg_pm.gameObject.SetActive(true);
                updatePmInfo(true, checkbaseids);

                break;
        }
        BaseCache.Instance().DoHttpGetPlayerInfoAsk(checkbaseids);

        onTalkUpdate();
    }

    /// <summary>
    /// Shows the pm panel and zeroes the pm unread count. With isinit true, the chat area is
    /// cleared, and the existence of any partner decides between the no-partner hint and the
    /// settings button. In both modes an empty partner map destroys all role rows and returns
    /// early.
    /// </summary>
    void updatePmInfo(bool isinit, List<long> checkids)
    {
        m_pm_panel.SetActive(true);
        mChatModel.pmNum = 0;
        if (isinit == true)
        {
            // isnull is true when pmRoleChatDic has entries.
            bool isnull = mChatModel.pmRoleChatDic.Count > 0 ? true : false;
            m_go_pm_norole.SetActive(!isnull);
            m_btn_pm_setting.SetActive(isnull);
            //先清理聊天内容初始化
            clearPM();

            //没有私聊的人
            if (mChatModel.pmRoleChatDic.Count <= 0)
            {
                MyTools.DestroyChildren(m_grid_role.gameObject);
                return;
            }

            updatePmRoleList(isinit, checkids);


        } else
        {
            if (mChatModel.pmRoleChatDic.Count <= 0)
            {
                MyTools.DestroyChildren(m_grid_role.gameObject);
                return;
            }
            updatePmRoleList(isinit, checkids);
        }
    }

    /// <summary>
    /// Empties only the pm chat area and its label bookkeeping; the role list is left as it is.
    /// </summary>
    void clearPM()
    {
        m_txt_pm_speakname.text = string.Empty;
        mChatList.Clear();
        mTotalHeight = 0;
        m_scrollview_pm.ResetPos();
        m_go_new.SetActive(false);
        lastaddlabelCheckTick = -1;
        MyTools.DestroyChildren(m_chat_grid_pm.gameObject);
    }
    /// <summary>
    /// Reconciles the role rows with mChatModel.pmRoleChatDic. Every existing id starts in
    /// removeMMIds, and ids still in the model are taken out again and reuse their row. New ids get
    /// a new row, and the rows left in removeMMIds are destroyed. If the selected partner was
    /// removed, pmMMId falls back to -1. The rows are then placed, and the top role is passed on.
    /// </summary>
    void updatePmRoleList(bool isInit, List<long> checkIds)
    {
        ChatPmRoleItem item = null;
        List<long> removeMMIds = new List<long>();
        long topRoleId = -1;

        //先放到删除列表，然后后面判断如果还有就取出
        foreach (long mmid in chatPmRoleDic.Keys)
        {
            removeMMIds.Add(mmid);
        }

        foreach (long mmid in mChatModel.pmRoleChatDic.Keys)
        {
            ChatPmRoleVO talk = mChatModel.pmRoleChatDic[mmid];
            // Rows that already exist are unmarked here; updateRoleChatList later sets isTalkTo on
            // the selected partner.
            if (mChatModel.pmMMId > 0)
            {
                if (talk.mmId == mChatModel.pmMMId)
                {
                }
                else
                {
                    talk.isTalkTo = false;
                }
            }
            if (chatPmRoleDic.ContainsKey(mmid))
            {
                talk.isTalkTo = false;
                item = chatPmRoleDic[mmid];
                removeMMIds.Remove(mmid);
            }
            else
            {
                item = Common.res.AddChildLocal(m_grid_role.gameObject, "UI/Chat/ChatPmRoleItem").GetComponent<ChatPmRoleItem>();
            }
            talk.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(talk.mmId);
            item.vo = talk;
            item.setTime();
            chatPmRoleDic[mmid] = item;
            UIEventListener.Get(item.gameObject).onClick = onRoleItemClick;
            
        }

        //清理列表
        for (int i = 0; i < removeMMIds.Count; i++)
        {
            long removemmid = removeMMIds[i];
            if (chatPmRoleDic.ContainsKey(removemmid))
            {
                ChatPmRoleItem removeItem = chatPmRoleDic[removemmid];
                MyTools.Destroy(removeItem.gameObject);
                chatPmRoleDic.Remove(removemmid);
                if (mChatModel.pmMMId == removemmid)
                {
                    mChatModel.pmMMId = -1;
                }
            }
        }

        //更新位置,至顶，

        topRoleId = updatePmRolePos();

        updateRoleChatList(topRoleId, checkIds, false, isInit);
    }
    /// <summary>
    /// Orders the role rows: higher pm_zd (pin order) first, then the row marked isTalkTo, then
    /// rows with lastTalkToTick -1 ahead of rows with a tick, then larger ticks first. For example,
    /// with pins 0 and 0 and ticks 500 and 800, the 800 row comes first.
    /// </summary>
    public static int sortByTimeDesc(ChatPmRoleItem a, ChatPmRoleItem b)
    {
        if (a.vo.pm_zd > b.vo.pm_zd)
        {
            return -1;
        }
        else if (a.vo.pm_zd < b.vo.pm_zd)
        {
            return 1;
        }
        else
        {
            if (a.vo.isTalkTo && !b.vo.isTalkTo)
            {
                return -1;
            }
            else if (!a.vo.isTalkTo && b.vo.isTalkTo)
            {
                return 1;
            }
            else if (a.vo.lastTalkToTick == -1 && b.vo.lastTalkToTick != -1)
            {
                return -1;
            }
            else if (a.vo.lastTalkToTick != -1 && b.vo.lastTalkToTick == -1)
            {
                return 1;
            }
            else if (a.vo.lastTalkToTick > b.vo.lastTalkToTick)
            {
                return -1;
            }
            else if (a.vo.lastTalkToTick < b.vo.lastTalkToTick)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Choosing a different partner hides the settings panel and reloads the chat area for that id
    /// with needChangeSelect true. Clicking the selected partner again does nothing.
    /// </summary>
    void onRoleItemClick(GameObject go)
    {
        ChatPmRoleItem item = go.GetComponent<ChatPmRoleItem>();
        ChatPmRoleVO vo = item.vo;
        if (vo != null)
        {
            if (vo.mmId != mChatModel.pmMMId)
            {
                //隐藏信息；
                m_go_pm_setting.SetActive(false);

                checkbaseids.Clear();
                updateRoleChatList(vo.mmId, checkbaseids, true, true);
                BaseCache.Instance().DoHttpGetPlayerInfoAsk(checkbaseids);
            }
        }
    }


    /// <summary>
    /// Sorts the rows with sortByTimeDesc and stacks them 90 units apart from y 0 downward, keeping
    /// x and z. Returns the first row's mmId, or -1 when there are no rows.
    /// </summary>
    long updatePmRolePos()
    {
        long topRoleId = -1;
        List<ChatPmRoleItem> _getchatlist = new List<ChatPmRoleItem>();
        foreach (ChatPmRoleItem item in chatPmRoleDic.Values)
        {
            _getchatlist.Add(item);
        }
        //时间倒序排列
        _getchatlist.Sort(sortByTimeDesc);
        //重新排序位置
        for (int i = 0; i < _getchatlist.Count; i++)
        {
            Vector3 vec = _getchatlist[i].transform.localPosition;
            _getchatlist[i].transform.localPosition = new Vector3(vec.x, -i * 90, vec.z);
            if (i == 0)
            {
                topRoleId = _getchatlist[i].vo.mmId;
            }
        }

        return topRoleId;
    }

    /// <summary>
    /// The selection switches when asked to, or when none is set and a positive id is given. The
    /// old row is unmarked and pmMMId takes newRoleId. The selected row's VO becomes curTalkTOVO,
    /// marked as talked to, with its unread count cleared. isInit reloads the whole history and
    /// discards the queue; otherwise the queued messages are appended.
    /// </summary>
    void updateRoleChatList(long newRoleId, List<long> checkBaseIds, bool needChangeSelect = false, bool isInit = false)
    {

        if (needChangeSelect || (mChatModel.pmMMId <= 0 && newRoleId > 0))
        {
            if (chatPmRoleDic.ContainsKey(mChatModel.pmMMId))
            {
                ChatPmRoleVO tempvo = chatPmRoleDic[mChatModel.pmMMId].vo;
                tempvo.isTalkTo = false;
                chatPmRoleDic[mChatModel.pmMMId].vo = tempvo;
            }
            mChatModel.pmMMId = newRoleId;
        }

        if (chatPmRoleDic.ContainsKey(mChatModel.pmMMId))
        {
            curTalkTOVO = chatPmRoleDic[mChatModel.pmMMId].vo;
            curTalkTOVO.isTalkTo = true;
            //清除新消息数目；
            curTalkTOVO.showTipNum = 0;
            chatPmRoleDic[mChatModel.pmMMId].vo = curTalkTOVO;
        }

        if (isInit == true)
        {
            clearPM();
            if (curTalkTOVO != null)
            {
                listchatpm = new List<ChatVO>(curTalkTOVO.listChat.ToArray());
                listchatpm.Sort(sortTimeDESC);
                initChatLabel(listchatpm, checkBaseIds);
            }
            //清除数据
            mChatModel.needAddNewsQueue.Clear();
        }
        else
        {
            //新数据
            listchatpm = new List<ChatVO>();
            // Drains needAddNewsQueue fully, sorts the messages newest first and appends them
            // oldest to newest.
            while (mChatModel.needAddNewsQueue.Count > 0)
            {
                listchatpm.Add( mChatModel.needAddNewsQueue.Dequeue());
            }
            listchatpm.Sort(sortTimeDESC);
            for (int i = listchatpm.Count - 1; i >= 0; i--)
            {
                checkNeedRemoveItem();
                ChatVO talkvo = listchatpm[i];
                addLabel(talkvo, checkBaseIds);
            }

            ScrollToEnd();

        }

        // While mm_info is still null, the title keeps its current text.
        if (curTalkTOVO != null && curTalkTOVO.mm_info != null)
        {
            m_txt_pm_speakname.text = curTalkTOVO.mm_info.mm_nick;
        }
    }
    /// <summary>
    /// Loads a whole history starting from y 0. It sorts newest first, adds from the end of the
    /// list so the oldest sits on top, and then forces a scroll to the bottom. Callers empty the
    /// grid first.
    /// </summary>
    void initChatLabel(List<ChatVO> listchat, List<long> checkIds)
    {
        listchat.Sort(sortTimeDESC);
        //初始化高度
        mTotalHeight = 0;
        for (int i = listchat.Count - 1; i >= 0; i--)
        {
            ChatVO chatvo = listchat[i];
            addLabel(chatvo, checkIds);
        }
        ScrollToEnd(true);
    }

    /// <summary>
    /// -1 is the no-partner value that SendMsg and updateRoleChatList test for.
    /// </summary>
    void clearPmInfo()
    {
        mChatModel.pmMMId = -1;
        curTalkTOVO = null;
    }


    /// <summary>
    /// Puts the newest message first (larger time sorts earlier, and of equal times the larger
    /// chatId).
    /// Callers rely on that: they walk the sorted list from the last index down to 0, so labels are
    /// added oldest to newest.
    /// </summary>
    int sortTimeDESC(ChatVO aa, ChatVO bb)
    {
        if (aa.time > bb.time)
        {
            return -1;
        }
        else if (aa.time < bb.time)
        {
            return 1;
        }
        else
        {
            return bb.chatId.CompareTo(aa.chatId);
        }
    }

    /// <summary>
    /// Creates one label below the previous one and records it in mChatList. Ids that are not
    /// negative and still lack info are added to mmIds once. The step is the printed text height
    /// plus 50 for system items or 80 for the others, with 25 more when a timestamp shows. For
    /// example, starting at -100 with a timestamp, the total becomes -125, the item sits at -125,
    /// and 40-high pm text ends the total at -245.
    /// </summary>
    void addLabel(ChatVO chatvo, List<long> mmIds)
    {
        // isself compares the sender with the player's own mmId and chooses the self or other
        // prefab below.
        chatvo.isself = chatvo.mmId == mInfoModel.selfRoleVO.mmId ? true : false;
        //显示
        chatvo.showtime = MyTools.showTimeFormat(lastaddlabelCheckTick, chatvo.time);
        if (chatvo.showtime != string.Empty)
        {
            lastaddlabelCheckTick = chatvo.time;
        }
        float addheight = 0.0f;
        ChatItem chatitem = null;
        long chatRoleId = chatvo.mmId;

        if (chatvo.mm_info == null)
        {
            chatvo.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(chatRoleId);
        }

        if (chatvo.mm_info == null && chatRoleId >= 0 && !mmIds.Contains(chatRoleId))
        {
            mmIds.Add(chatRoleId);
        }
        int height = 25;
        if (chatvo.showtime != string.Empty) //显示了时间
        {
            mTotalHeight -= height;
        }


        //系统消息
        if (chatvo.tunnel == (int)EChatTab.sys)
        {
            // The message's tunnel, not the selected tab, picks the prefab and the grid. System
            // messages always go into the main grid.
            chatitem = Common.res.AddChildLocal(m_chat_grid.gameObject, "UI/Chat/ChatSysItem").GetComponent<ChatItem>();
            chatitem.vo = chatvo;
            addheight = chatitem.m_txt_info.printedSize.y + 50;
        }
        else if (chatvo.tunnel == (int)EChatTab.pm)
        {
            if (chatvo.isself)
            {
                chatitem = Common.res.AddChildLocal(m_chat_grid_pm.gameObject, "UI/Chat/ChatPmSelfItem").GetComponent<ChatItem>();
            }
            else
            {
                chatitem = Common.res.AddChildLocal(m_chat_grid_pm.gameObject, "UI/Chat/ChatPmItem").GetComponent<ChatItem>();

            }
            chatitem.vo = chatvo;
            addheight = chatitem.m_txt_info.printedSize.y + 80;
        }
        else
        {
            if (chatvo.isself == true)
            {
                chatitem = Common.res.AddChildLocal(m_chat_grid.gameObject, "UI/Chat/ChatSelfItem").GetComponent<ChatItem>();
            }
            else
            {
                chatitem = Common.res.AddChildLocal(m_chat_grid.gameObject, "UI/Chat/ChatItem").GetComponent<ChatItem>();
            }
            chatitem.vo = chatvo;
            addheight = chatitem.m_txt_info.printedSize.y + 80;
        }
        chatitem.transform.localPosition = new Vector3(0, mTotalHeight, 0);
        mTotalHeight -= addheight;


        // Both the bubble and the avatar area open the sender's social window. Either part may be
        // absent from a prefab, so each is checked.
        if (chatitem.m_s_bg != null)
        {
            UIEventListener.Get(chatitem.m_s_bg.gameObject).onClick = onChatItemClick;
        }
        if (chatitem.m_base_info != null)
        {
            UIEventListener.Get(chatitem.m_base_info.gameObject).onClick = onChatItemClick;
        }


        mChatList.Add(chatitem);
    }

    /// <summary>
    /// Picks the pm or main scroll view by tab and compares the content height (-mTotalHeight) with
    /// the clip height w. If the content fits, the marker is hidden. Otherwise the target is the
    /// content height plus 20 on pm or 50 elsewhere, minus w. The view springs there when forced,
    /// when the clip y is 0, or when the target plus clip y is below 250; otherwise the marker
    /// appears. For example, content 900, clip 600, clip y -200 gives a target of 350, and 150
    /// scrolls.
    /// </summary>
    void ScrollToEnd(bool needscroll = false)
    {
        UIScrollView m_scrollview_add = m_scrollview;
        if (mChatModel.selectTabDef == EChatTab.pm)
        {
            m_scrollview_add = m_scrollview_pm;
        }

        if (-mTotalHeight > m_scrollview_add.GetComponent<UIPanel>().finalClipRegion.w)
        {
            float to = 0;
            if (mChatModel.selectTabDef == EChatTab.pm)
            {
                to = -mTotalHeight + 20 - m_scrollview_add.GetComponent<UIPanel>().finalClipRegion.w;
            }
            else
            {
                to = -mTotalHeight + 50 - m_scrollview_add.GetComponent<UIPanel>().finalClipRegion.w;
            }
            float pos = m_scrollview_add.GetComponent<UIPanel>().finalClipRegion.y;

            if (needscroll || pos == 0 || to + pos < 250)
            {
                Vector3 v = new Vector3(m_scrollview_add.transform.localPosition.x, to, 0);
                SpringPanel.Begin(m_scrollview_add.gameObject, v, 13);
                m_go_new.SetActive(false);

            }
            else
            {
                m_go_new.SetActive(true);
            }
        }
        else
        {
            m_go_new.SetActive(false);
        }
    }

    /// <summary>
    /// The ChatItem must sit on the parent of the clicked object. Messages with mmId -1 open
    /// nothing; any other id opens the social window for it.
    /// </summary>
    void onChatItemClick(GameObject go)
    {
        ChatVO vo = go.transform.parent.GetComponent<ChatItem>().vo;
        if (vo != null)
        {
            if (vo.mmId != -1)
            {
               

                Hashtable data = new Hashtable();
                data["mmId"] = vo.mmId;
                Common.ui.OpenPopUpWindow("UI/Social/SocialUIWin", data, true);
            }
           
        }
    }
    void Update()
    {

    }
}
