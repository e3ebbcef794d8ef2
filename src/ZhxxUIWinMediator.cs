/*
 * Shows the player's own profile from InfoModel.selfRoleVO.mm_info through an embedded
 * BaseInfoItem. It offers buttons to change sex and nick, set a password, bind an account or
 * switch accounts. OnShow fills everything through updateInfo and sets the nick tip from
 * ClientSocketState. Later changes arrive as notifications and update only the affected widgets,
 * while login-related notifications close the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.FrameWork.Interfaces;
using Game.FrameWork.Patterns.Observer;
public class ZhxxUIWinMediator : GWindow, INoticeResponder
{
    public UILabel m_txt_name;
    public UILabel m_txt_acc;

    public GameObject m_btn_sex;
    public GameObject m_s_woman;
    public GameObject m_s_man;

    public GameObject m_btn_changename;
    public GameObject m_btn_change;
    public GameObject m_btn_save;
    public GameObject m_btn_pwd;

    public GameObject m_btn_close;
    public GameObject m_btn_close_all;

    public GameObject m_s_nick_tip;
	
    public BaseInfoItem m_base_info;

    private InfoModel mInfoModel;

    private IList<string> _noticeList = new string[]
    {
        "m_http_check_bind_phone_succ",
        "m_http_login_no_role_need_create",
        "m_http_sex_change_succ",
        "mv_change_nick_succ",
        "mv_login_gs_succ"
    };
	
    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;

        UIEventListener.Get(m_btn_change).onClick = onChangeClick;
        // The handler is attached to the embedded BaseInfoItem's id label, so that label must be
        // wired in the BaseInfoItem.
        UIEventListener.Get(m_base_info.m_txt_mmId.gameObject).onClick = onMMIdClick;
        UIEventListener.Get(m_btn_save).onClick = onSaveClick;
        UIEventListener.Get(m_btn_pwd).onClick = onPwdClick;
        UIEventListener.Get(m_btn_close).onClick = onCloseClick;
        UIEventListener.Get(m_btn_close_all).onClick = onCloseClick;

        UIEventListener.Get(m_btn_changename).onClick = onChangeNameClick;

        UIEventListener.Get(m_btn_sex).onClick = onSexClick;
    }
    private void onMMIdClick(GameObject go)
    {
        // Passes the role id as a string to MyTools.copyTextTo and then shows a tip.
        MyTools.copyTextTo(mInfoModel.selfRoleVO.mm_info.mm_role_Id.ToString());
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("copy_id_succ_tip"));
    }
	
    private void onSexClick(GameObject go)
    {
        // Toggles between 0 and 1; any other current value sends 0.
        int sex = 0;
        if (mInfoModel.selfRoleVO.mm_info.mm_sex == 0)
        {
            sex = 1;
        }
        else if(mInfoModel.selfRoleVO.mm_info.mm_sex == 1)
        {
            sex = 0;
        }
        mInfoModel.DoChangeSexAsk(sex);
    }

    private void setSex()
    {
        // Compares against MeetingEnum.sex.man; every other value shows the woman sprite.
        bool isMan = mInfoModel.selfRoleVO.mm_info.mm_sex == (int)MeetingEnum.sex.man ? true : false;
        m_s_man.SetActive(isMan);
        m_s_woman.SetActive(!isMan);
    }

    private void onChangeNameClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/Social/ChangeNickPop");
    }
    private void onPwdClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/MM/MMSetPwdPop");
    }

    private void onSaveClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/MM/MMUpRegisterPop");
    }
    private void onCloseClick(GameObject go)
    {
        Common.ui.ClosePopUpWinByName(winName);
    }

    private void onChangeClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/MM/MMLoginWin");
    }

    #region INoticeResponder 成员

    public IList<string> NotificationList()
    {
        return _noticeList;
    }

    public void NotifyHandler(INotification note)
    {
        switch (note.Type)
        {
            case "m_http_check_bind_phone_succ":
                onBindRoleSucc();
                break;
            case "m_http_login_no_role_need_create":
            // Both a login that needs a new role and a completed game-server login close this
            // popup.
            case "mv_login_gs_succ":
                Common.ui.ClosePopUpWinByName(winName);
                break;
            case "m_http_sex_change_succ":
                // Body must be the boxed int sex. The BaseInfoItem record is updated first, and
                // then setSex redraws the sprites from the model's value.
                m_base_info.setSex((int)note.Body);
                setSex();
                break;
            case "mv_change_nick_succ":
                onChangeNickSucc(note.Body as string);
                break;
        }
    }

    #endregion
    private void onInfoUpdate()
    {
        // Only a value of exactly 1 shows the nick tip.
        bool isNickTip = ClientSocketState.gm_player_change_nick_update == 1 ? true :false;
        m_s_nick_tip.SetActive(isNickTip);
    }
    private void onChangeNickSucc(string nick)
    {
        m_txt_name.text = nick;
        m_base_info.setNick(nick);
    }

    private void onBindRoleSucc()
    {
        setbtn();
    }
	
    private void updateInfo()
    {
        m_base_info.vo = mInfoModel.selfRoleVO.mm_info;
        // Set after vo, which works because this setter activates the id label on its own.
        m_base_info.isShowMMId = true;
        m_txt_name.text = mInfoModel.selfRoleVO.mm_info.mm_nick;
        setSex();
        setbtn();
    }

    private void setbtn()
    {
        // A non-empty Common.mm_login_acc swaps the save button for the password button and shows
        // a masked account. The mask keeps characters 0–2 and 9–10, e.g. "abcdefghijk" becomes
        // "abc******jk", so the account must be at least 11 characters.
        if (Common.mm_login_acc != string.Empty)
        {
            m_btn_pwd.SetActive(true);
            m_btn_save.SetActive(false);
            m_txt_acc.text = Common.mm_login_acc.Substring(0,3) + "******" + Common.mm_login_acc.Substring(9,2);
        }
        else
        {
            m_btn_pwd.SetActive(false);
            m_btn_save.SetActive(true);
            m_txt_acc.text = Lang.Get("acc_not_bind_tip");
        }
    }
    public override void OnShow(object data = null)
    {
        updateInfo();
        onInfoUpdate();
    }

    public override void OnHide()
    {
    }
}
