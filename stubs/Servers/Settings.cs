// Stand-in servers: their settings file (ports, and the version the version file announces).
using System.IO;
using LitJson;

namespace Servers
{
	public class Settings
	{
		/// <summary>0 = pick a free port; the chosen one is on ServerHost afterwards.</summary>
		public int httpPort, gamePort, battlePort, udpPort;
		public string version = "1.0.0";
		public int resVersion = 1;
		/// <summary>The version file's force_update (the client's Common.isShowUpdate).</summary>
		public int forceUpdate;
		public string updateTip = "", qqGroup = "", mainTip = "";

		public static Settings Load(string path)
		{
			return JsonMapper.ToObject<Settings>(File.ReadAllText(path));
		}
	}
}
