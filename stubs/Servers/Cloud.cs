// Stand-in servers: the image cloud the photos live in (http://<bucket>-<appid>.image.myqcloud.com/<fileId>,
// AsyncImageDownload). The client reaches it as the HTTP proxy that http_proxy names (127.0.0.1:<cloudPort>),
// so it reads proxy requests ("GET http://host/path HTTP/1.1"). A POST or PUT (the device's photo picker)
// keeps the body under the host and file id; a GET of it (the imageView2 query asks for a size, which is
// not applied) answers with it. Every photo of the seeded world holds the blank placeholder (no art).
// Any other host: 502, nothing is forwarded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace Servers
{
	public partial class World
	{
		/// <summary>The image cloud's pictures by "host/fileId".</summary>
		public Dictionary<string, byte[]> Pictures;
	}

	public class CloudService
	{
		public const string HostTail = ".image.myqcloud.com";
		public readonly ServerHost Host;
		public readonly int Port;
		readonly TcpListener listener;

		public CloudService(ServerHost host, int port)
		{
			Host = host;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true, Name = "Cloud" }.Start();
		}

		/// <summary>After the photos are seeded: each one's picture under the host the version file names.</summary>
		[Seed(20)]
		static void SeedPictures(World w)
		{
			w.Pictures = new Dictionary<string, byte[]>();
			byte[] blank = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "Img", "none", "none.png"));
			foreach (Role r in w.Roles)
				foreach (Photo p in r.photos)
					w.Pictures[Files.AccessBucket + "-" + Files.AccessAppId + HostTail + "/" + p.path] = blank;
		}

		public void Stop()
		{
			listener.Stop();
		}

		void AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		/// <summary>One request a connection (the reply says Connection: close).</summary>
		void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					Stream s = new BufferedStream(client.GetStream());
					string[] line = ReadLine(s).Split(' ');
					string hostHeader = "";
					int length = 0;
					for (string h = ReadLine(s); h != ""; h = ReadLine(s))
					{
						int colon = h.IndexOf(':');
						string name = colon < 0 ? "" : h.Substring(0, colon).Trim().ToLowerInvariant(), value = colon < 0 ? "" : h.Substring(colon + 1).Trim();
						if (name == "host")
							hostHeader = value;
						else if (name == "content-length")
							length = int.Parse(value);
					}
					byte[] body = new byte[length];
					for (int n = 0, got; n < length; n += got)
						if ((got = s.Read(body, n, length - n)) == 0)
							throw new EndOfStreamException();
					Uri uri = line[1].StartsWith("http://") ? new Uri(line[1]) : new Uri("http://" + hostHeader + line[1]);
					int status = Handle(line[0], uri, body, out byte[] reply);
					Host.Write("[cloud] " + line[0] + " " + uri.Host + uri.AbsolutePath + " -> " + status);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 404 ? "Not Found" : "Bad Gateway")
						+ "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
					s.Write(head, 0, head.Length);
					s.Write(reply, 0, reply.Length);
					s.Flush();
				}
				catch (Exception e)
				{
					Host.Write("[cloud] failed: " + e.Message);
				}
			}
		}

		/// <summary>An upload answers as the client reads it: {code, message, data:{download_url, fileid}}.</summary>
		int Handle(string method, Uri uri, byte[] body, out byte[] reply)
		{
			reply = new byte[0];
			if (!uri.Host.EndsWith(HostTail))
				return 502;
			string key = uri.Host + uri.AbsolutePath;
			lock (Host.World)
			{
				if (method == "POST" || method == "PUT")
				{
					Host.World.Pictures[key] = body;
					JsonData data = new JsonData(), j = new JsonData();
					data["download_url"] = "http://" + key;
					data["fileid"] = uri.AbsolutePath.Substring(1);
					j["code"] = 0;
					j["message"] = "SUCCESS";
					j["data"] = data;
					reply = Encoding.UTF8.GetBytes(j.ToJson());
					return 200;
				}
				if (method != "GET" || !Host.World.Pictures.TryGetValue(key, out byte[] picture))
					return 404;
				reply = picture;
				return 200;
			}
		}

		static string ReadLine(Stream s)
		{
			StringBuilder b = new StringBuilder();
			for (int c = s.ReadByte(); c != '\n'; c = s.ReadByte())
			{
				if (c < 0)
					throw new EndOfStreamException();
				if (c != '\r')
					b.Append((char)c);
			}
			return b.ToString();
		}
	}
}
