// Stand-in servers: a player's profile: game server 101/102 nickname price and
// change, 402 role data, 403 battle honours, 401 season history; HTTP account/getPlayerInfo,
// account/getPlayerInfoWithSocial, headIcon/*, headRing/*, photoWall/*. The per-player state the
// profile and the rank lists (Ranks.cs) read is kept here.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace Servers
{
	public class FlowerGift
	{
		public long from, to, time;
		public int count;
	}

	public class Photo
	{
		public long id;
		public string path;
		/// <summary>1 under review, 2 approved, 3 rejected; the client offers "set as avatar" for an approved photo only and shows the badge photo_state_n otherwise.</summary>
		public int state;
	}

	/// <summary>One finished battle: its time, the place (1 = won) and the kills.</summary>
	public class BattleRecord
	{
		public long time;
		public int rank, kills;
	}

	/// <summary>A past season: its number, the final score, the tier (season.csv id) and the place (-1 = unranked).</summary>
	public class SeasonRecord
	{
		public int season, score, tier, rank;
	}

	public partial class Role
	{
		/// <summary>Charm: one point a flower received (likes, social/thumbUp, add theirs).</summary>
		public int charm;
		/// <summary>Nickname changes so far: the first is free.</summary>
		public int nickChanges;
		public int seasonScore;
		/// <summary>System head icons owned (skin picture ids).</summary>
		public List<string> headIcons = new List<string>();
		/// <summary>Head rings owned (touhuan ids) and when each ends, in unix seconds; -1 = forever.</summary>
		public Dictionary<string, long> headRings = new Dictionary<string, long>();
		public List<Photo> photos = new List<Photo>();
		/// <summary>Photo ids handed out by photoWall/getRandPhotoName and not uploaded yet, with their file names.</summary>
		public Dictionary<long, string> photoNames = new Dictionary<long, string>();
		public List<BattleRecord> battles = new List<BattleRecord>();
		public List<SeasonRecord> seasons = new List<SeasonRecord>();
	}

	public partial class World
	{
		/// <summary>Every flower gift.</summary>
		public List<FlowerGift> Flowers = new List<FlowerGift>();
		public long NextPhotoId;
		/// <summary>The season running now; 401 lists the ones before it.</summary>
		public int Season = 3;
	}

	static class Profile
	{
		/// <summary>Diamonds for every nickname change after the first.</summary>
		public const int NickPrice = 100;
		/// <summary>The score each tier starts at (season.csv, ids 1..6).</summary>
		static readonly int[] tierScores = { 0, 300, 800, 1500, 2500, 4000 };
		const long Day = 86400;

		public static int Tier(int score)
		{
			int tier = 1;
			for (int i = 0; i < tierScores.Length; i++)
				if (score >= tierScores[i])
					tier = i + 1;
			return tier;
		}

		/// <summary>The place in this season's rank (Ranks.SeasonRank), or -1 without points.</summary>
		public static int SeasonPlace(World w, Role r)
		{
			return r.seasonScore <= 0 ? -1 : 1 + w.Roles.Count(o => o.seasonScore > r.seasonScore || (o.seasonScore == r.seasonScore && o.roleId < r.roleId));
		}

		[Seed(10)]
		static void SeedProfiles(World w)
		{
			long now = World.Now;
			w.Flowers = new List<FlowerGift>();
			w.NextPhotoId = 1;
			Role falcon = w.ByMmId(100001), maple = w.ByMmId(100002), otter = w.ByMmId(100003), quartz = w.ByMmId(100004);
			Gift(w, maple, falcon, 9, now - 2 * 3600);
			Gift(w, otter, falcon, 99, now - 3 * Day);
			Gift(w, quartz, falcon, 1, now - 20 * Day);
			Gift(w, falcon, maple, 9, now - 5 * 3600);
			Gift(w, otter, maple, 1, now - 10 * Day);
			Gift(w, falcon, otter, 1, now - 40 * Day);
			Set(falcon, 950, new[] { "10001", "10002", "10003" }, new[] { "1", "2" });
			Set(maple, 320, new[] { "10001" }, new[] { "1", "4" });
			Set(otter, 2600, new[] { "10001", "10003" }, new[] { "1", "3" });
			Set(quartz, 0, new[] { "10001" }, new[] { "1" });
			falcon.headRings["3"] = now + 3 * Day;
			maple.headRings["2"] = now - Day;
			AddPhoto(w, falcon, 2);
			AddPhoto(w, falcon, 3);
			AddPhoto(w, maple, 2);
			Battles(falcon, now, (3, 1, 6), (1, 12, 1), (48, 3, 5), (240, 1, 8));
			Battles(maple, now, (1, 1, 3), (2, 1, 2), (144, 7, 0));
			Battles(otter, now, (4, 2, 9), (30, 1, 4), (72, 1, 12), (480, 1, 10));
			falcon.seasons.Add(new SeasonRecord { season = 2, score = 1600, tier = Tier(1600), rank = 2 });
			falcon.seasons.Add(new SeasonRecord { season = 1, score = 400, tier = Tier(400), rank = -1 });
			otter.seasons.Add(new SeasonRecord { season = 2, score = 3000, tier = Tier(3000), rank = 1 });
			maple.seasons.Add(new SeasonRecord { season = 2, score = 120, tier = Tier(120), rank = -1 });
		}

		static void Gift(World w, Role from, Role to, int count, long time)
		{
			w.Flowers.Add(new FlowerGift { from = from.mmId, to = to.mmId, count = count, time = time });
			to.charm += count;
		}

		static void Set(Role r, int score, string[] heads, string[] rings)
		{
			r.seasonScore = score;
			r.headIcons.AddRange(heads);
			foreach (string ring in rings)
				r.headRings[ring] = -1;
		}

		static Photo AddPhoto(World w, Role r, int state)
		{
			long id = w.NextPhotoId++;
			Photo p = new Photo { id = id, path = "photo_" + r.mmId + "_" + id + ".jpg", state = state };
			r.photos.Add(p);
			return p;
		}

		/// <summary>Battles (hours ago, place, kills).</summary>
		static void Battles(Role r, long now, params (int hoursAgo, int rank, int kills)[] list)
		{
			foreach ((int h, int rank, int kills) in list)
				r.battles.Add(new BattleRecord { time = now - h * 3600L, rank = rank, kills = kills });
		}

		static bool LoggedIn(GsConn c)
		{
			if (c.Player == null)
				c.Error(2);
			return c.Player != null;
		}

		[Gs(101)]
		static void NamePrice(GsConn c, C2GSChangeNamePriceAsk ask)
		{
			if (LoggedIn(c))
				c.Reply(new GS2CChangeNamePriceBack(c.Player.nickChanges == 0 ? 0 : NickPrice));
		}

		/// <summary>2 for an empty or over-long name, 102 when it is taken (own one too), 12 without the diamonds.</summary>
		[Gs(102)]
		static void ChangeName(GsConn c, C2GSChangeNameAsk ask)
		{
			if (!LoggedIn(c))
				return;
			string nick = (ask.nickName ?? "").Trim();
			int price = c.Player.nickChanges == 0 ? 0 : NickPrice;
			if (nick == "" || nick.Length > 16)
				c.Error(2);
			else if (c.World.ByNickname(nick) != null)
				c.Error(102);
			else if (c.Player.rmb < price)
				c.Error(12);
			else
			{
				c.Player.rmb -= price;
				c.Player.nickChanges++;
				c.Player.nickname = nick;
				c.Reply(new GS2CChangeNameBack());
			}
		}

		/// <summary>The role and its standing in the running season; 101 for an unknown player.</summary>
		[Gs(402)]
		static void RoleData(GsConn c, C2GSGetRoleDataAsk ask)
		{
			if (!LoggedIn(c))
				return;
			Role r = c.World.ByMmId(ask.mmId);
			if (r == null)
			{
				c.Error(101);
				return;
			}
			StDuanWeiHistory now = new StDuanWeiHistory(c.World.Season, r.seasonScore, Tier(r.seasonScore), SeasonPlace(c.World, r));
			c.Reply(new GS2CGetRoleDataBack(r.roleId, r.level, r.mmId, now, c.World.HasBlocked(c.Player, r) ? 1 : 0, c.Host.Game.ConnOf(r) != null ? 1 : 0));
		}

		/// <summary>Totals over the role's battles: wins, top-five places, battles, most and all kills.</summary>
		[Gs(403)]
		static void RoleHonor(GsConn c, C2GSGetRoleHonorAsk ask)
		{
			if (!LoggedIn(c))
				return;
			Role r = c.World.ByRoleId(ask.roleId);
			if (r == null)
			{
				c.Error(101);
				return;
			}
			List<BattleRecord> b = r.battles;
			c.Reply(new GS2CGetRoleHonorBack(r.roleId, b.Count(x => x.rank == 1), b.Count(x => x.rank <= 5), b.Count,
				b.Count == 0 ? 0 : b.Max(x => x.kills), b.Sum(x => x.kills)));
		}

		/// <summary>The seasons before the running one, newest first.</summary>
		[Gs(401)]
		static void SeasonHistory(GsConn c, C2GSGetDuanWeiHIstoryAsk ask)
		{
			if (!LoggedIn(c))
				return;
			Role r = c.World.ByRoleId(ask.roleId);
			if (r == null)
			{
				c.Error(101);
				return;
			}
			List<StDuanWeiHistory> list = r.seasons.OrderByDescending(s => s.season).Select(s => new StDuanWeiHistory(s.season, s.score, s.tier, s.rank)).ToList();
			c.Reply(new GS2CGetDuanWeiHIstoryBack(r.roleId, list));
		}

		/// <summary>The player of playerId; null with the error 103 (no session) or 117 (no such player).</summary>
		public static Role Asked(HttpRequestCtx c, out HttpReply err)
		{
			Role r = c.Player == null ? null : c.World.ByMmId(c.Long("playerId"));
			err = c.Player == null ? c.Err(103) : r == null ? c.Err(117) : null;
			return r;
		}

		/// <summary>
		/// MM + base.photoWallList (all photos on one's own page, the approved ones on another's) +
		/// social counts; 117 for an unknown player.
		/// </summary>
		[Http("account/getPlayerInfoWithSocial")]
		static HttpReply PlayerInfoWithSocial(HttpRequestCtx c)
		{
			Role r = Profile.Asked(c, out HttpReply err);
			if (r == null)
				return err;
			JsonData data = c.World.MMFor(c.Player, r), photos = HttpRequestCtx.Arr(), social = new JsonData();
			foreach (Photo p in r.photos)
				if (r == c.Player || p.state == 2)
				{
					JsonData j = new JsonData();
					j["imagePath"] = p.path;
					j["state"] = p.state;
					j["photoId"] = p.id;
					photos.Add(j);
				}
			data["base"]["photoWallList"] = photos;
			social["followCount"] = c.World.FollowedBy(r).Count;
			social["beFollowCount"] = c.World.FansOf(r).Count;
			social["hasThumbUpToday"] = c.World.LikedToday(c.Player, r) ? 1 : 0;
			social["charm"] = r.charm;
			data["social"] = social;
			return c.Ok(data);
		}

		[Http("headIcon/getHeadIconListByUserId")]
		static HttpReply HeadIcons(HttpRequestCtx c)
		{
			Role r = Profile.Asked(c, out HttpReply err);
			if (r == null)
				return err;
			JsonData list = HttpRequestCtx.Arr();
			foreach (string id in r.headIcons)
				list.Add(id);
			return c.Ok(list);
		}

		/// <summary>
		/// isCustom 0: an owned system icon (150 otherwise); 1: one of one's approved photos (153
		/// otherwise). The reply's state asks the client to reload its own info.
		/// </summary>
		[Http("headIcon/changeHeadIcon")]
		static HttpReply ChangeHeadIcon(HttpRequestCtx c)
		{
			Role me = c.Player;
			if (me == null)
				return c.Err(103);
			string id = c.Str("headIconId");
			if (c.Int("isCustom") == 1)
			{
				if (!me.photos.Exists(p => p.path == id && p.state == 2))
					return c.Err(153);
				me.customHeadImage = id;
			}
			else
			{
				if (!me.headIcons.Contains(id))
					return c.Err(150);
				me.headIconId = id;
				me.customHeadImage = "";
			}
			return new HttpReply { state = 1 };
		}

		/// <summary>The rings one owns and has not outlived: leftTime in seconds, -1 = forever.</summary>
		[Http("headRing/getHeadRingListByUserId")]
		static HttpReply HeadRings(HttpRequestCtx c)
		{
			if (c.Player == null)
				return c.Err(103);
			long now = World.Now;
			JsonData list = HttpRequestCtx.Arr();
			foreach (KeyValuePair<string, long> ring in c.Player.headRings)
				if (ring.Value == -1 || ring.Value > now)
				{
					JsonData j = new JsonData();
					j["headRingId"] = ring.Key;
					j["leftTime"] = ring.Value == -1 ? -1 : (int)(ring.Value - now);
					list.Add(j);
				}
			return c.Ok(list);
		}

		/// <summary>151 for a ring not owned or run out.</summary>
		[Http("headRing/changeHeadRing")]
		static HttpReply ChangeHeadRing(HttpRequestCtx c)
		{
			if (c.Player == null)
				return c.Err(103);
			string id = c.Str("headRingId");
			if (!c.Player.headRings.TryGetValue(id, out long end) || (end != -1 && end <= World.Now))
				return c.Err(151);
			c.Player.headRingId = id;
			return new HttpReply { state = 1 };
		}

		/// <summary>The paths of the player's approved photos (the custom avatars to choose from).</summary>
		[Http("photoWall/getPhotoWallByUserIdPassed")]
		static HttpReply PassedPhotos(HttpRequestCtx c)
		{
			Role r = Profile.Asked(c, out HttpReply err);
			if (r == null)
				return err;
			JsonData list = HttpRequestCtx.Arr();
			foreach (Photo p in r.photos)
				if (p.state == 2)
					list.Add(p.path);
			return c.Ok(list);
		}

		/// <summary>A new photo id and the file name to upload it under; 152 when the wall holds four photos.</summary>
		[Http("photoWall/getRandPhotoName")]
		static HttpReply PhotoName(HttpRequestCtx c)
		{
			Role me = c.Player;
			if (me == null)
				return c.Err(103);
			if (me.photos.Count >= 4)
				return c.Err(152);
			long id = c.World.NextPhotoId++;
			JsonData data = new JsonData();
			data["fileName"] = me.photoNames[id] = "photo_" + me.mmId + "_" + id + ".jpg";
			data["photoId"] = id;
			return c.Ok(data);
		}

		/// <summary>Puts an uploaded photo on the wall, under review: 2 unless photoId and imagePath are a pair getRandPhotoName gave out.</summary>
		[Http("photoWall/uploadPhotoWall")]
		static HttpReply UploadPhoto(HttpRequestCtx c)
		{
			Role me = c.Player;
			if (me == null)
				return c.Err(103);
			long id = c.Long("photoId");
			if (!me.photoNames.TryGetValue(id, out string name) || name != c.Str("imagePath"))
				return c.Err(2);
			if (me.photos.Count >= 4)
				return c.Err(152);
			me.photoNames.Remove(id);
			me.photos.Add(new Photo { id = id, path = name, state = 1 });
			return c.Ok();
		}

		/// <summary>153 for a photo not on one's wall; deleting the custom avatar's photo drops that avatar.</summary>
		[Http("photoWall/deletePhotoWall")]
		static HttpReply DeletePhoto(HttpRequestCtx c)
		{
			Role me = c.Player;
			if (me == null)
				return c.Err(103);
			Photo p = me.photos.Find(x => x.id == c.Long("photoId"));
			if (p == null)
				return c.Err(153);
			me.photos.Remove(p);
			if (me.customHeadImage == p.path)
				me.customHeadImage = "";
			return new HttpReply { state = 1 };
		}
	}
}
