/*
 * Drives the main screen. Awake fetches the info, battle, rank and chat models and wires buttons
 * that open pop-ups, switch windows, copy Common.qq_qun, or start a battle. OnShow asks for role
 * info, sends vv_show_info_nav true and refreshes the friend tip. The role-info reply loads the
 * equipped skin's hero into m_role_layer, and mv_login_gs_succ asks for role info again. Update
 * shows ChatModel.showInMain as a nickname plus either truncated text or an expression sprite.
 * OnHide resets the cached skin and chat state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;

public class MainUIWinMediator : GWindow, INoticeResponder
{
    public GameObject m_btn_start;
    public GameObject m_btn_info;
    public GameObject m_go_hy;
    public GameObject m_go_world;
    public GameObject m_btn_set;
    public GameObject m_btn_qz;
    public GameObject m_btn_phb;
    public GameObject m_btn_sc;
    public GameObject m_btn_activity;
    public GameObject m_btn_chest;
    public GameObject m_s_friend_tip;


    public UILabel m_qq_copy;
    public UILabel m_txt_showchat;
    public UISprite spr_expression;
    public GameObject m_btn_showchat;

    public GameObject m_btn_mail;
    public GameObject m_s_mail_tip;

    public GameObject m_role_layer;

    private InfoModel mInfoModel;
    private RankModel mRankModel;
    private BattleModel mBattleModel;
    private ChatModel mChatModel;


    private IList<string> _noticeList = new List<string>
    {
        "m_http_state_player_info_social_push",
        "mv_role_info_succ",
        "mv_login_gs_succ",
    };

    private void Awake()
    {
        spr_expression.gameObject.SetActive(false);

        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;
        mBattleModel = Common.facade.RetrieveModel(BattleModel.NAME) as BattleModel;
        mRankModel = Common.facade.RetrieveModel(RankModel.NAME) as RankModel;
        mChatModel = Common.facade.RetrieveModel(ChatModel.NAME) as ChatModel;

        UIEventListener.Get(m_btn_info).onClick = onInfoClick;

        m_go_hy.SetActive(false);
        m_go_world.SetActive(false);

        m_qq_copy.GetComponent<UILabel>().text = Common.main_show_tip;
        // Sizing the collider to the printed text makes exactly the visible label clickable for
        // copying.
        m_qq_copy.GetComponent<BoxCollider>().size = m_qq_copy.GetComponent<UILabel>().printedSize;

        UIEventListener.Get(m_btn_start).onClick = onStartClick;
        UIEventListener.Get(m_btn_sc).onClick = onScClick;
        UIEventListener.Get(m_btn_activity).onClick = go => Common.ui.OpenPopUpWindow(UIWinName.ACTIVITY_LIST_WIN);
        UIEventListener.Get(m_btn_chest).onClick = go => Common.ui.OpenPopUpWindow(UIWinName.CHEST_INFO_POP);
        UIEventListener.Get(m_btn_phb).onClick = onPhbClick;
        UIEventListener.Get(m_btn_qz).onClick = onQzClick;
        UIEventListener.Get(m_btn_showchat).onClick = onChatClick;
        UIEventListener.Get(m_btn_mail).onClick = onMailClick;
        UIEventListener.Get(m_btn_set).onClick = onSetClick;
        UIEventListener.Get(m_qq_copy.gameObject).onClick = onCopyClick;
    }

    private void onMailClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/Mail/MailWin");
    }

    private void onMailUpdate()
    {
    }

    private void onInfoClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/Info/ZhxxUIWin");
    }


    private void onCopyClick(GameObject go)
    {
        string str = Common.qq_qun;
        MyTools.copyTextTo(str);
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("copy_qq_succ_tip"));
    }


    /// <summary>
    /// Read by onChatClick: when set, the chat window is opened with EChatTab.pm as the notice
    /// body.
    /// </summary>
    private bool curshowPm = false;
    private void onChatClick(GameObject go)
    {
        if (curshowPm)
        {
            Common.facade.SendNotification("vv_open_chat_win", EChatTab.pm);
        }
        else
        {
            Common.facade.SendNotification("vv_open_chat_win");
        }
    }

    private void onSetClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/Main/SettingWin");
    }

    private void onScClick(GameObject go)
    {
        Common.ui.SwitchWin("UI/Store/StoreUIWin");
    }

    private void onPhbClick(GameObject go)
    {
        Common.ui.SwitchWin("UI/Rank/RankUIWin");
    }

    private void onQzClick(GameObject go)
    {
        Common.ui.SwitchWin("UI/Friend/FriendUIWin");
    }


    private void onStartClick(GameObject go)
    {
        if (Common.res.isBattleTest)
        {
            mBattleModel.test();
        }
        else
        {
            Common.ui.SwitchWin("UI/Battle/SwitchSceneLoading");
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
            case "m_http_state_player_info_social_push":
                onFriendUpdate();
                break;
            case "mv_role_info_succ":
                onRoleInfoSucc();
                break;
            case "mv_login_gs_succ":
                mInfoModel.DoRoleInfoAsk();
                break;
        }
    }

    private void onRoleInfoSucc()
    {
        setBigInfo(mInfoModel.selfRoleVO.equipSkinId);
    }

    private void onFriendUpdate()
    {
        // Any nonzero follow, fans or follow-eachother counter in HttpState shows m_s_friend_tip;
        // when all three are zero it is hidden.
        bool havefw = HttpState.mm_http_player_follow_update == 0 ? false : true;
        bool havefs = HttpState.mm_http_player_fans_update == 0 ? false : true;
        bool havefe = HttpState.mm_http_player_follow_eachother_update == 0 ? false : true;
        m_s_friend_tip.SetActive(havefw || havefs || havefe);
    }

    public override void OnShow(object data = null)
    {
        mInfoModel.DoRoleInfoAsk();
        Common.facade.SendNotification("vv_show_info_nav", true);
        onFriendUpdate();
        onMailUpdate();
    }

    /// <summary>
    /// Skin id of the hero currently shown. -1 means none, so the first setBigInfo call loads, and
    /// a repeated reply with the same skin does not reload.
    /// </summary>
    private int last_big_id = -1;
    private void setBigInfo(int skinId)
    {
        if (last_big_id == skinId) return;
        last_big_id = skinId;
        MyTools.DestroyChildren(m_role_layer);
        Common.res.GetHero(skinId.ToString(), delegate(UnityEngine.Object asset)
        {
            if (asset != null)
            {
                GameObject bigRole = asset as GameObject;
                // The loaded hero is parented under the role layer with its local transform reset,
                // so it sits at the layer origin with unit scale.
                bigRole.transform.parent = m_role_layer.transform;
                bigRole.transform.localPosition = Vector3.zero;
                bigRole.transform.localRotation = Quaternion.identity;
                bigRole.transform.localScale = Vector3.one;

                bigRole.GetComponent<AnimControl>().legState = -1;
            }
        });
    }

    public override void OnHide()
    {
        // These resets make the next show clear the chat line on its first frame and reload the
        // hero even if the skin is unchanged.
        changeChatTick = 0;
        last_show_chat = true;
        last_big_id = -1;

        MyTools.DestroyChildren(m_role_layer);
        Common.facade.SendNotification("vv_show_info_nav", false);
    }


    /// <summary>
    /// When true, the next Update clears the chat text, sprite and both channel objects once, then
    /// sets it false.
    /// </summary>
    bool last_show_chat = true;
    float changeChatTick = 0f;
    void Update()
    {
        if (last_show_chat)
        {
            m_txt_showchat.text = string.Empty;
            spr_expression.gameObject.SetActive(false);
            m_go_hy.SetActive(false);
            m_go_world.SetActive(false);
            last_show_chat = false;
        }

        // The refresh runs when ChatModel flags a new chat and changeChatTick is zero, or when
        // more than five seconds of real time have passed since changeChatTick. This method does
        // not change changeChatTick, so with it at zero the second clause holds from five seconds
        // after startup.
        if ((mChatModel.isNeedChangeChat && changeChatTick == 0) || Time.realtimeSinceStartup - changeChatTick > 5f)
        {
            if (mChatModel.showInMain != null)
            {
                if (mChatModel.showInMain.mm_info == null)
                {
                    // The sender's info is looked up once from BaseCache and stored on the chat
                    // entry. If it is still null, nothing is shown and isNeedChangeChat stays set,
                    // so later frames try again.
                    mChatModel.showInMain.mm_info = BaseCache.Instance().getMMPlayerInfoFromDicByMMId(mChatModel.showInMain.mmId);
                }

                if (mChatModel.showInMain.mm_info != null)
                {
                    // Tunnel 4 activates m_go_hy and tunnel 1 activates m_go_world.
                    if (mChatModel.showInMain.tunnel == 4)
                    {
                        m_go_hy.SetActive(true);
                    }
                    else if (mChatModel.showInMain.tunnel == 1)
                    {
                        m_go_world.SetActive(true);
                    }

                    bool isImg = MyTools.isImgChat(mChatModel.showInMain.content);
                    if (isImg)
                    {
                        // For image chats, the sprite name is the two characters at index 2 of the
                        // content. The sprite is placed just past the printed width of the "nick:"
                        // label: a label at x 10 that prints 80 wide puts the sprite at x 90.
                        string str_symbol = mChatModel.showInMain.content.Substring(2, 2);
                        this.spr_expression.spriteName = str_symbol;
                        m_txt_showchat.text = mChatModel.showInMain.mm_info.mm_nick + ":";
                        float x = m_txt_showchat.transform.localPosition.x;
                        float width_2 = m_txt_showchat.printedSize.x;
                        this.spr_expression.transform.localPosition = new Vector3(x + width_2, m_txt_showchat.transform.localPosition.y, m_txt_showchat.transform.localPosition.z);
                    }
                    else
                    {
                        // Text longer than 15 characters keeps its first 15 plus "...", so a
                        // 20-character message shows as 18 characters.
                        string str = mChatModel.showInMain.content.Length > 15 ? mChatModel.showInMain.content.Substring(0, 15) + "..." : mChatModel.showInMain.content;
                        m_txt_showchat.text = mChatModel.showInMain.mm_info.mm_nick + ":" + str;
                    }

                    NGUITools.SetActive(spr_expression.gameObject, isImg);
                    // Clearing the flag stops the first clause from firing until ChatModel flags a
                    // new chat.
                    mChatModel.isNeedChangeChat = false;
                }
            }
        }
    }
}
