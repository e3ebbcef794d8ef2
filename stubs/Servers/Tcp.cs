// Stand-in servers: the common part of the game and battle servers, a TCP listener whose
// connections read request frames and dispatch them to the [Gs]/[Bs] handlers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Servers
{
	/// <summary>One client connection. Handlers answer the request being handled with Reply/Error.</summary>
	public abstract class Conn
	{
		public ServerHost Host;
		public World World { get { return Host.World; } }
		public IPEndPoint Remote;
		/// <summary>The msgId of the request being handled.</summary>
		public int RequestId;
		internal TcpClient client;
		readonly object sendLock = new object();

		/// <summary>"gs" or "bs", for the log.</summary>
		public abstract string Tag { get; }
		/// <summary>The state word appended to every frame (game server), or null (battle server).</summary>
		protected abstract int? StateWord { get; }

		public void Reply(IRemoteStruct st) { Send(RequestId, 0, st); }
		public void Error(int err) { Send(RequestId, err, null); }
		public void Push(int msgId, IRemoteStruct st) { Send(msgId, 0, st); }

		public void Send(int msgId, int err, IRemoteStruct st)
		{
			SendRaw(msgId, err, err == 0 ? Wire.Encode(st) : null, err == 0 ? st?.GetType().Name : "err " + err);
		}

		/// <summary>A frame whose struct bytes the caller wrote itself (5010 is read raw by the client).</summary>
		public void SendRaw(int msgId, int err, byte[] structBytes, string what = "raw")
		{
			byte[] frame = Wire.Frame(msgId, err, structBytes, StateWord);
			Host.Write("[" + Tag + "] -> " + msgId + " " + what);
			lock (sendLock)
			{
				try
				{
					client.GetStream().Write(frame, 0, frame.Length);
				}
				catch (Exception)
				{
				}
			}
		}

		public void Close()
		{
			client.Close();
		}
	}

	public abstract class FrameService<C> where C : Conn, new()
	{
		public readonly ServerHost Host;
		public readonly int Port;
		readonly TcpListener listener;
		readonly Dictionary<int, MethodInfo> handlers;
		readonly List<C> conns = new List<C>();

		protected FrameService(ServerHost host, int port, Dictionary<int, MethodInfo> handlers)
		{
			Host = host;
			this.handlers = handlers;
			foreach (KeyValuePair<int, MethodInfo> h in handlers)
			{
				ParameterInfo[] ps = h.Value.GetParameters();
				Type ask = Wire.SenderType(h.Key);
				if (ps.Length != 2 || !ps[0].ParameterType.IsAssignableFrom(typeof(C)) || ask == null || ps[1].ParameterType != ask)
					throw new InvalidOperationException(Handlers.Describe(h.Value) + " must be (" + typeof(C).Name + ", " + (ask == null ? "<no request class " + h.Key + ">" : ask.Name) + ")");
			}
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true, Name = typeof(C).Name }.Start();
		}

		/// <summary>The open connections (a copy).</summary>
		public List<C> Conns
		{
			get { lock (conns) return new List<C>(conns); }
		}

		public void Stop()
		{
			listener.Stop();
			foreach (C c in Conns)
				c.Close();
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
				client.NoDelay = true;
				C c = new C { Host = Host, client = client, Remote = (IPEndPoint)client.Client.RemoteEndPoint };
				lock (conns)
					conns.Add(c);
				new Thread(() => Serve(c)) { IsBackground = true }.Start();
			}
		}

		void Serve(C c)
		{
			Host.Write("[" + c.Tag + "] connected " + c.Remote);
			try
			{
				while (Wire.Read(c.client.GetStream(), out int msgId, out byte[] body))
				{
					Type ask = Wire.SenderType(msgId);
					Host.Write("[" + c.Tag + "] <- " + msgId + " " + (ask == null ? "?" : ask.Name));
					lock (Host.World)
					{
						c.RequestId = msgId;
						if (!handlers.TryGetValue(msgId, out MethodInfo m))
						{
							Host.Write("[" + c.Tag + "] no handler for " + msgId);
							c.Error(1);
							continue;
						}
						try
						{
							Handlers.Call(m, c, Wire.Decode(msgId, body));
						}
						catch (Exception e)
						{
							Host.Write("[" + c.Tag + "] " + Handlers.Describe(m) + " failed: " + e);
							c.Error(1);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			lock (conns)
				conns.Remove(c);
			c.Close();
			Host.Write("[" + c.Tag + "] closed " + c.Remote);
			lock (Host.World)
				Handlers.CallAll<ConnClosedAttribute>(c);
		}
	}
}
