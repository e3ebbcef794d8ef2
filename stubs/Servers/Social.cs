// Stand-in servers: friends and player look-ups (FriendModel, InfoModel): HTTP social/getIFollowList,
// social/getBeFollowList (paged), social/follow, social/cancelFllow, social/thumbUp,
// account/getPlayerInfo, account/getPlayerInfoByNickanme, account/getPlayerInfoByMmId, and the state
// bits of every reply; game server 608 C2GSGetBlackListAsk. The follow set and the blacklist are in
// Follows.cs.
using System;
using System.Collections.Generic;
using LitJson;

namespace Servers
{
	public partial class Role
	{
		/// <summary>Entries added to this player's following, fans or mutual list and not yet seen there (state bits 1-3).</summary>
		public bool newFollow, newFans, newMutual;
	}

	public partial class World
	{
		/// <summary>Likes: (from mmId, to mmId, the day); one a day from a player to another.</summary>
		public HashSet<(long from, long to, DateTime day)> ThumbUps = new HashSet<(long, long, DateTime)>();

		public bool LikedToday(Role from, Role to) { return ThumbUps.Contains((from.mmId, to.mmId, DateTime.Today)); }
	}

	public static class Social
	{
		[Seed(10)]
		static void SeedSocial(World w)
		{
			w.ThumbUps = new HashSet<(long, long, DateTime)>();
		}

		/// <summary>
		/// Sets the state bits of a reply to a logged-in player (also the one just logged in): 1 new
		/// following, 2 new fans, 3 new mutual; opening a list clears its bit.
		/// </summary>
		public static void State(HttpRequestCtx c, HttpReply reply)
		{
			Role p = c.Player;
			if (p == null && reply.data != null && reply.data.IsObject && reply.data.ContainsKey("sid"))
				p = c.World.BySid(reply.data["sid"].ToString());
			if (p == null)
				return;
			if (reply.errorCode == 0)
			{
				if (c.Path == "social/getIFollowList")
					p.newFollow = false;
				if (c.Path == "social/getBeFollowList")
					p.newFans = false;
				if (c.Path == "social/getEachOtherFollowList")
					p.newMutual = false;
			}
			reply.state |= (p.newFollow ? 2 : 0) | (p.newFans ? 4 : 0) | (p.newMutual ? 8 : 0);
		}

		[Http("social/getIFollowList")]
		static HttpReply FollowList(HttpRequestCtx c)
		{
			return c.Player == null ? c.Err(103) : c.Ok(c.World.FollowPage(c.Player, c.World.FollowedBy(c.Player), c.Int("pageIndex")));
		}

		[Http("social/getBeFollowList")]
		static HttpReply FansList(HttpRequestCtx c)
		{
			return c.Player == null ? c.Err(103) : c.Ok(c.World.FollowPage(c.Player, c.World.FansOf(c.Player), c.Int("pageIndex")));
		}

		/// <summary>The other player of {otherId}, or the error: 103 no session, 117 no such player, selfErr yourself.</summary>
		static Role Other(HttpRequestCtx c, int selfErr, out HttpReply err)
		{
			Role o = c.Player == null ? null : c.World.ByMmId(c.Long("otherId"));
			err = c.Player == null ? c.Err(103) : o == null ? c.Err(117) : o == c.Player ? c.Err(selfErr) : null;
			return err == null ? o : null;
		}

		/// <summary>130 yourself, 131 already followed. The other gets a new fan; a follow back makes both new mutual friends.</summary>
		[Http("social/follow")]
		static HttpReply Follow(HttpRequestCtx c)
		{
			Role me = c.Player, o = Other(c, 130, out HttpReply err);
			if (o == null)
				return err;
			if (!c.World.Follows.Add((me.mmId, o.mmId)))
				return c.Err(131);
			me.newFollow = o.newFans = true;
			if (c.World.IsFollowing(o, me))
				me.newMutual = o.newMutual = true;
			return c.Ok();
		}

		/// <summary>132 when not followed.</summary>
		[Http("social/cancelFllow")]
		static HttpReply CancelFollow(HttpRequestCtx c)
		{
			Role o = Other(c, 132, out HttpReply err);
			if (o == null)
				return err;
			return c.World.Follows.Remove((c.Player.mmId, o.mmId)) ? c.Ok() : c.Err(132);
		}

		/// <summary>133 yourself, 134 already liked today; a like is one charm.</summary>
		[Http("social/thumbUp")]
		static HttpReply ThumbUp(HttpRequestCtx c)
		{
			Role o = Other(c, 133, out HttpReply err);
			if (o == null)
				return err;
			if (!c.World.ThumbUps.Add((c.Player.mmId, o.mmId, DateTime.Today)))
				return c.Err(134);
			o.charm++;
			return c.Ok();
		}

		/// <summary>{playerIds:[mmId]} → the MMs of those that exist.</summary>
		[Http("account/getPlayerInfo")]
		static HttpReply PlayerInfo(HttpRequestCtx c)
		{
			JsonData list = HttpRequestCtx.Arr();
			if (c.Has("playerIds") && c.Body["playerIds"].IsArray)
				foreach (JsonData id in c.Body["playerIds"])
				{
					Role r = c.World.ByMmId(long.Parse(id.ToString()));
					if (r != null)
						list.Add(c.World.MMFor(c.Player, r));
				}
			return c.Ok(list);
		}

		/// <summary>The player of exactly this nickname; 117 when none.</summary>
		[Http("account/getPlayerInfoByNickanme")]
		static HttpReply PlayerByNickname(HttpRequestCtx c)
		{
			Role r = c.World.ByNickname(c.Str("nickname"));
			return r == null ? c.Err(117) : c.Ok(c.World.MMFor(c.Player, r));
		}

		/// <summary>The player of this id (mmId); 117 when none.</summary>
		[Http("account/getPlayerInfoByMmId")]
		static HttpReply PlayerByMmId(HttpRequestCtx c)
		{
			Role r = c.World.ByMmId(c.Long("playerId"));
			return r == null ? c.Err(117) : c.Ok(c.World.MMFor(c.Player, r));
		}

		/// <summary>The players this player has blocked.</summary>
		[Gs(608)]
		static void BlackList(GsConn c, C2GSGetBlackListAsk ask)
		{
			if (c.Player == null)
			{
				c.Error(2);
				return;
			}
			List<StPlayer> list = new List<StPlayer>();
			foreach (Role r in c.World.BlockedBy(c.Player))
				list.Add(new StPlayer(r.roleId, r.mmId, r.level));
			c.Reply(new GS2CGetBlackListBack(list));
		}
	}
}
