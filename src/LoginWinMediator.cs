/*
 * Drives a nickname entry window. Showing it, or pressing the refresh button, asks InfoModel for a
 * nickname, and the mv_get_nickname_succ notification fills the input. The login button submits
 * the input through DoHttpCreateRoleAsk. Success arrives as notifications listed in _noticeList;
 * both role creation and game-server login call SwitchWin with the main UI window. A separate
 * button opens the account login popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Patterns.Observer;

public class LoginWinMediator : GWindow , INoticeResponder
{
    public UIInput m_input_nick;
    public GameObject m_btn_ref;

    public GameObject m_btn_login;
    public GameObject m_btn_login_acc;

    private InfoModel mInfoModel;

    #region INoticeResponder 成员

    /// <summary>
    /// Each name here needs a matching case in NotifyHandler, otherwise it is received and ignored.
    /// </summary>
    private IList<string> _noticeList = new string[]
    {
        "mv_get_nickname_succ",
        "mv_create_role_succ",
        "mv_login_gs_succ"
    };
    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "mv_get_nickname_succ":
                // Body is cast with as, so a body that is not a string writes null into the input.
                onGetNickNameSucc(note.Body as string);
                break;
            case "mv_create_role_succ":
                onCreateRoleSucc();
                break;
            case "mv_login_gs_succ":
                onLoginSuss();
                break;
        }
    }

    #endregion

    private void onLoginSuss()
    {
        Common.ui.SwitchWin("UI/Main/MainUIWin");
    }

    private void onCreateRoleSucc()
    {
        Common.ui.SwitchWin("UI/Main/MainUIWin");
    }

    private void onGetNickNameSucc(string nick)
    {
        m_input_nick.value = nick;
    }
    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;

        UIEventListener.Get(m_btn_login).onClick = onLoginClick;
        UIEventListener.Get(m_btn_ref).onClick = onRefClick;
        UIEventListener.Get(m_btn_login_acc).onClick = onLoginAccClick;
    }
    private void onLoginAccClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/MM/MMLoginWin");
    }
    private void onRefClick(GameObject go)
    {
        setNick();
    }
    /// <summary>
    /// Shared by OnShow and the refresh button, so each show and each click sends a new nickname
    /// request.
    /// </summary>
    private void setNick()
    {
        mInfoModel.DoGetNicknameAsk();
    }
    private void onLoginClick(GameObject go)
    {
        // Only an exactly empty string is rejected, so whitespace passes. The three trailing
        // arguments are always sent as empty strings.
        if (m_input_nick.value == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("nick_none_tip"));
            return;
        }
        mInfoModel.DoHttpCreateRoleAsk(m_input_nick.value, string.Empty, string.Empty, string.Empty);
    }
    public override void OnShow(object data = null)
    {
        setNick();
    }

    public override void OnHide()
    {
    }
}
