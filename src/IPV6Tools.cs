using System.Net;
using System.Net.Sockets;

/// <summary>
/// Turns a host name or address into the IP literal to connect to and its address family.
/// </summary>
public class IPV6Tools
{
	private static IPV6Tools _instance = null;

	public static IPV6Tools Instance()
	{
		if (_instance == null)
		{
			_instance = new IPV6Tools();
		}
		return _instance;
	}

	/// <summary>
	/// An IPv4 address is taken before an IPv6 one. A name that does not resolve is returned as it
	/// is, and the connect then fails.
	/// </summary>
	public AddressFamily getIPType(string host, int port, out string ip)
	{
		ip = host;
		IPAddress address;
		if (IPAddress.TryParse(host, out address))
		{
			return address.AddressFamily;
		}
		IPAddress[] addresses;
		try
		{
			addresses = Dns.GetHostAddresses(host);
		}
		catch (SocketException)
		{
			return AddressFamily.InterNetwork;
		}
		for (int i = 0; i < addresses.Length; i++)
		{
			if (addresses[i].AddressFamily == AddressFamily.InterNetwork)
			{
				ip = addresses[i].ToString();
				return AddressFamily.InterNetwork;
			}
		}
		if (addresses.Length > 0)
		{
			ip = addresses[0].ToString();
			return addresses[0].AddressFamily;
		}
		return AddressFamily.InterNetwork;
	}
}
