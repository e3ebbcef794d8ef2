// Stand-in servers: what the private-chat settings panel (ChatUIWin) asks about the partner beyond
// chat, kept here only so that the panel runs on the lobby branch: game server 402 and HTTP
// account/getPlayerInfoWithSocial belong to the profile screens, social/follow and social/cancelFllow
// to the friends screens. Drop this file when their own handlers are merged.
using LitJson;

namespace Servers
{
	static class ChatPeer
	{
		/// <summary>The partner's role, whether the asking player has blocked it and whether it is online; 101 for an unknown player.</summary>
		[Gs(402)]
		static void RoleData(GsConn c, C2GSGetRoleDataAsk ask)
		{
			Role r = c.World.ByMmId(ask.mmId);
			if (r == null || c.Player == null)
			{
				c.Error(r == null ? 101 : 2);
				return;
			}
			int blocked = c.World.HasBlocked(c.Player, r) ? 1 : 0, online = c.Host.Game.ConnOf(r) != null ? 1 : 0;
			c.Reply(new GS2CGetRoleDataBack(r.roleId, r.level, r.mmId, new StDuanWeiHistory(1, 0, 1, 0), blocked, online));
		}

		/// <summary>MM with an empty photo wall and the follow counts; 117 for an unknown player.</summary>
		[Http("account/getPlayerInfoWithSocial")]
		static HttpReply WithSocial(HttpRequestCtx c)
		{
			Role r = c.World.ByMmId(c.Long("playerId"));
			if (r == null)
				return c.Err(117);
			JsonData data = c.World.MMFor(c.Player, r);
			data["base"]["photoWallList"] = HttpRequestCtx.Arr();
			JsonData social = new JsonData();
			social["followCount"] = c.World.FollowedBy(r).Count;
			social["beFollowCount"] = c.World.FansOf(r).Count;
			social["hasThumbUpToday"] = 0;
			social["charm"] = 0;
			data["social"] = social;
			return c.Ok(data);
		}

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
