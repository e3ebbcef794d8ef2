// Stand-in for the device and outside services behind the location, IP-to-city and short-link bridges.

/// <summary>
/// No location service here; the IP lookup answers "Local"; the short-link service returns the
/// long URL as it is.
/// </summary>
public static class DeviceServices
{
	public static bool TryGetCity(out string city)
	{
		city = null;
		return false;
	}

	public static string GetCityByIP()
	{
		return "Local";
	}

	public static string ShortenUrl(string longurl)
	{
		return longurl;
	}
}
