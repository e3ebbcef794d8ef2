// Stand-in servers: the console program. Loads settings.json (args[0] or beside the program), starts
// the servers and runs until killed or standard input says "quit".
using System;
using System.IO;
using System.Threading;

namespace Servers
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string path = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.json");
			ServerHost host = ServerHost.Start(Settings.Load(path));
			host.Write("[servers] http " + host.Http.BaseUrl + " gs " + host.GamePort + " bs " + host.BattlePort + " udp " + host.UdpPort + " cloud " + host.CloudPort);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "quit")
				{
					host.Stop();
					return;
				}
			}
			// Standard input closed (started in the background): run until killed.
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
