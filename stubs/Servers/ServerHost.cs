// Stand-in servers: the host that starts the HTTP service, the game server, the battle server, its
// UDP port and the image cloud on 127.0.0.1 over one World; usable in-process by tests.
using System;
using System.IO;

namespace Servers
{
	public class ServerHost
	{
		public Settings Settings;
		public World World;
		public HttpService Http;
		public GsService Game;
		public BsService Battle;
		public UdpService Udp;
		public CloudService Cloud;
		/// <summary>One line per request and reply; Console.Out unless Start was given another.</summary>
		public TextWriter Log;

		public int HttpPort { get { return Http.Port; } }
		public int GamePort { get { return Game.Port; } }
		public int BattlePort { get { return Battle.Port; } }
		public int UdpPort { get { return Udp.Port; } }
		public int CloudPort { get { return Cloud.Port; } }

		/// <summary>Ports 0 in the settings pick free ports.</summary>
		public static ServerHost Start(Settings s, TextWriter log = null)
		{
			ServerHost h = new ServerHost { Settings = s, Log = log ?? Console.Out, World = new World() };
			h.Game = new GsService(h, s.gamePort);
			h.Battle = new BsService(h, s.battlePort);
			h.Udp = new UdpService(h, s.udpPort);
			h.Cloud = new CloudService(h, s.cloudPort);
			h.Http = new HttpService(h, s.httpPort);
			return h;
		}

		public void Stop()
		{
			Http.Stop();
			Game.Stop();
			Battle.Stop();
			Udp.Stop();
			Cloud.Stop();
		}

		public void Write(string line)
		{
			lock (Log)
				Log.WriteLine(line);
		}
	}
}
