// Stand-in for Unity's WWW and WWWForm: real HTTP GET/POST and file:// reads, run in the background,
// through the proxy that the standard http_proxy and no_proxy variables name (read at each request).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// http_proxy (or HTTP_PROXY) for http:// URLs, except for the hosts no_proxy lists (a name, or a domain
	// it ends in; "*" for all).
	class EnvProxy : System.Net.IWebProxy
	{
		static string Var(string name) => Environment.GetEnvironmentVariable(name) ?? Environment.GetEnvironmentVariable(name.ToUpperInvariant()) ?? "";
		public System.Net.ICredentials Credentials { get; set; }
		public Uri GetProxy(Uri destination) => new Uri(Var("http_proxy"));
		public bool IsBypassed(Uri host) => host.Scheme != "http" || Var("http_proxy") == ""
			|| Var("no_proxy").Split(',').Select(n => n.Trim().TrimStart('.')).Any(n => n == "*" || n != "" && (host.Host == n || host.Host.EndsWith("." + n)));
	}

	public class WWW : CustomYieldInstruction
	{
		internal static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false, Proxy = new EnvProxy() });

		volatile bool done;
		volatile float loaded;
		string err, txt;
		byte[] data;
		Texture2D tex;
		AssetBundle bundle;
		bool bundleRead;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Task.Run(() => Fetch(form));
		}

		/// <summary>
		/// The version is ignored and nothing is cached, so each call downloads again, whereas
		/// Unity keeps the asset bundle in its cache under that version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
		public static string EscapeURL(string s) => Uri.EscapeDataString(s);
		public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

		public string url { get; }
		public bool isDone => done;
		public float progress => done ? 1f : loaded;
		public override bool keepWaiting => !done;
		public string error => done ? err : null;
		public byte[] bytes => done ? data ?? new byte[0] : new byte[0];
		public string text
		{
			get
			{
				if (!done) return "";
				if (txt == null) using (var r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true)) txt = r.ReadToEnd();
				return txt;
			}
		}
		public Texture2D texture
		{
			get
			{
				if (tex == null && done) { var d = bytes; ImageSize(d, out int w, out int h); tex = new Texture2D(w, h) { data = d }; }
				return tex;
			}
		}
		public AssetBundle assetBundle
		{
			get
			{
				if (!bundleRead && done) { bundleRead = true; bundle = AssetBundle.FromBytes(bytes); }
				return bundle;
			}
		}

		async Task Fetch(WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = url.Substring(7);
					while (path.StartsWith("//")) path = path.Substring(1);
					data = await File.ReadAllBytesAsync(Uri.UnescapeDataString(path));
				}
				else
				{
					var req = new System.Net.Http.HttpRequestMessage(form == null ? System.Net.Http.HttpMethod.Get : System.Net.Http.HttpMethod.Post, url);
					if (form != null) req.Content = new System.Net.Http.FormUrlEncodedContent(form.fields);
					using (var resp = await client.SendAsync(req, System.Net.Http.HttpCompletionOption.ResponseHeadersRead))
					{
						long total = resp.Content.Headers.ContentLength ?? -1;
						var ms = new MemoryStream();
						using (var s = await resp.Content.ReadAsStreamAsync())
						{
							var buf = new byte[16384];
							int n;
							while ((n = await s.ReadAsync(buf, 0, buf.Length)) > 0)
							{
								ms.Write(buf, 0, n);
								if (total > 0) loaded = Math.Min(0.99f, (float)ms.Length / total);
							}
						}
						data = ms.ToArray();
						if ((int)resp.StatusCode >= 400) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				err = string.IsNullOrEmpty(e.Message) ? e.GetType().Name : e.Message;
			}
			done = true;
		}

		// Width and height from a PNG or JPEG header; 1x1 when neither is found.
		static void ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 1;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
				h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
				return;
			}
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return;
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) { i++; continue; }
				byte m = d[i + 1];
				if (m == 0xFF) { i++; continue; }
				int len = d[i + 2] << 8 | d[i + 3];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					h = d[i + 5] << 8 | d[i + 6];
					w = d[i + 7] << 8 | d[i + 8];
					return;
				}
				i += 2 + len;
			}
		}
	}
}
