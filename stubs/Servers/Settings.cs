// Stand-in servers: their settings file (ports, the version the version file announces, the key
// that signs login proofs).
using System.IO;
using LitJson;

namespace Servers
{
	public class Settings
	{
		/// <summary>0 = pick a free port; the chosen one is on ServerHost afterwards. cloudPort is the
		/// image cloud's, which the client's http_proxy names.</summary>
		public int httpPort, gamePort, battlePort, udpPort, cloudPort;
		public string version = "1.0.0";
		public int resVersion = 1;
		/// <summary>The version file's force_update (the client's Common.isShowUpdate).</summary>
		public int forceUpdate;
		public string updateTip = "", qqGroup = "", mainTip = "";
		/// <summary>Signs the login proofs, so a proof stays valid after the servers restart.</summary>
		public string proofKey = "local-proof-key";

		public static Settings Load(string path)
		{
			return JsonMapper.ToObject<Settings>(File.ReadAllText(path));
		}
	}
}
