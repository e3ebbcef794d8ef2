/*
 * Runs the password login form. It prefills the last used phone number on show, checks that phone
 * and password are not empty, and sends them to InfoModel as an mmAcc login. The find button opens
 * UI/MM/MMSetPwdPop. Its notice list is empty and NotifyHandler's switch has no cases, so notices
 * are ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;

public class MMLoginPwdPop : GWindow, INoticeResponder {
    public UIInput m_input_phone;
    public UIInput m_input_pwd;
    public GameObject m_btn_login;
    public GameObject m_btn_findpwd;

    private InfoModel mInfoModel;

    private IList<string> _noticeList = new List<string>
    {
    };

    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;
        UIEventListener.Get(m_btn_login).onClick = onLoginClick;
        UIEventListener.Get(m_btn_findpwd).onClick = onFindPwdClick;
    }

    private void onFindPwdClick(GameObject go)
    {
        Common.ui.OpenPopUpWindow("UI/MM/MMSetPwdPop");
    }

    /// <summary>
    /// The phone is checked only for emptiness, not against the pattern the code form applies. An
    /// empty string goes in the code slot.
    /// </summary>
    private void onLoginClick(GameObject go)
    {
        string phone = m_input_phone.value;
        if (phone == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("email_format_err_tip"));
            return;
        }

        string pwd = m_input_pwd.value;
        if (pwd == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("pwd_none_tip"));
            return;
        }

		mInfoModel.DoHttpLoginMMCenterAsk(loginType.mmAcc, string.Empty, phone, pwd, true);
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

        }
    }

    public override void OnHide()
    {
        Common.facade.RemoveResponder(this);
    }

    public override void OnShow(object data = null)
    {
        Common.facade.RegisterResponder(this);
        m_input_phone.value = Common.last_login_phone_number;
    }
}
