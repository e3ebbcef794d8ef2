/*
 * Defines string constants used as game-wide note names, in prefix groups: game_, game_server_,
 * gm_, vv_, pre_load_, csvs_load_ and one uiwin_ entry. Every value but one is its constant's name
 * in lowercase. As const fields they are inlined into the code that references them, so editing a
 * value requires rebuilding that code.
 */
using UnityEngine;

public class GameNote
{
	/// <summary>
	/// These follow the same spelling as the battle_server_ constants in BattleNote but use the
	/// game_ prefix, so the two sets never collide by value.
	/// </summary>
	public const string GAME_NO_CONENTION = "game_no_conention";

	public const string GAME_AUTO_LOGIN_BATTLE = "game_auto_login_battle";

	public const string GAME_CONENT_SUCC = "game_conent_succ";

	public const string PRE_LOAD_SUCC = "pre_load_succ";

	public const string GAME_SYS_ERR = "game_sys_err";

	public const string GAME_SERVER_CONNECT_SEND = "game_server_connect_send";

	public const string GAME_SERVER_SEND = "game_server_send";

	public const string GAME_SERVER_RECIVE = "game_server_recive";

	public const string GAME_SERVER_TIMEOUT = "game_server_timeout";

	public const string NETWORK_ERROR = "network_error";

	public const string CLIENT_FORCE_UPDATE = "client_force_update";

	public const string CSVS_LOAD_SUCC = "csvs_load_succ";

	public const string GAME_PLAYERINFO_STATE_CHANGE = "game_playerinfo_state_change";

	public const string UNLOAD_SCENE_SUCC = "unload_scene_succ";

	public const string GM_GET_IP_SUCC = "gm_get_ip_succ";

	public const string GM_GET_LBS_SUCC = "gm_get_lbs_succ";

	public const string GM_NEED_GET_IP = "gm_need_get_ip";

	public const string GM_GET_URL_SUCC = "gm_get_url_succ";

	public const string GM_GET_URL_FAIL = "gm_get_url_fail";

	public const string VV_IMG_DOWN = "vv_img_down";

	public const string VV_IMG_DEL = "vv_img_del";

	public const string GM_SHOW_UPLOAD_APK = "gm_show_upload_apk";

	public const string GM_SD_NOT_SUPPORT_APK = "gm_sd_not_support_apk";

	public const string GM_UPLOAD_APK_PROGRESS = "gm_upload_apk_progress";

	public const string GM_HAS_PERMISSION = "gm_has_permission";

	/// <summary>
	/// Unlike every other value here, this one is upper case, so an exact comparison against a
	/// lowercase form would not match.
	/// </summary>
	public const string GM_FILE_LOAD_ERR = "GM_FILE_LOAD_ERR";

	public const string VV_UICHANGE_SUCC = "vv_uichange_succ";

	public const string VV_SHOW_INFO_NAV = "vv_show_info_nav";

	public const string UIWIN_MM_TOP_SHOW_TIP = "uiwin_mm_top_show_tip";

	public const string GM_PLAYER_FRIEND_UPDATE = "gm_player_friend_update";

	public const string GM_PLAYER_KUANG_UPDATE = "gm_player_kuang_update";

	public const string GM_PLAYER_ACHIEVEMENT_UPDATE = "gm_player_achievement_update";
}
