/// <summary>
/// Bits 0-3 of the state word of the last HTTP reply (HttpClient).
/// </summary>
public static class HttpState
{
	public static int mm_http_player_info_update = 0;
	public static int mm_http_player_follow_update = 0;
	public static int mm_http_player_fans_update = 0;
	public static int mm_http_player_follow_eachother_update = 0;
}
