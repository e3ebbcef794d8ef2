// Stand-in servers: the battle server (TCP, net.md §3.5): [Bs(id)] handlers, frames without the
// state word.
namespace Servers
{
	/// <summary>A battle-server connection; partial, so the battle task adds its per-connection fields.</summary>
	public partial class BsConn : Conn
	{
		/// <summary>The player this link belongs to, once a handler knows it, or null.</summary>
		public Role Player;

		public override string Tag { get { return "bs"; } }
		protected override int? StateWord { get { return null; } }
	}

	public class BsService : FrameService<BsConn>
	{
		public BsService(ServerHost host, int port) : base(host, port, Handlers.Table<BsAttribute, int>(a => a.Id)) { }

		public BsConn ConnOf(Role player)
		{
			foreach (BsConn c in Conns)
				if (c.Player == player)
					return c;
			return null;
		}
	}
}
