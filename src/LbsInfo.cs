/// <summary>
/// Finds the player's city from the device location. Without a location it asks for the IP
/// lookup instead (gm_need_get_ip).
/// </summary>
public class LbsInfo
{
	public void getLbs()
	{
		string city;
		if (DeviceServices.TryGetCity(out city))
		{
			Common.city = city;
			Common.facade.SendNotification(GameNote.GM_GET_LBS_SUCC);
		}
		else
		{
			Common.facade.SendNotification(GameNote.GM_NEED_GET_IP);
		}
	}
}
