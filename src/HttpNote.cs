/*
 * String keys for HTTP client states and results. They cover sending, receiving, argument, request
 * and identity errors, plus successes for account, follow, head icon and ring, like, location,
 * sex, flower and rank calls, and two player info push keys. Each value is its constant name in
 * lower case, except the head icon list key. All values are distinct.
 */
using UnityEngine;

/// <summary>
/// http注册用的常量
/// </summary>
public class HttpNote
{
	/// <summary>
	/// Keys are matched as strings, so any new constant needs a value no other key in this class
	/// uses.
	/// </summary>
	public const string M_HTTPCLIENT_SENDING = "m_httpclient_sending";				//http发送中（仅用于显示loading等待框）
	public const string M_HTTPCLIENT_RECEIVED = "m_httpclient_received";			//http成功接收数据，可用于取消loading等待框
	public const string M_HTTPCLIENT_ARGS_ERR = "m_httpclient_args_err";			//http请求参数错误
	public const string M_HTTPCLIENT_WWW_ERR = "m_httpclient_www_err";				//http请求失败
	public const string M_HTTPCLIENT_SID_ERR = "m_httpclient_sid_err";				//http请求身份验证失败（可根据实际需求做处理）
	public const string M_HTTPCLIENT_CREATE_ROLE_SUCC = "m_httpclient_create_role_succ";				//http创建角色操作成功

	public const string M_HTTP_SEND_VERIFY_CODE_SUCC = "m_http_send_verify_code_succ";				//http发送验证码成功
	public const string M_HTTP_CHECK_PHONE_STATE_OK_SUCC = "m_http_check_phone_state_ok_succ";				//http检查手机号是否可用成功
	public const string M_HTTP_CHECK_BIND_PHONE_SUCC = "m_http_check_bind_phone_succ";				//http手机号绑定验证成功
	public const string M_HTTP_SET_PWD_SUCC = "m_http_set_pwd_succ";				//http发送设置密码成功
	public const string M_HTTP_LOGIN_NO_ROLE_NEED_CREATE = "m_http_login_no_role_need_create";				//账号验证成功，但未有角色，需核实昵称和创建角色
	
	public const string M_HTTPCLIENT_GET_PALYER_INFO_SUCC = "m_httpclient_get_palyer_info_succ";
	public const string M_HTTPCLIENT_GET_PALYER_INFO_BY_MMID_SUCC = "m_httpclient_get_palyer_info_by_mmid_succ";
	
	public const string M_GET_HTTP_FOLLOW_LIST_SUCC="m_get_http_follow_list_succ";
	public const string M_GET_HTTP_FANS_LIST_SUCC="m_get_http_fans_list_succ";
	public const string M_GET_HTTP_EACH_OTHER_LIST_SUCC="m_get_http_each_other_list_succ";
	public const string M_HTTP_FOLLOW_STATE_CHANGE_SUCC="m_http_follow_state_change_succ";
	
	
	public const string M_HTTP_GET_HEAD_KUANG_LIST_BY_MMID_SUCC="m_http_get_head_kuang_list_by_mmid_succ";
	public const string M_HTTP_SET_CHANGE_HEAD_KUANG_SUCC="m_http_set_change_head_kuang_succ";

	public const string M_HTTP_GET_HEAD_ICON_LIST_BY_MMID_SUCC="m_http_get_head_icon_list_by_mmId_succ";
	public const string M_HTTP_SET_CHANGE_HEAD_ICON_SUCC="m_http_set_change_head_icon_succ";
	
	
	public const string M_HTTP_SET_DIANZAN_SUCC="m_http_set_dianzan_succ";

	public const string M_HTTP_IP_CHANGE_SUCC="m_http_ip_change_succ";
	public const string M_HTTP_SEX_CHANGE_SUCC="m_http_sex_change_succ";
	
	public const string M_HTTP_RECIVE_FLOWER_RECORD_LIST_SUCC="m_http_recive_flower_record_list_succ";
	public const string M_HTTP_GET_MEILI_RANK_FOR_ONE_PERSON_LIST_SUCC="m_http_get_meili_rank_for_one_person_list_succ";
	
	/// <summary>
	/// The two push keys use state rather than succ in their values.
	/// </summary>
	public const string M_HTTP_STATE_PLAYER_INFO_UPDATE_PUSH="m_http_state_player_info_update_push";
	public const string M_HTTP_STATE_PLAYER_INFO_SOCIAL_PUSH="m_http_state_player_info_social_push";

}
