/// <summary>
/// Finds the player's city from the IP address.
/// </summary>
public class IpInfo
{
	public void getIP()
	{
		Common.city = DeviceServices.GetCityByIP();
		Common.facade.SendNotification(GameNote.GM_GET_IP_SUCC);
	}
}
