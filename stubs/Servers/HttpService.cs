// Stand-in servers: the HTTP service (net.md §4) on http://127.0.0.1:<httpPort>/: GET of files by
// [HttpGet(pattern)], POST data={"body":{...},"sid":"..."} by [Http(path)], replies
// {"errorCode":n,"data":<never null>,"state":bits}. It never redirects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using LitJson;

namespace Servers
{
	public class HttpReply
	{
		public int errorCode;
		/// <summary>Null is sent as {}.</summary>
		public JsonData data;
		/// <summary>Bits 0-3: player info, follow, fans, mutual (the client's HttpState).</summary>
		public int state;
	}

	public class HttpRequestCtx
	{
		public ServerHost Host;
		public World World { get { return Host.World; } }
		/// <summary>The path without the leading '/' ("account/loginByDevId", or a file name for GET).</summary>
		public string Path;
		/// <summary>The request's "body" object ({} for a GET).</summary>
		public JsonData Body;
		public string Sid;
		/// <summary>The player whose session Sid is, or null.</summary>
		public Role Player;

		public bool Has(string key) { return Body.IsObject && Body.ContainsKey(key) && Body[key] != null; }
		public string Str(string key) { return Has(key) ? (Body[key].IsString ? (string)Body[key] : Body[key].ToJson()) : ""; }
		public long Long(string key) { return Has(key) ? long.Parse(Str(key)) : 0; }
		public int Int(string key) { return (int)Long(key); }

		public HttpReply Ok(JsonData data = null) { return new HttpReply { data = data }; }
		public HttpReply Err(int code) { return new HttpReply { errorCode = code }; }

		public static JsonData Obj()
		{
			JsonData j = new JsonData();
			j.SetJsonType(JsonType.Object);
			return j;
		}

		public static JsonData Arr()
		{
			JsonData j = new JsonData();
			j.SetJsonType(JsonType.Array);
			return j;
		}
	}

	public class HttpService
	{
		public readonly ServerHost Host;
		public readonly int Port;
		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, MethodInfo> posts = Handlers.Table<HttpAttribute, string>(a => a.Path);
		readonly List<(HttpGetAttribute attr, MethodInfo method)> gets = Handlers.Find<HttpGetAttribute>();

		public HttpService(ServerHost host, int port)
		{
			Host = host;
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Loop();
		}

		/// <summary>http://127.0.0.1:port/ with the trailing slash.</summary>
		public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/"; } }

		public void Stop()
		{
			listener.Close();
		}

		async void Loop()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				_ = Task.Run(() => Serve(ctx));
			}
		}

		void Serve(HttpListenerContext ctx)
		{
			try
			{
				string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
				if (ctx.Request.HttpMethod == "POST")
					Answer(ctx, 200, Encoding.UTF8.GetBytes(Post(path, ReadForm(ctx.Request))));
				else
				{
					byte[] file = Get(path);
					Host.Write("[http] GET " + path + " -> " + (file == null ? 404 : 200));
					Answer(ctx, file == null ? 404 : 200, file ?? new byte[0]);
				}
			}
			catch (Exception e)
			{
				Host.Write("[http] " + ctx.Request.Url + " failed: " + e);
				try { Answer(ctx, 500, new byte[0]); } catch (Exception) { }
			}
		}

		static void Answer(HttpListenerContext ctx, int status, byte[] bytes)
		{
			ctx.Response.StatusCode = status;
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		/// <summary>The form's data field (application/x-www-form-urlencoded), or "".</summary>
		static string ReadForm(HttpListenerRequest req)
		{
			string text = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
			foreach (string pair in text.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0 && WebUtility.UrlDecode(pair.Substring(0, eq)) == "data")
					return WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return "";
		}

		byte[] Get(string name)
		{
			foreach ((HttpGetAttribute a, MethodInfo m) in gets)
			{
				int star = a.Pattern.IndexOf('*');
				string head = a.Pattern.Substring(0, star), tail = a.Pattern.Substring(star + 1);
				if (name.Length >= head.Length + tail.Length && name.StartsWith(head) && name.EndsWith(tail))
					lock (Host.World)
						return (byte[])Handlers.Call(m, new HttpRequestCtx { Host = Host, Path = name, Body = HttpRequestCtx.Obj(), Sid = "" });
			}
			return null;
		}

		string Post(string path, string data)
		{
			HttpReply reply;
			lock (Host.World)
			{
				JsonData req = data == "" ? HttpRequestCtx.Obj() : JsonMapper.ToObject(data);
				HttpRequestCtx c = new HttpRequestCtx { Host = Host, Path = path };
				c.Body = req.IsObject && req.ContainsKey("body") && req["body"] != null ? req["body"] : HttpRequestCtx.Obj();
				c.Sid = req.IsObject && req.ContainsKey("sid") && req["sid"] != null ? req["sid"].ToString() : "";
				c.Player = Host.World.BySid(c.Sid);
				if (posts.TryGetValue(path, out MethodInfo m))
				{
					try
					{
						reply = (HttpReply)Handlers.Call(m, c);
					}
					catch (Exception e)
					{
						Host.Write("[http] " + Handlers.Describe(m) + " failed: " + e);
						reply = c.Err(1);
					}
				}
				else
				{
					Host.Write("[http] no handler for " + path);
					reply = c.Err(1);
				}
				Social.State(c, reply);
			}
			Host.Write("[http] " + path + " -> " + reply.errorCode);
			JsonData j = new JsonData();
			j["errorCode"] = reply.errorCode;
			j["data"] = reply.data ?? HttpRequestCtx.Obj();
			j["state"] = reply.state;
			return j.ToJson();
		}
	}
}
