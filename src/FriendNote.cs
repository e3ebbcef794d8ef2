/*
 * Defines three string constants used as note names, each being its own name in lowercase.
 */
using UnityEngine;

public class FriendNote
{
	public const string MV_GET_PINGBI_LIST_SUCC = "mv_get_pingbi_list_succ";

	public const string MV_SELECT_ROLE_SUCC = "mv_select_role_succ";

	public const string MV_FRIEND_CHOOSE_CHAT_BASE_INFO_BACK = "mv_friend_choose_chat_base_info_back";
}
