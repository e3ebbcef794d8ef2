/*
 * String keys for socket results and view events. They cover nickname, login, role creation,
 * nickname changes, verification codes, password reset, the social tab, role lookups, doodle
 * delete and upload, photo upload, share, gifts, the black list and fans chat state. Each value is
 * its constant name in lower case, with the MV or VV prefix kept.
 */
using UnityEngine;

/// <summary>
/// ws注册用的常量
/// </summary>
public class InfoNote
{
	public const string MV_GET_NICKNAME_SUCC = "mv_get_nickname_succ";			//成功得到角色昵称
	public const string MV_LOGIN_GS_SUCC = "mv_login_gs_succ";				//成功登陆GS
	public const string MV_CREATE_ROLE_SUCC = "mv_create_role_succ";				//成功创建角色
	/// <summary>
	/// Success and failure of role creation are separate strings, as are fix code and doodle
	/// delete, so a check for one value never matches the other.
	/// </summary>
	public const string MV_CREATE_ROLE_FAIL = "mv_create_role_fail";				//创建角色失败
	public const string MV_ROLE_INFO_SUCC = "mv_role_info_succ";				//成功取得部分角色信息
	
	public const string VV_INFO_GET_WAIT_ZD_INVIT = "vv_info_get_wait_zd_invit";				//有好友邀请组队
	
	public const string MV_CHANGE_NICK_SUCC = "mv_change_nick_succ";				//成功修改昵称
	public const string MV_CHANGE_NICK_PRICE_SUCC = "mv_change_nick_price_succ";				//成功得到修改昵称价格
	
	public const string MV_GET_CODE_SUCC = "mv_get_code_succ";				//成功获取验证码
	public const string MV_REGISTER_VALIDATION_SUCC = "mv_register_validation_succ";				//注册验证码成功
	public const string MV_FIX_CODE_SUCC = "mv_fix_code_succ";				//修改密码验证码成功
	public const string MV_FIX_CODE_FAIL = "mv_fix_code_fail";				//修改密码验证码失败
	public const string MV_RESET_PWD_SUCC = "mv_reset_pwd_succ";				//修改密码成功
	public const string MV_BIND_VALIDATION_SUCC = "mv_bind_validation_succ";				//绑定验证码成功
	public const string VV_SOCIAL_TAB_CHANGE = "vv_social_tab_change";				//社交面板Tab改变
	public const string MV_GET_ROLE_BY_ID_SUCC = "mv_get_role_by_id_succ";				//成功通过ID取得角色信息
	public const string MV_GET_ROLE_BATTLE_INFO_BY_ID_SUCC = "mv_get_role_battle_info_by_id_succ";				//成功通过ID取得角色战绩信息
	
	public const string MV_DELETE_DIY_PICID_SUCC = "mv_delete_diy_picid_succ";				//成功删除涂鸦
	public const string MV_DELETE_DIY_PICID_FAIL = "mv_delete_diy_picid_fail";				//删除涂鸦失败
	
	public const string MV_GET_TST_CODE_SUCC = "mv_get_tst_code_succ";				//成功获得tst验证码
	public const string MV_UPLOAD_SUCCESS_SUCC = "mv_upload_success_succ";				//成功上传涂鸦成功
	public const string VV_PHOTO_UPLOAD_BACK = "vv_photo_upload_back";				//照片上传成功
	
	public const string MV_REFRESH_ROLE_INFO_SUCC = "mv_refresh_role_info_succ";				//刷新角色信息成功
	 public const string VV_SHARE_SUCC = "vv_share_succ";				//成功分享到朋友圈
	 
	 public const string MV_SEND_FLOWER_SUCC = "mv_send_flower_succ";				//成功赠予礼物
	 
	 public const string MV_BLACK_LIST_OPTION_SUCC = "mv_black_list_option_succ";				//加黑名单

	public const string MV_GET_SHARE_DATA_SUCC = "mv_get_share_data_succ";				//取得分享用数据
	public const string MV_SET_FANS_CHAT_STATE_SUCC = "mv_set_fans_chat_state_succ";				//成功设置粉丝聊天状态
	public const string MV_GET_FANS_CHAT_STATE_SUCC = "mv_get_fans_chat_state_succ";				//成功取得粉丝聊天状态

	
	
}
