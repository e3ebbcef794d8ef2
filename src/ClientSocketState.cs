/// <summary>
/// Flags of the game-server link. The *NewState flags are set by the client and cleared after
/// each request is encoded; the gm_* flags are player-state words.
/// </summary>
public static class ClientSocketState
{
	public static int worldTalkNewState = 0;
	public static int pmTalkNewState = 0;
	public static int sysNoticeNewState = 0;

	public static int gm_player_change_nick_update = 0;
	public static int gm_player_kuang_update = 0;

	public static void clearState()
	{
		worldTalkNewState = 0;
		pmTalkNewState = 0;
		sysNoticeNewState = 0;
	}
}
