/*
 * Shared battle tuning constants: player speeds, skill cooldowns, blink distance and the distance
 * at which items show on the client.
 */
using UnityEngine;

public class BattleCommon {
	
	public const float player_run_speed = 5.5f;
	public const float player_walk_speed = 3f;
	public const float player_jump_speed = 8f;
	public const float player_aic_cd = 6f; // aic技能cd
	public const int player_blink_cd = 8;
	public const float player_blink_dis = 4f;
	public const float player_clinet_view_dis = 8f; // 物品显示距离
}
