// Stand-in servers: who follows whom and who blocked whom, one state for the chat and friends
// screens: HTTP social/getEachOtherFollowList; game server 605/606 block and unblock (InfoModel).
using System;
using System.Collections.Generic;
using LitJson;

namespace Servers
{
	public partial class World
	{
		/// <summary>(follower mmId, followed mmId).</summary>
		public HashSet<(long, long)> Follows = new HashSet<(long, long)>();
		/// <summary>(owner mmId, blocked mmId).</summary>
		public HashSet<(long, long)> Blacklist = new HashSet<(long, long)>();
		/// <summary>Players a page of the follow lists holds.</summary>
		public const int FollowPageSize = 2;

		public bool IsFollowing(Role a, Role b) { return Follows.Contains((a.mmId, b.mmId)); }
		public bool IsMutual(Role a, Role b) { return IsFollowing(a, b) && IsFollowing(b, a); }
		public bool HasBlocked(Role owner, Role other) { return Blacklist.Contains((owner.mmId, other.mmId)); }
		public void Follow(Role a, Role b) { Follows.Add((a.mmId, b.mmId)); }
		public void Unfollow(Role a, Role b) { Follows.Remove((a.mmId, b.mmId)); }

		/// <summary>The players r follows.</summary>
		public List<Role> FollowedBy(Role r) { return Roles.FindAll(o => IsFollowing(r, o)); }
		/// <summary>The players who follow r.</summary>
		public List<Role> FansOf(Role r) { return Roles.FindAll(o => IsFollowing(o, r)); }
		public List<Role> MutualOf(Role r) { return Roles.FindAll(o => IsMutual(r, o)); }
		/// <summary>The players r has blocked.</summary>
		public List<Role> BlockedBy(Role r) { return Roles.FindAll(o => HasBlocked(r, o)); }

		/// <summary>Another player's MM as the viewer sees it: base.hasFollow and base.followEachOther (0|1).</summary>
		public JsonData MMFor(Role viewer, Role other)
		{
			JsonData mm = other.MM();
			mm["base"]["hasFollow"] = viewer != null && IsFollowing(viewer, other) ? 1 : 0;
			mm["base"]["followEachOther"] = viewer != null && IsMutual(viewer, other) ? 1 : 0;
			return mm;
		}

		/// <summary>One page (pageIndex from 0) of a follow list: {totalPage, currentPage (from 1), players:[MM]}.</summary>
		public JsonData FollowPage(Role viewer, List<Role> players, int pageIndex)
		{
			int total = (players.Count + FollowPageSize - 1) / FollowPageSize;
			pageIndex = Math.Max(0, Math.Min(pageIndex, total - 1));
			JsonData list = HttpRequestCtx.Arr();
			for (int i = pageIndex * FollowPageSize; i < Math.Min(players.Count, (pageIndex + 1) * FollowPageSize); i++)
				list.Add(MMFor(viewer, players[i]));
			JsonData data = new JsonData();
			data["totalPage"] = total;
			data["currentPage"] = pageIndex + 1;
			data["players"] = list;
			return data;
		}
	}

	static class Follows
	{
		/// <summary>Falcon and Maple, Falcon and Otter follow each other; Quartz follows Falcon and Otter,
		/// Maple follows Otter; Maple has blocked Quartz.</summary>
		[Seed(1)]
		static void SeedFollows(World w)
		{
			w.Follows = new HashSet<(long, long)>();
			w.Blacklist = new HashSet<(long, long)>();
			string[] rows = { "Falcon>Maple", "Maple>Falcon", "Falcon>Otter", "Otter>Falcon", "Quartz>Falcon", "Quartz>Otter", "Maple>Otter" };
			foreach (string row in rows)
				w.Follow(w.ByNickname(row.Split('>')[0]), w.ByNickname(row.Split('>')[1]));
			w.Blacklist.Add((w.ByNickname("Maple").mmId, w.ByNickname("Quartz").mmId));
		}

		/// <summary>The players who follow the player back, a page of them; 103 without a session.</summary>
		[Http("social/getEachOtherFollowList")]
		static HttpReply EachOther(HttpRequestCtx c)
		{
			if (c.Player == null)
				return c.Err(103);
			return c.Ok(c.World.FollowPage(c.Player, c.World.MutualOf(c.Player), c.Int("pageIndex")));
		}

		/// <summary>605 by roleId: 101 for an unknown role, 2 for oneself.</summary>
		[Gs(605)]
		static void Block(GsConn c, C2GSAddBlackListAsk ask)
		{
			Role other = BlockTarget(c, ask.roleId);
			if (other != null)
			{
				c.World.Blacklist.Add((c.Player.mmId, other.mmId));
				c.Reply(new GS2CAddBlackListBack());
			}
		}

		[Gs(606)]
		static void Unblock(GsConn c, C2GSRemoveBlackListAsk ask)
		{
			Role other = BlockTarget(c, ask.roleId);
			if (other != null)
			{
				c.World.Blacklist.Remove((c.Player.mmId, other.mmId));
				c.Reply(new GS2CRemoveBlackListBack());
			}
		}

		static Role BlockTarget(GsConn c, long roleId)
		{
			Role other = c.World.ByRoleId(roleId);
			int err = c.Player == null || other == c.Player ? 2 : other == null ? 101 : 0;
			if (err != 0)
				c.Error(err);
			return err == 0 ? other : null;
		}
	}
}
