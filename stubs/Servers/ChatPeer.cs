// Stand-in servers: social/follow and social/cancelFllow for the private-chat settings panel, until the
// friends screens' own handlers are merged.
using LitJson;

namespace Servers
{
	static class ChatPeer
	{
		[Http("social/follow")]
		static HttpReply Follow(HttpRequestCtx c)
		{
			return Other(c, (p, o) => c.World.Follow(p, o));
		}

		[Http("social/cancelFllow")]
		static HttpReply CancelFollow(HttpRequestCtx c)
		{
			return Other(c, (p, o) => c.World.Unfollow(p, o));
		}

		/// <summary>103 without a session, 117 for an unknown otherId, 2 for oneself.</summary>
		static HttpReply Other(HttpRequestCtx c, System.Action<Role, Role> act)
		{
			Role o = c.World.ByMmId(c.Long("otherId"));
			if (c.Player == null || o == null || o == c.Player)
				return c.Err(c.Player == null ? 103 : o == null ? 117 : 2);
			act(c.Player, o);
			return c.Ok();
		}
	}
}
