/*
 * Defines string constants used as battle note names. Each value is its constant's name in
 * lowercase, and no two values repeat, so comparing by value keeps them apart. The values fall
 * into prefix groups: battle_server_, mv_, udp_ and vv_. As const fields they are inlined into
 * referencing code, so changing a value means rebuilding that code.
 */
using UnityEngine;

public class BattleNote
{
	/// <summary>
	/// These battle_server_ constants mirror the game_ and game_server_ connection constants in
	/// GameNote, but their strings differ, so the two sets never match each other.
	/// </summary>
	public const string BATTLE_SERVER_CONENT_SUCC = "battle_server_conent_succ";

	public const string BATTLE_SERVER_CONNECT_SEND = "battle_server_connect_send";

	public const string BATTLE_SERVER_SEND = "battle_server_send";

	public const string BATTLE_SERVER_RECIVE = "battle_server_recive";

	public const string BATTLE_SERVER_NO_CONENTION = "battle_server_no_conention";

	public const string BATTLE_SERVER_SYS_ERR = "battle_server_sys_err";

	public const string MV_ROOM_HAS_END = "mv_room_has_end";

	public const string MV_UPD_RECEIVE_ENTER_ROOM = "mv_upd_receive_enter_room";

	public const string UDP_MOVE_RECEIVE = "udp_move_receive";

	public const string UDP_MY_AMMO_RECEIVE = "udp_my_ammo_receive";

	/// <summary>
	/// Its value differs from MV_SAFE_AREA_WARNING_PUSH, so the two are separate notes wherever
	/// names are compared by value.
	/// </summary>
	public const string UDP_SAFE_AREA_WARNING_PUSH = "udp_safe_area_warning_push";

	public const string UDP_PLANE_MOVE_RECEIVE = "udp_plane_move_receive";

	public const string MV_UPD_RECEIVE_SELF_HP = "mv_upd_receive_self_hp";

	public const string UDP_PING_PONG_RECEIVE = "udp_ping_pong_receive";

	public const string UDP_BLINK_CD_RECEIVE = "udp_blink_cd_receive";

	public const string MV_BATTLE_START_TO_JUMP_PUSH = "mv_battle_start_to_jump_push";

	public const string MV_SNAKE_WATHER_NUM_PUSH = "mv_snake_wather_num_push";

	public const string MV_PLAYER_DEAD_SUCC = "mv_player_dead_succ";

	public const string MV_QUIT_GAME_SUCC = "mv_quit_game_succ";

	public const string MV_BATTLE_ROOM_RANK_PUSH = "mv_battle_room_rank_push";

	public const string MV_START_WATTING_BATTLE_PUSH = "mv_start_watting_battle_push";

	public const string MV_NEW_PLAYERS_JOIN_IN_PUSH = "mv_new_players_join_in_push";

	public const string MV_APPLY_BATTLE_BACK = "mv_apply_battle_back";

	/// <summary>
	/// MV_APPLY_BATTLE_BACK and MV_APPLY_BATTLE_FAIL are distinct strings, so a consumer of one
	/// does not see the other.
	/// </summary>
	public const string MV_APPLY_BATTLE_FAIL = "mv_apply_battle_fail";

	public const string MV_CANCEL_BATTLE_BACK = "mv_cancel_battle_back";

	public const string MV_START_BATTLE_BACK = "mv_start_battle_back";

	public const string MV_SAFE_AREA_WARNING_PUSH = "mv_safe_area_warning_push";

	public const string MV_ROOM_APPLY_INFO_BACK_PUSH = "mv_room_apply_info_back_push";

	public const string MV_PLAYER_MATCH_QUIT_PUSH = "mv_player_match_quit_push";

	public const string VV_BACK_TO_MAINUI_FORM_BATTLE = "vv_back_to_mainui_form_battle";

	public const string MV_BATTLE_NEED_GO_TO_MAIN_WIN_ERR = "mv_battle_need_go_to_main_win_err";
}
