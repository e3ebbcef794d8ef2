// Stand-in servers: the rank lists and flowers: game server 301 wins, 302
// season, 303 level, 304 kills, 103 send flowers; HTTP social/getCharmRank, getGiveFlowerRank,
// getFansRank, giveFlowerList, getOfferCharmRank. Every list is computed from the players.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace Servers
{
	static class Ranks
	{
		/// <summary>Diamonds a flower costs when one has too few (itemShop.csv row 1).</summary>
		public const int FlowerPrice = 2;
		const int Top = 50;

		/// <summary>
		/// The start of a period: the game server's 0 day, 1 week, 2 month, 3 all time; the HTTP
		/// ranks' 0 day, 1 week, 2 month. Null for any other value.
		/// </summary>
		public static long? Since(int period, bool allowAll)
		{
			long[] days = { 1, 7, 30 };
			if (period >= 0 && period < 3)
				return World.Now - days[period] * 86400;
			return period == 3 && allowAll ? long.MinValue : (long?)null;
		}

		static int Online(GsConn c, Role r) { return c.Host.Game.ConnOf(r) != null ? 1 : 0; }

		/// <summary>Players with a positive score, best first (ties: the older role first), as StRank rows.</summary>
		static List<StRank> Rows(GsConn c, Func<Role, int> score, Func<Role, int> tier = null)
		{
			return c.World.Roles.Select(r => (r, s: score(r))).Where(x => x.s > 0).OrderByDescending(x => x.s).ThenBy(x => x.r.roleId).Take(Top)
				.Select((x, i) => new StRank(i + 1, x.r.roleId, x.r.mmId, x.r.level, x.s, tier == null ? 0 : tier(x.r), Online(c, x.r))).ToList();
		}

		static bool Period(GsConn c, int period, out long since)
		{
			long? s = Since(period, true);
			since = s ?? 0;
			if (c.Player == null || s == null)
				c.Error(2);
			return c.Player != null && s != null;
		}

		/// <summary>Battles won in the period.</summary>
		[Gs(301)]
		static void WinRank(GsConn c, C2GSGetRankAsk ask)
		{
			if (Period(c, ask.rankType, out long since))
				c.Reply(new GS2CGetRankBack(Rows(c, r => r.battles.Count(b => b.rank == 1 && b.time >= since))));
		}

		/// <summary>This season's points, with the tier.</summary>
		[Gs(302)]
		static void SeasonRank(GsConn c, C2GSGetSeasonRankAsk ask)
		{
			if (Period(c, 3, out _))
				c.Reply(new GS2CGetSeasonRankBack(Rows(c, r => r.seasonScore, r => Profile.Tier(r.seasonScore))));
		}

		/// <summary>Every player by level, then experience; the score is the level.</summary>
		[Gs(303)]
		static void LevelRank(GsConn c, C2GSLevelRankAsk ask)
		{
			if (Period(c, 3, out _))
				c.Reply(new GS2CLevelRankBack(c.World.Roles.OrderByDescending(r => r.level).ThenByDescending(r => r.exp).ThenBy(r => r.roleId).Take(Top)
					.Select((r, i) => new StRank(i + 1, r.roleId, r.mmId, r.level, r.level, 0, Online(c, r))).ToList()));
		}

		/// <summary>Kills in the period.</summary>
		[Gs(304)]
		static void KillRank(GsConn c, C2GSKillRankAsk ask)
		{
			if (Period(c, ask.rankType, out long since))
				c.Reply(new GS2CKillRankBack(Rows(c, r => r.battles.Where(b => b.time >= since).Sum(b => b.kills))));
		}

		/// <summary>
		/// Sends flowers: the ones held go first, diamonds pay for the rest (12 if short). 2 for a
		/// count below one or oneself, 101 for an unknown role. Each flower is a charm point.
		/// </summary>
		[Gs(103)]
		static void SendFlower(GsConn c, C2GSSendFlowerAsk ask)
		{
			Role me = c.Player, to = c.World.ByRoleId(ask.roleID);
			if (me == null || ask.flowerNum < 1 || to == me)
			{
				c.Error(2);
				return;
			}
			if (to == null)
			{
				c.Error(101);
				return;
			}
			int held = Math.Min(me.flowerNum, ask.flowerNum), cost = (ask.flowerNum - held) * FlowerPrice;
			if (me.rmb < cost)
			{
				c.Error(12);
				return;
			}
			me.flowerNum -= held;
			me.rmb -= cost;
			to.charm += ask.flowerNum;
			c.World.Flowers.Add(new FlowerGift { from = me.mmId, to = to.mmId, count = ask.flowerNum, time = World.Now });
			c.Reply(new GS2CSendFlowerBack());
		}

		/// <summary>[MM + count] of the players with a positive count, highest first.</summary>
		static HttpReply HttpRank(HttpRequestCtx c, Func<Role, long, int> count)
		{
			if (c.Player == null)
				return c.Err(103);
			long? since = Since(c.Int("rankType"), false);
			if (since == null)
				return c.Err(2);
			JsonData list = HttpRequestCtx.Arr();
			foreach ((Role r, int n) in c.World.Roles.Select(r => (r, n: count(r, since.Value))).Where(x => x.n > 0).OrderByDescending(x => x.n).ThenBy(x => x.r.mmId).Take(Top))
			{
				JsonData j = r.MM();
				j["count"] = n;
				list.Add(j);
			}
			return c.Ok(list);
		}

		/// <summary>Charm received in the period.</summary>
		[Http("social/getCharmRank")]
		static HttpReply CharmRank(HttpRequestCtx c)
		{
			return HttpRank(c, (r, since) => c.World.Flowers.Where(f => f.to == r.mmId && f.time >= since).Sum(f => f.count));
		}

		/// <summary>Flowers given in the period.</summary>
		[Http("social/getGiveFlowerRank")]
		static HttpReply GiveFlowerRank(HttpRequestCtx c)
		{
			return HttpRank(c, (r, since) => c.World.Flowers.Where(f => f.from == r.mmId && f.time >= since).Sum(f => f.count));
		}

		/// <summary>Fans (the follow times are not kept, so every period counts them all).</summary>
		[Http("social/getFansRank")]
		static HttpReply FansRank(HttpRequestCtx c)
		{
			return HttpRank(c, (r, since) => c.World.FansOf(r).Count);
		}

		/// <summary>The flowers otherId received, newest first: [MM of the giver + giveCount + time].</summary>
		[Http("social/giveFlowerList")]
		static HttpReply FlowerList(HttpRequestCtx c)
		{
			if (c.Player == null)
				return c.Err(103);
			Role r = c.World.ByMmId(c.Long("otherId"));
			if (r == null)
				return c.Err(117);
			JsonData list = HttpRequestCtx.Arr();
			foreach (FlowerGift f in c.World.Flowers.Where(f => f.to == r.mmId).OrderByDescending(f => f.time))
			{
				Role from = c.World.ByMmId(f.from);
				JsonData j = from.MM();
				j["giveCount"] = f.count;
				j["time"] = f.time;
				list.Add(j);
			}
			return c.Ok(list);
		}

		/// <summary>Who gave playerId charm, most first: [MM + count + time of the latest gift].</summary>
		[Http("social/getOfferCharmRank")]
		static HttpReply OfferCharmRank(HttpRequestCtx c)
		{
			Role r = Profile.Asked(c, out HttpReply err);
			if (r == null)
				return err;
			JsonData list = HttpRequestCtx.Arr();
			foreach (IGrouping<long, FlowerGift> g in c.World.Flowers.Where(f => f.to == r.mmId).GroupBy(f => f.from).OrderByDescending(g => g.Sum(f => f.count)).ThenBy(g => g.Key))
			{
				JsonData j = c.World.ByMmId(g.Key).MM();
				j["count"] = g.Sum(f => f.count);
				j["time"] = g.Max(f => f.time);
				list.Add(j);
			}
			return c.Ok(list);
		}
	}
}
