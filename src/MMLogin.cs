/*
 * Provides three phone-number account pop-ups (register, reset password, bind a phone to the
 * current account) and the row and tab views of a ranking list. Each pop-up looks up InfoModel in
 * Awake, checks its inputs on click, sends requests through the model, and reacts only to the
 * notification types it lists in NotificationList, which NotifyHandler dispatches. Getting a code
 * runs a chain: a valid phone number triggers a phone-state check, its success notification
 * triggers the send-code request, and that success starts a 60-second cool-down that Update ticks
 * down. The rank views fill their labels and sprites from a value object assigned to their vo
 * property.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

// 注册
public class MMRegisterPop : GWindow, Game.FrameWork.Interfaces.INoticeResponder
{
	public UIInput m_input_email;
	public UIInput m_input_pwd;
	public UIInput m_input_code;
	public GameObject m_btn_create;
	public GameObject m_btn_close;
	public GameObject m_btn_get_code;
	public UILabel m_txt_code_cool;
	public GameObject m_btn_topclose;
	public UIInput m_input_nick;
	public GameObject m_btn_getnick;

	/// <summary>
	/// Looked up once in Awake; every request this window makes goes through it, and the answers
	/// come back as notifications.
	/// </summary>
	InfoModel mInfoModel;
	private float cool_time_tick;       // 倒计时计时
	private int cool_time = 0;          // 倒计时
	private bool isUpdateCool = false;  // 是否更新刷新
	/// <summary>
	/// Stored when a code is requested because getsmscode runs later from a notification and must
	/// send to the number that was validated, not whatever the input holds by then.
	/// </summary>
	string phonenumber = string.Empty;
	string pwd = string.Empty;

	/// <summary>
	/// The same strings must appear as cases in NotifyHandler; a type listed here but not handled
	/// there is received and ignored.
	/// </summary>
	private IList<string> _noticeList = new string[] 
        { 
            "mv_get_nickname_succ",
				"mv_login_gs_succ",
			"m_http_check_phone_state_ok_succ",
			"m_http_send_verify_code_succ",
        };

	/// <summary>
	/// Both close buttons share one handler, and the nickname button repeats the request that
	/// OnShow already makes.
	/// </summary>
	void Awake ()
	{
		mInfoModel = Common.facade.RetrieveModel ("InfoModel") as InfoModel;
		UIEventListener.Get (m_btn_close).onClick = onCloseClick;
		UIEventListener.Get (m_btn_topclose).onClick = onCloseClick;
		UIEventListener.Get (m_btn_create).onClick = onCreateClick;
		UIEventListener.Get (m_btn_get_code).onClick = onGetCodeClick;
		UIEventListener.Get (m_btn_getnick).onClick = onGetNickClick;
	}

	void onGetNickClick (GameObject go)
	{
		mInfoModel.DoGetNicknameAsk ();
	}

	#region Events
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}

	/// <summary>
	/// Notification types other than these four fall through the switch and do nothing.
	/// </summary>
	public void NotifyHandler (Game.FrameWork.Interfaces.INotification note)
	{
		switch (note.Type) {
		case "mv_get_nickname_succ": 
			{
				onGetNickNameSucc (note.Body as string);
				break;
			}
		case "mv_login_gs_succ": 
			{
				onLoginSucc ();
				break;
			}
		case "m_http_check_phone_state_ok_succ": 
			{
				onQueryLoginnameExistFinished ();
				break;
			}
		case "m_http_send_verify_code_succ": 
			{
				onGetSmsCodeFinished ();
				break;
			}
		}
	}

	/// <summary>
	/// Second link of the code chain: only after the phone-state check succeeds is the verification
	/// code actually sent, to the number saved in phonenumber.
	/// </summary>
	void onQueryLoginnameExistFinished ()
	{
		getsmscode ();
	}

	void onGetSmsCodeFinished ()
	{
		// 刷新获取验证码间隔时间
		Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_get_code_succ_tip"));
		// Stamping the start time here is what setCoolTime measures against; without it the
		// countdown would be computed from a stale or zero tick.
		cool_time_tick = Time.realtimeSinceStartup;
		setCoolTime ();
	}

	void onLoginSucc ()
	{
		Common.ui.ClosePopUpWinByName (winName);
	}

	/// <summary>
	/// The pattern accepts exactly 11 digits starting with 1: "12345678901" passes, while
	/// "1234567890" (10 digits) or "22345678901" fail and only show a tip.
	/// </summary>
	void onGetCodeClick (GameObject go)
	{
		phonenumber = m_input_email.value;
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex ("^1\\d{10}$"); 
		if (!r.IsMatch (phonenumber)) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("email_format_err_tip"));
			return;
		}
		checkLoginnameEixt (phonenumber);
	}

	void getsmscode ()
	{
		mInfoModel.DoHttpSendVerifyCodeAsk (phonenumber);
	}

	void checkLoginnameEixt (string phonenum)
	{
		mInfoModel.DoHttpCheckPhoneStateOKAsk (phonenum);
	}

	/// <summary>
	/// Checks run in a fixed order and stop at the first failure with its own tip: phone pattern,
	/// empty password, password shorter than 6 (so "abc12" fails), empty code, empty nickname. Only
	/// when all pass is the create request sent.
	/// </summary>
	void onCreateClick (GameObject go)
	{
		phonenumber = m_input_email.value;
		pwd = m_input_pwd.value;
		string nick = m_input_nick.value;
		string code = m_input_code.value;
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex ("^1\\d{10}$"); 
		if (!r.IsMatch (phonenumber)) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("email_format_err_tip"));
			return;
		}
		if (pwd == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("pwd_none_tip"));
			return;
		}
		if (pwd.Length < 6) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("pwd_format_err_tip"));
			return;
		}
		if (code == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_get_code_none_tip"));
			return;
		}
		if (nick == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("nick_none_tip"));
			return;
		}
		mInfoModel.DoHttpCreateRoleAsk (nick, phonenumber, pwd, code);
	}

	/// <summary>
	/// Once a login has succeeded this just closes the pop-up; otherwise it opens the login window
	/// instead of closing this one here.
	/// </summary>
	void onCloseClick (GameObject go)
	{
		if (Common.isLoginSucc) {
			Common.ui.ClosePopUpWinByName (winName);
		} else {
			Common.ui.OpenPopUpWindow ("UI/MM/MMLoginWin", null, true);
		}
	}

	void onGetNickNameSucc (string nick)
	{
		m_input_nick.value = nick;
	}
	#endregion

	/// <summary>
	/// Each showing asks for a nickname; the answer arrives as mv_get_nickname_succ and is written
	/// into the nickname input.
	/// </summary>
	public override void OnShow (object data = null)
	{
		mInfoModel.DoGetNicknameAsk ();
	}

	/// <summary>
	/// Clearing the flag stops Update from ticking, and clearing the stored number and password
	/// keeps them from carrying into the next showing.
	/// </summary>
	public override void OnHide ()
	{
		cool_time_tick = 0;
		cool_time = 0;
		isUpdateCool = false;
		phonenumber = string.Empty;
		pwd = string.Empty;
	}

	#region UI更新
	/// <summary>
	/// Remaining seconds are 60 minus the time since the tick, truncated to int: tick 100.0 at
	/// 115.4 gives 44, shown via TimeFormat with the button disabled; at 160.2 the result is 0, so
	/// the button is re-enabled and the idle label restored.
	/// </summary>
	private void setCoolTime ()
	{
		cool_time = (int)(60 - (Time.realtimeSinceStartup - cool_time_tick));
		if (cool_time > 0) {
			isUpdateCool = true;
			m_btn_get_code.GetComponent<UIButton> ().isEnabled = false;
			m_txt_code_cool.text = MyTools.TimeFormat (cool_time);
		} else {
			cool_time_tick = 0;
			isUpdateCool = false;
			m_btn_get_code.GetComponent<UIButton> ().isEnabled = true;
			m_txt_code_cool.text = Lang.Get ("m_get_code_tip");
		}
	}

	/// <summary>
	/// Runs every frame but recomputes only while a countdown is active; setCoolTime itself ends
	/// the countdown when it reaches 0.
	/// </summary>
	private void Update ()
	{
		if (isUpdateCool) {
			if (cool_time > 0) {
				setCoolTime ();
			} else {
				isUpdateCool = false;
				cool_time_tick = 0;
				m_btn_get_code.GetComponent<UIButton> ().isEnabled = true;
				m_txt_code_cool.text = Lang.Get ("m_get_code_tip");
			}
		}
	}
	#endregion
}

//设置密码
public class MMSetPwdPop : GWindow, Game.FrameWork.Interfaces.INoticeResponder
{
	public UIInput m_input_code;
	public UIInput m_input_newpwd;
	public UIInput m_input_phone;
	public GameObject m_btn_close;
	public GameObject m_btn_get;
	public GameObject m_btn_reset;
	public UILabel m_txt_code_cool;
	public GameObject m_btn_topclose;
	/// <summary>
	/// Same model lookup as the other pop-ups; all requests of this window go through it.
	/// </summary>
	InfoModel mInfoModel;
	private float cool_time_tick;       // 倒计时计时
	private int cool_time = 0;          // 倒计时
	private bool isUpdateCool = false;  // 是否更新刷新

	private IList<string> _noticeList = new string[] 
		{
		"m_http_send_verify_code_succ",
		"m_http_set_pwd_succ",
		};

	/// <summary>
	/// Both close buttons only close this pop-up; there is no login fallback here.
	/// </summary>
	void Awake ()
	{
		mInfoModel = Common.facade.RetrieveModel ("InfoModel") as InfoModel;
		UIEventListener.Get (m_btn_close).onClick = onCloseClick;
		UIEventListener.Get (m_btn_topclose).onClick = onCloseClick;
		UIEventListener.Get (m_btn_get).onClick = onGetClick;
		UIEventListener.Get (m_btn_reset).onClick = onResetClick;
	}

	/// <summary>
	/// Checks run in order and stop at the first failure: phone pattern, empty code, empty new
	/// password, password shorter than 6. The phone, new password and code are then sent together.
	/// </summary>
	void onResetClick (GameObject go)
	{
		string phonenum = m_input_phone.value;
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex ("^1\\d{10}$"); 
		if (!r.IsMatch (phonenum)) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("email_format_err_tip"));
			return;
		}

		string code = m_input_code.value;
		if (code == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_get_code_none_tip"));
			return;
		}
		string pwd = m_input_newpwd.value;
		if (pwd == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("pwd_none_tip"));
			return;
		}
		if (pwd.Length < 6) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("pwd_format_err_tip"));
			return;
		}

		mInfoModel.DoHttpSetPwdAsk (phonenum, pwd, code);
	}

	/// <summary>
	/// Unlike registration, this sends the code request directly, without the phone-state check
	/// first.
	/// </summary>
	void onGetClick (GameObject go)
	{
		string s = m_input_phone.value;
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex ("^1\\d{10}$"); 
		if (!r.IsMatch (s)) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("email_format_err_tip"));
			return;
		}

		mInfoModel.DoHttpSendVerifyCodeAsk (s);
	}

	void onCloseClick (GameObject go)
	{
		Common.ui.ClosePopUpWinByName (winName);
	}

	#region Events
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}

	/// <summary>
	/// Only the code-sent and password-set notifications are handled; any other type is ignored.
	/// </summary>
	public void NotifyHandler (Game.FrameWork.Interfaces.INotification note)
	{
		switch (note.Type) {
		case "m_http_send_verify_code_succ": 
			{
				onGetSmsCodeFinished ();
				break;
			}
		case "m_http_set_pwd_succ": 
			{
				onResetPWDFinished ();
				break;
			}
		}
	}

	/// <summary>
	/// A successful reset shows a tip and closes the pop-up.
	/// </summary>
	void onResetPWDFinished ()
	{
		Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_reset_pwd_succ"));
		Common.ui.ClosePopUpWinByName (winName);
	}

	void onGetSmsCodeFinished ()
	{
		// 刷新获取验证码间隔时间
		Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_get_code_succ_tip"));
		// Starting time for the 60-second cool-down computed in setCoolTime.
		cool_time_tick = Time.realtimeSinceStartup;
		setCoolTime ();
	}
	#endregion

	public override void OnShow (object data = null)
	{
	}

	/// <summary>
	/// Clears the countdown state so Update stops ticking while hidden.
	/// </summary>
	public override void OnHide ()
	{
		cool_time_tick = 0;
		cool_time = 0;
		isUpdateCool = false;
	}

	#region UI更新
	/// <summary>
	/// Same countdown as in registration: tick 10.0 read at 25.5 gives (int)44.5 = 44 seconds left.
	/// </summary>
	private void setCoolTime ()
	{
		cool_time = (int)(60 - (Time.realtimeSinceStartup - cool_time_tick));
		if (cool_time > 0) {
			isUpdateCool = true;
			m_btn_get.GetComponent<UIButton> ().isEnabled = false;
			m_txt_code_cool.text = MyTools.TimeFormat (cool_time);
		} else {
			cool_time_tick = 0;
			isUpdateCool = false;
			m_btn_get.GetComponent<UIButton> ().isEnabled = true;
			m_txt_code_cool.text = Lang.Get ("m_get_code_tip");
		}
	}

	private void Update ()
	{
		if (isUpdateCool) {
			if (cool_time > 0) {
				setCoolTime ();
			} else {
				isUpdateCool = false;
				cool_time_tick = 0;
				m_btn_get.GetComponent<UIButton> ().isEnabled = true;
				m_txt_code_cool.text = Lang.Get ("m_get_code_tip");
			}
		}
	}
	#endregion
}

//更新注册
public class MMUpRegisterPop : GWindow, Game.FrameWork.Interfaces.INoticeResponder
{
	public UIInput m_input_email;
	public UIInput m_input_pwd;
	public UIInput m_input_code;
	public GameObject m_btn_upregister;
	public GameObject m_btn_close;
	public GameObject m_btn_get_code;
	public UILabel m_txt_code_cool;
	public GameObject m_btn_topclose;

	/// <summary>
	/// Model used for the phone-state check, the code request and the bind request.
	/// </summary>
	InfoModel mInfoModel;
	private float cool_time_tick;       // 倒计时计时
	private int cool_time = 0;          // 倒计时
	private bool isUpdateCool = false;  // 是否更新刷新
	string phonenumber = string.Empty;
	string pwd = string.Empty;

	private IList<string> _noticeList = new string[] 
		{
			"m_http_check_phone_state_ok_succ",
			"m_http_send_verify_code_succ",
			"m_http_check_bind_phone_succ",
		};

	/// <summary>
	/// Wiring mirrors registration, but the submit button sends a bind-phone request instead of a
	/// create-role request.
	/// </summary>
	void Awake ()
	{
		mInfoModel = Common.facade.RetrieveModel ("InfoModel") as InfoModel;
		UIEventListener.Get (m_btn_close).onClick = onCloseClick;
		UIEventListener.Get (m_btn_topclose).onClick = onCloseClick;
		UIEventListener.Get (m_btn_upregister).onClick = onUpregisterClick;
		UIEventListener.Get (m_btn_get_code).onClick = onGetCodeClick;
	}

	/// <summary>
	/// Same 11-digit pattern as elsewhere; a valid number is saved, then goes through the
	/// phone-state check before the code is sent.
	/// </summary>
	void onGetCodeClick (GameObject go)
	{
		phonenumber = m_input_email.value;
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex ("^1\\d{10}$"); 
		if (!r.IsMatch (phonenumber)) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("email_format_err_tip"));
			return;
		}
		checkLoginnameEixt (phonenumber);
	}

	void checkLoginnameEixt (string phonenum)
	{
		mInfoModel.DoHttpCheckPhoneStateOKAsk (phonenum);
	}

	void getsmscode ()
	{
		mInfoModel.DoHttpSendVerifyCodeAsk (phonenumber);
	}

	/// <summary>
	/// The first check catches any empty field with one shared tip before the specific checks on
	/// phone pattern and a password of at least 6 characters; a valid set is sent as a bind
	/// request.
	/// </summary>
	void onUpregisterClick (GameObject go)
	{
		phonenumber = m_input_email.value;
		pwd = m_input_pwd.value;
		string code = m_input_code.value;
		if (phonenumber == string.Empty || pwd == string.Empty || code == string.Empty) { 
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("error_none_tip"));
			return;
		}
		System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex ("^1\\d{10}$"); 
		if (!r.IsMatch (phonenumber)) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("email_format_err_tip"));
			return;
		}
		if (pwd == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("pwd_none_tip"));
			return;
		}
		if (pwd.Length < 6) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("pwd_format_err_tip"));
			return;
		}
		if (code == string.Empty) {
			Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_get_code_none_tip"));
			return;
		}
		mInfoModel.DoHttpBindPhoneAsk (phonenumber, pwd, code);
	}

	void onCloseClick (GameObject go)
	{
		Common.ui.ClosePopUpWinByName (winName);
	}

	#region Events
	public IList<string> NotificationList ()
	{
		return _noticeList;
	}

	/// <summary>
	/// Handles the two steps of the code chain plus the bind result; other types are ignored.
	/// </summary>
	public void NotifyHandler (Game.FrameWork.Interfaces.INotification note)
	{
		switch (note.Type) {
		case "m_http_check_phone_state_ok_succ": 
			{
				onQueryLoginnameExistFinished ();
				break;
			}
		case "m_http_send_verify_code_succ": 
			{
				onGetSmsCodeFinished ();
				break;
			}
		case "m_http_check_bind_phone_succ": 
			{
				onUpdateRegsiterFinished ();
				break;
			}
		}
	}

	void onQueryLoginnameExistFinished ()
	{
		getsmscode ();
	}

	void onGetSmsCodeFinished ()
	{
		// 刷新获取验证码间隔时间
		Common.ui.ShowTips ("UI/Common/ShowInfoTip", Lang.Get ("m_get_code_succ_tip"));
		cool_time_tick = Time.realtimeSinceStartup;
		setCoolTime ();
	}

	/// <summary>
	/// The pop-up closes once the bind succeeds.
	/// </summary>
	void onUpdateRegsiterFinished ()
	{
		Common.ui.ClosePopUpWinByName (winName);
	}
	#endregion

	/// <summary>
	/// Resets the countdown and forgets the stored phone number and password.
	/// </summary>
	public override void OnHide ()
	{
		cool_time_tick = 0;
		cool_time = 0;
		isUpdateCool = false;
		phonenumber = string.Empty;
		pwd = string.Empty;
	}

	#region UI更新
	/// <summary>
	/// Same 60-second countdown; a result of 0 or less re-enables the get-code button.
	/// </summary>
	private void setCoolTime ()
	{
		cool_time = (int)(60 - (Time.realtimeSinceStartup - cool_time_tick));
		if (cool_time > 0) {
			isUpdateCool = true;
			m_btn_get_code.GetComponent<UIButton> ().isEnabled = false;
			m_txt_code_cool.text = MyTools.TimeFormat (cool_time);
		} else {
			cool_time_tick = 0;
			isUpdateCool = false;
			m_btn_get_code.GetComponent<UIButton> ().isEnabled = true;
			m_txt_code_cool.text = Lang.Get ("m_get_code_tip");
		}
	}

	/// <summary>
	/// Each frame while active, recomputes the remaining time through setCoolTime.
	/// </summary>
	private void Update ()
	{
		if (isUpdateCool) {
			if (cool_time > 0) {
				setCoolTime ();
			} else {
				isUpdateCool = false;
				cool_time_tick = 0;
				m_btn_get_code.GetComponent<UIButton> ().isEnabled = true;
				m_txt_code_cool.text = Lang.Get ("m_get_code_tip");
			}
		}
	}
	#endregion
}

public class RankHttpItem : MonoBehaviour
{
	public UILabel m_txt_rank;
	public UILabel m_txt_count;
	public UISprite m_s_rank;
	public BaseInfoItem m_baseinfo_item;
	HttpRankVO mvo;

	/// <summary>
	/// Assigning a row renames the GameObject after the role id, passes the base info on to the
	/// shared info item, and fills the rank and count labels.
	/// </summary>
	public HttpRankVO vo {
		get { 
			return mvo;
		}
		set {
			if (value != null) {
				gameObject.name = "httprankitem_" + value.m_base_info.mm_role_Id;
			}
			mvo = value;
			m_baseinfo_item.vo = mvo.m_base_info;

			// Ranks of 3 or less show a sprite named after the rank (rank 2 gives "rank_2") and
			// blank the text; higher ranks hide the sprite and print the number.
			if (mvo.rank <= 3) {
				m_s_rank.spriteName = "rank_" + mvo.rank;
				m_s_rank.gameObject.SetActive (true);
				m_s_rank.MakePixelPerfect ();
				m_txt_rank.text = string.Empty;
			} else {
				m_s_rank.gameObject.SetActive (false);
				m_txt_rank.text = mvo.rank.ToString ();
			}

			// Only flower, charm and fans types set the count label; any other ranktype leaves it
			// as it was.
			switch (mvo.ranktype) {
			case (int)rankType.flower:
				m_txt_count.text = Lang.Get ("rank_flower_tip") + mvo.count.ToString ();
				break;
			case (int)rankType.mei_li:
				m_txt_count.text = Lang.Get ("rank_mei_li_tip") + mvo.count.ToString ();
				break;
				
			case (int)rankType.fans:
				m_txt_count.text = Lang.Get ("rank_fans_tip") + mvo.count.ToString ();
				break;
			}
			// These rows hide the country and id parts of the base info item.
			m_baseinfo_item.isShowCountry = false;
			m_baseinfo_item.isShowMMId = false;
		}
	}
}

public class RankItem : MonoBehaviour
{
	public UILabel m_txt_rank;
	public UILabel m_txt_count;
	public UISprite m_s_rank;
	public BaseInfoItem m_baseinfo_item;
	public UILabel m_txt_state;
	RankVO mvo;
	MMInfoVO mm_mvo;

	/// <summary>
	/// Text colour for online state 0; the next field is the colour for state 1.
	/// </summary>
	private Color on_lx = new Color(58.0f / 255, 68.0f / 255, 117.0f / 255);
	private Color on_zx = new Color(0.0f / 255, 154.0f / 255, 33.0f / 255);

	/// <summary>
	/// Same layout as the HTTP rank row, but for the level, win and kill ranking types, plus an
	/// online-state label.
	/// </summary>
	public RankVO vo {
		get { 
			return mvo;
		}
		set {
			if (value != null) {
				gameObject.name = "rankitem_" + value.roleId;
			}
			mvo = value;
			m_baseinfo_item.vo = mvo.mm_base_info;
			
			if (mvo.rank <= 3) {
				m_s_rank.spriteName = "rank_" + mvo.rank;
				m_s_rank.gameObject.SetActive (true);
				m_s_rank.MakePixelPerfect ();
				m_txt_rank.text = string.Empty;
			} else {
				m_s_rank.gameObject.SetActive (false);
				m_txt_rank.text = mvo.rank.ToString ();
			}
			
			switch (mvo.ranktype) {
			case (int)rankType.lv:
				m_txt_count.text = Lang.Get ("rank_lv_tip") + mvo.count.ToString ();
				break;
			case (int)rankType.win:
				m_txt_count.text = Lang.Get ("rank_win_tip") + mvo.count.ToString ();
				break;
			case (int)rankType.kill:
				m_txt_count.text = Lang.Get ("rank_kill_tip") + mvo.count.ToString ();
				break;
			}

			// State 0 and 1 get their own text and colour; any other value blanks the text but
			// keeps the previous colour.
			if (mvo.on_line_state == 0) {
				m_txt_state.text = Lang.Get ("role_state_lx");
				m_txt_state.color = on_lx;
			} else if (mvo.on_line_state == 1) {
				m_txt_state.text = Lang.Get ("role_state_zx");
				m_txt_state.color = on_zx;
			} else {
				m_txt_state.text = string.Empty;
			}

			m_baseinfo_item.isShowCountry = false;
			m_baseinfo_item.isShowMMId = false;
		}
	}

	/// <summary>
	/// Assigning this only replaces what the base info item shows; rank, count and state labels are
	/// left alone.
	/// </summary>
	public MMInfoVO mm_vo {
		get { 
			return mm_mvo;
		}
		set { 
			mm_mvo = value;
			m_baseinfo_item.vo = mm_mvo;
		}
	}
}

public class RankTabItem : ToggleTab
{
	public UILabel m_txt_title;
	rankType m_rank_type;

	/// <summary>
	/// Each ranking type maps to its localised title; a type not in the switch keeps the previous
	/// cur_title, which is still written to the label.
	/// </summary>
	public rankType rank_type {
		get { 
			return m_rank_type;
		}
		set { 
			m_rank_type = value;
			switch (m_rank_type) {
			case rankType.lv:
				cur_title = Lang.Get ("rank_lv_tip");
				break;
			case rankType.win:
				cur_title = Lang.Get ("rank_win_tip");
				break;
			case rankType.mei_li:
				cur_title = Lang.Get ("rank_mei_li_tip");
				break;
			case rankType.kill:
				cur_title = Lang.Get ("rank_kill_tip");
				break;
			case rankType.fans:
				cur_title = Lang.Get ("rank_fans_tip");
				break;
			case rankType.flower:
				cur_title = Lang.Get ("rank_flower_tip");
				break;
			case rankType.duanwei:
				cur_title = Lang.Get ("rank_duan_wei_tip");
				break;
			}
			m_txt_title.text = cur_title;
		}
	}
}
