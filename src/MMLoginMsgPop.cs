/*
 * Runs the verification-code login form. A phone number must match an eleven-digit pattern
 * starting with 1 before a code is requested or a login is sent. Each code request starts a
 * sixty-second countdown that is shown in m_txt_code_cool. Login sends the phone and code to
 * InfoModel. Awake wires the buttons, OnShow registers for notices and prefills the phone, and
 * OnHide unregisters and clears the countdown state. Update drives the countdown each frame
 * through setCoolTime while isUpdateCool is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;
using System.Text.RegularExpressions;

public class MMLoginMsgPop : GWindow, INoticeResponder {
    public UIInput m_input_phone;
    public UIInput m_input_code;
    public GameObject m_btn_login;
    public GameObject m_btn_get_code;
    public UILabel m_txt_code_cool;

    private InfoModel mInfoModel;

    /// <summary>
    /// Real-time moment of the last code request; setCoolTime measures elapsed seconds from it.
    /// </summary>
    private float cool_time_tick = 0f;
	private int cool_time = 0;
    private bool isUpdateCool = false;

    private IList<string> _noticeList = new List<string>
    {
        "m_http_send_verify_code_succ",
    };

    private void Awake()
    {
        mInfoModel = Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel;
        UIEventListener.Get(m_btn_login).onClick = onLoginClick;
        UIEventListener.Get(m_btn_get_code).onClick = onGetCodeClick;
    }

    private void onLoginClick(GameObject go)
    {
        string phone = m_input_phone.value;
        string code = m_input_code.value;

        Regex rxPhone = new Regex(@"^1\d{10}$");
        if (!rxPhone.IsMatch(phone))
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("email_format_err_tip"));
            return;
        }

        if (code == string.Empty)
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_get_code_none_tip"));
            return;
        }

		// A code login passes an empty string in the password slot, the reverse of what the
		// password form sends.
		mInfoModel.DoHttpLoginMMCenterAsk(loginType.mmAcc, code, phone, string.Empty, true);
    }

    

    private void onGetCodeClick(GameObject go)
    {
		// While the countdown runs, further code requests are ignored.
		if (isUpdateCool)
		{
			return;
		}

        string phone = m_input_phone.value;
        Regex rxPhone = new Regex(@"^1\d{10}$");
        if (!rxPhone.IsMatch(phone))
        {
            Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("email_format_err_tip"));
            return;
        }

        mInfoModel.DoHttpSendVerifyCodeAsk(phone);
        // The tick is taken right after the request so the countdown starts from the click;
        // setCoolTime then sets isUpdateCool and the first label text at once.
        cool_time_tick = Time.realtimeSinceStartup;
		setCoolTime();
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
            case "m_http_send_verify_code_succ":
                onGetSmsCodeFinished();
                break;
        }
    }

    private void onGetSmsCodeFinished()
    {
        Common.ui.ShowTips("UI/Common/ShowInfoTip", Lang.Get("m_get_code_succ_tip"));
    }

    public override void OnHide()
    {
        Common.facade.RemoveResponder(this);

        cool_time_tick = 0f;
        cool_time = 0;
        isUpdateCool = false;
    }


	/// <summary>
	/// Remaining seconds are sixty minus the time since cool_time_tick, truncated to int. A request
	/// at 100.0 gives 59 at 100.4 and 0 at 160.2. At 0 the label returns to its idle text and the
	/// countdown ends.
	/// </summary>
	private void setCoolTime()
	{
		cool_time = (int)(60f - (Time.realtimeSinceStartup - cool_time_tick));
        
		if (cool_time > 0)
		{
            isUpdateCool = true; 
			m_txt_code_cool.text = MyTools.TimeFormat(cool_time);
		}
		else
		{
			cool_time_tick = 0f;
			isUpdateCool = false;
			m_txt_code_cool.text = Lang.Get("m_get_code_tip");
		}
	}

	void Update()
	{
		if (isUpdateCool)
		{
			if (cool_time > 0)
			{
				setCoolTime();
			}
			else
			{
				isUpdateCool = false;
				cool_time_tick = 0f;
				m_btn_get_code.GetComponent<UIButton>().isEnabled = true;
				m_txt_code_cool.text = Lang.Get("m_get_code_tip");
			}
		}
	}


    public override void OnShow(object data = null)
    {
        Common.facade.RegisterResponder(this);

        cool_time_tick = 0f;
        isUpdateCool = false;

        m_input_phone.value = Common.last_login_phone_number;

        m_txt_code_cool.text = Lang.Get("m_get_code_tip");
    }
}
