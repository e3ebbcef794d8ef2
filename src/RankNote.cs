/*
 * String keys for the four rank results noted beside them; each value is its constant name in
 * lower case.
 */
using UnityEngine;

public class RankNote
{
	public const string MV_GET_RANK_SUCC = "mv_get_rank_succ";					//成功取得排行榜
	public const string MV_GET_SEASON_RANK_SUCC = "mv_get_season_rank_succ";					//成功取得赛季排行榜
	public const string MV_GET_DUAN_WEI_HISTORY_SUCC = "mv_get_duan_wei_history_succ";					//成功取得段位历史
	public const string MV_HTTP_GET_MEI_LI_OR_FLOWER_RANK_SUCC = "mv_http_get_mei_li_or_flower_rank_succ";					//成功取得魅力或花卉排行榜
	



}
