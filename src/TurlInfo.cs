/// <summary>
/// Turns the player's share URL into a short link, kept in Common.self_turl.
/// </summary>
public class TurlInfo
{
	public void getURL(string longurl)
	{
		string turl = DeviceServices.ShortenUrl(longurl);
		if (string.IsNullOrEmpty(turl))
		{
			Common.facade.SendNotification(GameNote.GM_GET_URL_FAIL);
			return;
		}
		Common.self_turl = turl;
		Common.facade.SendNotification(GameNote.GM_GET_URL_SUCC);
	}
}
