// Stand-in servers: the files the client downloads before login: the version file
// clientver_<plat>_<ver>.txt (AssetsManager.setConfigsFromVerconfig) and the registry bundle
// registry_<plat>_<verint>_<resVer>.pkg (AssetsManager.ParseRegistry).
using System.IO;
using System.IO.Compression;
using System.Text;
using LitJson;

namespace Servers
{
	static class Files
	{
		/// <summary>The image cloud's bucket and app id (its host is &lt;bucket&gt;-&lt;appid&gt;.image.myqcloud.com).</summary>
		public const string AccessBucket = "local";
		public const int AccessAppId = 1;

		/// <summary>Points the game server, the HTTP service and the resource host at this host.</summary>
		[HttpGet("clientver_*.txt")]
		static byte[] Version(HttpRequestCtx c)
		{
			Settings s = c.Host.Settings;
			string self = c.Host.Http.BaseUrl;
			JsonData j = new JsonData();
			j["ver"] = s.version;
			j["resVer"] = s.resVersion;
			j["host"] = "127.0.0.1";
			j["port"] = c.Host.GamePort;
			j["appurl"] = self;
			j["update_tip"] = s.updateTip;
			j["force_update"] = s.forceUpdate;
			j["open_free"] = 0;
			j["phote_quality"] = 75;
			j["phote_w"] = 640;
			j["phote_small_w"] = 160;
			j["phote_team_w"] = 320;
			j["download_name"] = "game.apk";
			j["download_size"] = "0";
			j["downloadurl"] = self + "game.apk";
			j["access_appid"] = AccessAppId;
			j["access_bucket"] = AccessBucket;
			j["m_mm_http_url"] = self;
			j["qq_qun"] = s.qqGroup;
			j["main_show_tip"] = s.mainTip;
			j["res_host"] = self;
			return Encoding.UTF8.GetBytes(j.ToJson());
		}

		/// <summary>
		/// A zip with one entry "registry": [ver, resVer, []] (no resource to update). Only the
		/// registry of the announced version and resource version exists.
		/// </summary>
		[HttpGet("registry_*.pkg")]
		static byte[] Registry(HttpRequestCtx c)
		{
			Settings s = c.Host.Settings;
			string[] parts = c.Path.Substring(0, c.Path.Length - 4).Split('_');
			if (parts.Length < 3 || parts[parts.Length - 2] != new GameVerStruct(s.version).ToMarkInt().ToString() || parts[parts.Length - 1] != s.resVersion.ToString())
				return null;
			JsonData root = HttpRequestCtx.Arr();
			root.Add(s.version);
			root.Add(s.resVersion);
			root.Add(HttpRequestCtx.Arr());
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			using (StreamWriter w = new StreamWriter(zip.CreateEntry("registry").Open()))
				w.Write(root.ToJson());
			return ms.ToArray();
		}
	}
}
