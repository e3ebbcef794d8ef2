// Stand-in servers: the game server (TCP, net.md §3.4): [Gs(id)] handlers, replies carrying the
// trailing state word, and pushes to one or all logged-in players.
using System.Collections.Generic;

namespace Servers
{
	/// <summary>A game-server connection; partial, so later tasks add their per-connection fields.</summary>
	public partial class GsConn : Conn
	{
		/// <summary>The logged-in player (set by 200 C2GSLoginAsk), or null.</summary>
		public Role Player;
		/// <summary>The player's coins, diamonds, horns, flowers, level, exp and skins as last sent.</summary>
		string sentValues;

		public override string Tag { get { return "gs"; } }

		/// <summary>
		/// The trailing state word of every frame: bit 0 in the first frame after the player's
		/// values changed, bit 1 while the next nickname change is free (101 answers 0). No stand-in
		/// grants a head ring, so bit 2 stays 0.
		/// </summary>
		protected override int? StateWord
		{
			get
			{
				if (Player == null)
					return 0;
				Role r = Player;
				string values = string.Join(",", r.coin, r.rmb, r.xiaolaba, r.flowerNum, r.level, r.exp, string.Join(";", r.skins));
				int changed = sentValues != null && sentValues != values ? 1 : 0;
				sentValues = values;
				return changed | (r.nickChanges == 0 ? 2 : 0);
			}
		}
	}

	public class GsService : FrameService<GsConn>
	{
		public GsService(ServerHost host, int port) : base(host, port, Handlers.Table<GsAttribute, int>(a => a.Id)) { }

		/// <summary>The connection the player is logged in on, or null.</summary>
		public GsConn ConnOf(Role player)
		{
			foreach (GsConn c in Conns)
				if (c.Player == player)
					return c;
			return null;
		}

		/// <summary>Pushes to one player; false when the player is not connected.</summary>
		public bool Push(Role player, int msgId, IRemoteStruct st)
		{
			GsConn c = ConnOf(player);
			if (c != null)
				c.Push(msgId, st);
			return c != null;
		}

		/// <summary>Pushes to every logged-in player.</summary>
		public void PushAll(int msgId, IRemoteStruct st)
		{
			foreach (GsConn c in Conns)
				if (c.Player != null)
					c.Push(msgId, st);
		}
	}
}
