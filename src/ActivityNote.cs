/*
 * Holds string constants naming activity notes. Each value is its constant's name in lowercase,
 * and as a const it is compiled into every caller.
 */
using UnityEngine;

public class ActivityNote
{
	public const string MV_GET_SIGN_COUNT_INFO_SUCC = "mv_get_sign_count_info_succ";

	public const string MV_GET_SIGN_COUNT_REWARD_SUCC = "mv_get_sign_count_reward_succ";

	public const string MV_GET_NEWSIGN_LIST_SUCC = "mv_get_newsign_list_succ";

	public const string MV_GET_NEWSIGN_REWARD_SUCC = "mv_get_newsign_reward_succ";

	public const string MV_ACTIVITY_INFO_BACK = "mv_activity_info_back";

	public const string VV_ACTIVITY_WIN_VO = "vv_activity_win_vo";
}
