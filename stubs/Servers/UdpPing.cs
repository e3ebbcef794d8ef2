// Stand-in servers: the battle link's UDP ping (opcode 20000 every 2 s, net.md §3.6), answered with
// an empty 20000 so the client's 5 s liveness rule holds.
namespace Servers
{
	static class UdpPing
	{
		[Udp(20000)]
		static void Ping(UdpCtx c)
		{
			c.Send(20000);
		}
	}
}
