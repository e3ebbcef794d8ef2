/*
 * String keys for six store results: skin list, role and item purchase, skin equip, the battle
 * item bag and composing; each value is the constant name in lower case.
 */
using UnityEngine;

public class StoreNote
{
	public const string MV_GET_SKIN_LIST_SUCC = "mv_get_skin_list_succ";		//成功获得皮肤列表
	public const string MV_BUY_ROLE_SUCC = "mv_buy_role_succ";		//成功购买角色
	public const string MV_BUY_ITEM_SHOP_SUCC = "mv_buy_item_shop_succ";		//成功购买道具
	public const string MV_EQUIP_SKIN_SUCC = "mv_equip_skin_succ";			//成功装备皮肤
	public const string MV_GET_PIECES_PKG_SUCC = "mv_get_pieces_pkg_succ";			//成功获取战斗道具背包
	public const string MV_COMPOSE_PIECE_SUCC = "mv_compose_piece_succ";			//成功合成战斗道具
	
	
	
}
