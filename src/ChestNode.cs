/*
 * Defines five string constants used as note names, each valued as its own name in lowercase and
 * inlined wherever it is referenced.
 */
using UnityEngine;

public class ChestNode
{
	public const string MV_GET_HOMEPAGE_BOX_LIST_SUCC = "mv_get_homepage_box_list_succ";

	public const string MV_HOMEPAGE_BOX_DAO_JI_SHI_SUCC = "mv_homepage_box_dao_ji_shi_succ";

	public const string MV_HOMEPAGE_BOX_DAO_JI_SHI_OTHER_OPEN = "mv_homepage_box_dao_ji_shi_other_open";

	public const string MV_HOMEPAGE_BOX_REWARD_SUCC = "mv_homepage_box_reward_succ";

	public const string MV_BUY_MAGIC_BOX_REWARD_SUCC = "mv_buy_magic_box_reward_succ";
}
