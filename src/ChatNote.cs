/*
 * Defines string constants used as chat note names, each valued as its name in lowercase and
 * inlined wherever it is referenced.
 */
using UnityEngine;

public class ChatNote
{
	public const string MV_CHAT_BACK_SUCC = "mv_chat_back_succ";

	public const string MV_GET_CHAT_LIST_SUCC = "mv_get_chat_list_succ";

	public const string MV_PUSH_BROAD_CAST_INFO_SUCC = "mv_push_broad_cast_info_succ";

	public const string MV_BUY_RADIO_SUCC = "mv_buy_radio_succ";

	public const string VV_CHAT_PANEL_HIDE = "vv_chat_panel_hide";

	public const string VV_OPEN_CHAT_WIN = "vv_open_chat_win";

	public const string VV_HIDE_CHAT_WIN = "vv_hide_chat_win";

	public const string MV_SEND_PRIVATE_CHAT_SUCC = "mv_send_private_chat_succ";

	/// <summary>
	/// VV_OPEN_CHAT_WIN is a prefix of this value, so only an exact string comparison tells the two
	/// apart.
	/// </summary>
	public const string VV_OPEN_CHAT_WIN_CHANGE = "vv_open_chat_win_change";

	public const string MV_DEL_TALK_ROLE_SUCC = "mv_del_talk_role_succ";

	public const string MV_CLEAR_TALK_ROLE_SUCC = "mv_clear_talk_role_succ";

	public const string MV_SEND_SYSTEM_NOTICE_INFO_SUCC = "mv_send_system_notice_info_succ";
}
