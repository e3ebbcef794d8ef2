// Stand-in servers: the battle server's UDP port (net.md §3.6): datagrams i16 opcode | payload,
// dispatched to the [Udp(opcode)] handlers. There is no session token: handlers key by Remote.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using GalleNo;

namespace Servers
{
	/// <summary>One received datagram; Reader stands after the opcode.</summary>
	public class UdpCtx
	{
		public ServerHost Host;
		public World World { get { return Host.World; } }
		public IPEndPoint Remote;
		public int Opcode;
		public GBinaryReader Reader;

		/// <summary>Sends [opcode][payload] back to the sender.</summary>
		public void Send(int opcode, GBinaryWriter payload = null)
		{
			Host.Udp.SendTo(Remote, opcode, payload);
		}
	}

	public class UdpService
	{
		public readonly ServerHost Host;
		public readonly int Port;
		readonly UdpClient udp;
		readonly Dictionary<int, MethodInfo> handlers = Handlers.Table<UdpAttribute, int>(a => a.Id);

		public UdpService(ServerHost host, int port)
		{
			Host = host;
			udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
			Port = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
			new Thread(ReceiveLoop) { IsBackground = true, Name = "UdpService" }.Start();
		}

		public void SendTo(IPEndPoint to, int opcode, GBinaryWriter payload = null)
		{
			GBinaryWriter w = new GBinaryWriter();
			w.WriteShort(opcode);
			if (payload != null)
				w.buff.AddRange(payload.buff);
			Host.Write("[udp] -> " + opcode + " " + to);
			try
			{
				udp.Send(w.buff.ToArray(), w.buff.Count, to);
			}
			catch (Exception)
			{
			}
		}

		volatile bool stopped;

		public void Stop()
		{
			stopped = true;
			udp.Close();
		}

		void ReceiveLoop()
		{
			while (true)
			{
				IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
				byte[] data;
				try
				{
					data = udp.Receive(ref from);
				}
				catch (Exception)
				{
					if (stopped)
						return;
					continue;
				}
				if (data.Length < 2)
					continue;
				UdpCtx c = new UdpCtx { Host = Host, Remote = from, Reader = new GBinaryReader(data) };
				c.Opcode = c.Reader.ReadShort();
				Host.Write("[udp] <- " + c.Opcode + " " + from);
				lock (Host.World)
				{
					if (!handlers.TryGetValue(c.Opcode, out MethodInfo m))
					{
						Host.Write("[udp] no handler for " + c.Opcode);
						continue;
					}
					try
					{
						Handlers.Call(m, c);
					}
					catch (Exception e)
					{
						Host.Write("[udp] " + Handlers.Describe(m) + " failed: " + e);
					}
				}
			}
		}
	}
}
