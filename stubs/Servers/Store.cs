// Stand-in servers: the store (2001 skin list, 2002 buy a skin, 2003 equip a skin, 2004 buy items,
// 901 skin shards), the chests (801-803 home chests, 804 magic chests), the daily sign-in (701-704)
// and the share stats (1101, with the shared link's page, which credits each visit), over the
// player's coins, diamonds, skins, shards and items. Prices and rewards come from the game's CSVs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Servers
{
	public partial class Role
	{
		/// <summary>Owned skins: id → end of the rental (DateTime.MaxValue = forever).</summary>
		public Dictionary<int, DateTime> skins = new Dictionary<int, DateTime> { [10001] = DateTime.MaxValue };
		/// <summary>Skin shards: skin id → count.</summary>
		public Dictionary<int, int> chips = new Dictionary<int, int>();
		/// <summary>Home chest slots 1-4 (index 0-3); null = empty.</summary>
		public HomeChest[] chests = new HomeChest[4];
		/// <summary>The month (yyyyMM) that the signed days and the claimed sign-in chests belong to.</summary>
		public int signMonth;
		public List<int> signDays = new List<int>(), signBoxes = new List<int>();
		/// <summary>Diamonds earned by visits of the shared link: on shareDay, and in all.</summary>
		public DateTime shareDay;
		public int shareRmbToday, shareRmbAll;
	}

	public class HomeChest
	{
		/// <summary>The NormalBox id.</summary>
		public int boxId;
		/// <summary>When the unlocking ends; null while the chest is locked.</summary>
		public DateTime? unlockEnd;
	}

	public partial class World
	{
		/// <summary>Limited-time skin offers (skins with xianshi): skin id → end of the offer.</summary>
		public Dictionary<int, DateTime> skinOffers;
	}

	static class Store
	{
		public const int ShareClickRmb = 5, ShareDayLimit = 50, ShareAllLimit = 300;

		/// <summary>Loot by NormalBox id (home chests) and magicBox id: type, id, num; shards of id 0 are
		/// of a random skin.</summary>
		static readonly Dictionary<int, int[][]> homeLoot = new Dictionary<int, int[][]>
		{
			[1] = new[] { new[] { 2, 0, 200 } },
			[2] = new[] { new[] { 2, 0, 500 }, new[] { 12, 1, 3 }, new[] { 18, 0, 2 } },
			[3] = new[] { new[] { 3, 0, 20 }, new[] { 18, 0, 5 } },
			[4] = new[] { new[] { 2, 0, 2000 }, new[] { 3, 0, 30 }, new[] { 18, 0, 10 } },
		};
		static readonly Dictionary<int, int[][]> magicLoot = new Dictionary<int, int[][]>
		{
			[1] = new[] { new[] { 18, 0, 3 }, new[] { 2, 0, 300 } },
			[2] = new[] { new[] { 18, 0, 10 } },
			[3] = new[] { new[] { 12, 1, 5 }, new[] { 13, 2, 2 }, new[] { 18, 0, 3 } },
		};

		static Dictionary<int, AvatarStaticVO> skinTable;
		static Dictionary<int, ItemShopStaticVO> itemTable;
		static Dictionary<int, StaticMagicBoxVO> magicTable;
		static Dictionary<int, ChestStaticVO> chestTable;
		static Dictionary<int, DailySignStaticVO> signTable;
		static Dictionary<int, SignCountStaticVO> signCountTable;

		public static Dictionary<int, AvatarStaticVO> Skins { get { return skinTable = skinTable ?? Table("skin", AvatarStaticVO.Parse, v => v.id); } }
		public static Dictionary<int, ItemShopStaticVO> Items { get { return itemTable = itemTable ?? Table("itemShop", ItemShopStaticVO.Parse, v => v.id); } }
		public static Dictionary<int, StaticMagicBoxVO> MagicBoxes { get { return magicTable = magicTable ?? Table("magicBox", StaticMagicBoxVO.Parse, v => v.id); } }
		public static Dictionary<int, ChestStaticVO> Chests { get { return chestTable = chestTable ?? Table("NormalBox", ChestStaticVO.Parse, v => v.id); } }
		public static Dictionary<int, DailySignStaticVO> SignDays { get { return signTable = signTable ?? Table("newSign", DailySignStaticVO.Parse, v => v.day); } }
		public static Dictionary<int, SignCountStaticVO> SignBoxes { get { return signCountTable = signCountTable ?? Table("signCountReward", SignCountStaticVO.Parse, v => v.day); } }

		/// <summary>A CSV of the game's Resources, read with the game's own reader and row parser.</summary>
		static Dictionary<int, T> Table<T>(string name, Func<CSVReader, int, T> parse, Func<T, int> key)
		{
			CSVReader csv = new CSVReader(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "CSV", name + ".csv")));
			Dictionary<int, T> table = new Dictionary<int, T>();
			for (int i = 1; i <= csv.GetNum(); i++)
			{
				T vo = parse(csv, i);
				table[key(vo)] = vo;
			}
			return table;
		}

		[Seed(10)]
		static void SeedStore(World w)
		{
			DateTime now = DateTime.Now;
			w.skinOffers = new Dictionary<int, DateTime> { [10004] = now.AddDays(3) };
			Role falcon = w.ByNickname("Falcon"), maple = w.ByNickname("Maple"), otter = w.ByNickname("Otter"), quartz = w.ByNickname("Quartz");
			falcon.skins[10002] = DateTime.MaxValue;
			falcon.chips[10003] = 7;
			falcon.chips[10005] = 12;
			falcon.chests[0] = new HomeChest { boxId = 1, unlockEnd = now.AddMinutes(-1) };
			falcon.chests[1] = new HomeChest { boxId = 2 };
			falcon.chests[2] = new HomeChest { boxId = 3 };
			falcon.signMonth = now.Year * 100 + now.Month;
			falcon.signDays.AddRange(Enumerable.Range(1, now.Day - 1).Where(d => d % 3 != 0));
			falcon.shareDay = now.Date;
			falcon.shareRmbToday = 20;
			falcon.shareRmbAll = 120;
			maple.skins[10004] = now.AddDays(2);
			maple.chests[0] = new HomeChest { boxId = 4, unlockEnd = now.AddHours(2) };
			maple.chests[1] = new HomeChest { boxId = 1 };
			otter.skins[10003] = DateTime.MaxValue;
			otter.chips[10002] = 4;
			quartz.chests[0] = new HomeChest { boxId = 1 };
		}

		/// <summary>The logged-in player, or null after answering error 2.</summary>
		static Role Me(GsConn c)
		{
			if (c.Player == null)
				c.Error(2);
			return c.Player;
		}

		/// <summary>Takes the price (cost type 2 coins, 3 diamonds); false after answering 11 or 12 when short.</summary>
		static bool Pay(GsConn c, int costType, long cost)
		{
			Role r = c.Player;
			if (costType != 2 && costType != 3 || cost < 0)
			{
				c.Error(2);
				return false;
			}
			if ((costType == 2 ? r.coin : r.rmb) < cost)
			{
				c.Error(costType == 2 ? 11 : 12);
				return false;
			}
			if (costType == 2)
				r.coin -= (int)cost;
			else
				r.rmb -= (int)cost;
			return true;
		}

		/// <summary>Gives one reward (type 0 skin for num days, -1 forever; 2 coins; 3 diamonds; 12 flowers;
		/// 13 horns; 18 shards) and returns it as sent.</summary>
		public static StItem Grant(World w, Role r, int type, int id, int num)
		{
			if (type == 18 && id == 0)
			{
				List<int> withShards = Skins.Values.Where(s => s.pieces > 0).Select(s => s.id).OrderBy(i => i).ToList();
				id = withShards[w.Rand.Next(withShards.Count)];
			}
			switch (type)
			{
				case 0: Extend(r, id, num); break;
				case 2: r.coin += num; break;
				case 3: r.rmb += num; break;
				case 12: r.flowerNum += num; break;
				case 13: r.xiaolaba += num; break;
				case 18: r.chips[id] = (r.chips.TryGetValue(id, out int n) ? n : 0) + num; break;
			}
			return new StItem(type, id, num);
		}

		static List<StItem> GrantAll(World w, Role r, int[][] loot)
		{
			return loot.Select(l => Grant(w, r, l[0], l[1], l[2])).ToList();
		}

		/// <summary>A skin for days more (from now, or from the end of a rental still running), or forever.</summary>
		static void Extend(Role r, int id, int days)
		{
			DateTime now = DateTime.Now;
			DateTime from = r.skins.TryGetValue(id, out DateTime end) && end > now ? end : now;
			r.skins[id] = days == -1 || from == DateTime.MaxValue ? DateTime.MaxValue : from.AddDays(days);
		}

		/// <summary>Drops the rentals that have ended; an ended equipped skin gives way to 10001.</summary>
		public static void Expire(Role r)
		{
			foreach (int id in r.skins.Where(s => s.Value <= DateTime.Now).Select(s => s.Key).ToList())
				r.skins.Remove(id);
			if (!r.skins.ContainsKey(r.equipSkin))
				r.equipSkin = 10001;
		}

		/// <summary>Days left (rounded up) for the client's EndTime and limit; -1 = forever.</summary>
		static int DaysLeft(DateTime end)
		{
			return end == DateTime.MaxValue ? -1 : (int)Math.Ceiling((end - DateTime.Now).TotalDays);
		}

		[GsLoggedIn]
		static void ExpireOnLogin(GsConn c)
		{
			Expire(c.Player);
		}

		/// <summary>Owned skins with their days, the live limited offers and the shards.</summary>
		[Gs(2001)]
		static void SkinList(GsConn c, C2GSGetSkinListAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			Expire(r);
			c.Reply(new GS2CGetSkinListBack(
				r.skins.Select(s => new StSkinInfo(s.Key, DaysLeft(s.Value))).ToList(),
				new List<int>(),
				c.World.skinOffers.Where(o => o.Value > DateTime.Now).Select(o => new StSkinInfo(o.Key, DaysLeft(o.Value))).ToList(),
				Chips(r)));
		}

		static List<StItem> Chips(Role r)
		{
			return r.chips.Select(p => new StItem(RewardDropVO.dorp_type_picec, p.Key, p.Value)).ToList();
		}

		/// <summary>
		/// 202 for a skin not sold here (not drop 0, no price, or a limited offer that has ended), 201 when
		/// owned forever; 11/12 when short. A rental already owned is extended.
		/// </summary>
		[Gs(2002)]
		static void BuySkin(GsConn c, C2GSBuySkinAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			Expire(r);
			if (!Skins.TryGetValue(ask.SkinId, out AvatarStaticVO vo) || vo.dropType != 0 || vo.cost < 0
				|| vo.isXianShi && !(c.World.skinOffers.TryGetValue(vo.id, out DateTime offer) && offer > DateTime.Now))
			{
				c.Error(202);
				return;
			}
			if (r.skins.TryGetValue(vo.id, out DateTime end) && end == DateTime.MaxValue)
			{
				c.Error(201);
				return;
			}
			if (!Pay(c, vo.costType, vo.cost))
				return;
			Extend(r, vo.id, vo.time);
			c.Reply(new GS2CBuySkinBack(new StSkinInfo(vo.id, DaysLeft(r.skins[vo.id]))));
		}

		/// <summary>203 for a skin not owned (or whose rental has ended).</summary>
		[Gs(2003)]
		static void EquipSkin(GsConn c, C2GSEquipSkinAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			Expire(r);
			if (!r.skins.ContainsKey(ask.SkinId))
			{
				c.Error(203);
				return;
			}
			r.equipSkin = ask.SkinId;
			c.Reply(new GS2CEquipSkinBack(ask.SkinId));
		}

		/// <summary>num of an itemShop row sold in the store (store 1), at price × num; 2 for anything else.</summary>
		[Gs(2004)]
		static void BuyItem(GsConn c, C2GSBuyItemShopAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			if (!Items.TryGetValue(ask.id, out ItemShopStaticVO vo) || vo.isshowstore != 1 || ask.num < 1)
			{
				c.Error(2);
				return;
			}
			if (!Pay(c, vo.costType, (long)vo.price * ask.num))
				return;
			Grant(c.World, r, vo.type, vo.id, ask.num);
			c.Reply(new GS2CBuyItemShopBack());
		}

		[Gs(901)]
		static void ChipList(GsConn c, C2GSChipListAsk ask)
		{
			Role r = Me(c);
			if (r != null)
				c.Reply(new GS2CChipListBack(Chips(r)));
		}

		/// <summary>The magicBox row's price, then its loot; the big chest (2) may also hold Golden Ace.</summary>
		[Gs(804)]
		static void MagicBox(GsConn c, C2GSMagicBoxRewardAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			if (!MagicBoxes.TryGetValue(ask.boxType, out StaticMagicBoxVO vo) || !magicLoot.ContainsKey(vo.id))
			{
				c.Error(2);
				return;
			}
			if (!Pay(c, vo.costType, vo.cost))
				return;
			List<StItem> rewards = GrantAll(c.World, r, magicLoot[vo.id]);
			if (vo.id == 2 && c.World.Rand.Next(5) == 0)
				rewards.Add(Grant(c.World, r, 0, 10005, -1));
			c.Reply(new GS2CMagicBoxRewardBack(rewards));
		}

		/// <summary>A home chest's state: 1 locked, 4 unlocking, 2 ready to open.</summary>
		static int State(HomeChest h)
		{
			return h.unlockEnd == null ? ChestVO.state_locked : h.unlockEnd > DateTime.Now ? ChestVO.state_unlock : ChestVO.state_open;
		}

		/// <summary>Diamonds to open now: the NormalBox price for each hour started of the time left
		/// (of the whole time while locked); 0 when ready.</summary>
		static int OpenCost(HomeChest h)
		{
			ChestStaticVO vo = Chests[h.boxId];
			int perHour = vo.total_rmb / (int)Math.Ceiling(vo.time / 3600.0), state = State(h);
			return state == ChestVO.state_open ? 0 : state == ChestVO.state_locked ? vo.total_rmb : (int)Math.Ceiling(LeftTime(h) / 3600.0) * perHour;
		}

		static int LeftTime(HomeChest h)
		{
			return State(h) == ChestVO.state_unlock ? (int)Math.Ceiling((h.unlockEnd.Value - DateTime.Now).TotalSeconds) : 0;
		}

		/// <summary>The chest in slot 1-4, or null after answering 801.</summary>
		static HomeChest Slot(GsConn c, int slot)
		{
			HomeChest h = slot >= 1 && slot <= 4 ? c.Player.chests[slot - 1] : null;
			if (h == null)
				c.Error(801);
			return h;
		}

		[Gs(801)]
		static void HomeChestList(GsConn c, C2GSHomePageBoxListAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			List<StHomePageBox> list = new List<StHomePageBox>();
			for (int i = 0; i < r.chests.Length; i++)
				if (r.chests[i] != null)
					list.Add(new StHomePageBox(i + 1, r.chests[i].boxId, State(r.chests[i]), LeftTime(r.chests[i]), OpenCost(r.chests[i])));
			c.Reply(new GS2CHomePageBoxListBack(list));
		}

		/// <summary>Starts unlocking a locked chest; 805 while another one is unlocking, 2 if not locked.</summary>
		[Gs(802)]
		static void HomeChestUnlock(GsConn c, C2GSHomePageBoxDaoJiShiAsk ask)
		{
			if (Me(c) == null)
				return;
			HomeChest h = Slot(c, ask.addressId);
			if (h == null)
				return;
			if (State(h) != ChestVO.state_locked)
				c.Error(2);
			else if (c.Player.chests.Any(o => o != null && State(o) == ChestVO.state_unlock))
				c.Error(805);
			else
			{
				h.unlockEnd = DateTime.Now.AddSeconds(Chests[h.boxId].time);
				c.Reply(new GS2CHomePageBoxDaoJiShiBack());
			}
		}

		/// <summary>Opens a chest, paying OpenCost diamonds unless it is ready (12 when short); the slot empties.</summary>
		[Gs(803)]
		static void HomeChestOpen(GsConn c, C2GSHomePageBoxRewardAsk ask)
		{
			if (Me(c) == null)
				return;
			HomeChest h = Slot(c, ask.addressId);
			if (h == null || !Pay(c, 3, OpenCost(h)))
				return;
			c.Player.chests[ask.addressId - 1] = null;
			c.Reply(new GS2CHomePageBoxRewardBack(GrantAll(c.World, c.Player, homeLoot[h.boxId])));
		}

		/// <summary>A new month starts with no day signed and no sign-in chest claimed.</summary>
		static void SignMonth(Role r)
		{
			int month = DateTime.Now.Year * 100 + DateTime.Now.Month;
			if (r.signMonth != month)
			{
				r.signMonth = month;
				r.signDays.Clear();
				r.signBoxes.Clear();
			}
		}

		static int DaysInMonth { get { return DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month); } }

		/// <summary>Every day of the month: 3 signed, 0 missed, 2 today (not signed yet), 1 to come.</summary>
		[Gs(701)]
		static void SignList(GsConn c, C2GSSignInListAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			SignMonth(r);
			int today = DateTime.Now.Day;
			List<StSignIn> list = Enumerable.Range(1, DaysInMonth)
				.Select(d => new StSignIn(d, r.signDays.Contains(d) ? 3 : d < today ? 0 : d == today ? 2 : 1)).ToList();
			c.Reply(new GS2CSignInListBack(DateTime.Now.Month, DaysInMonth, list));
		}

		/// <summary>The sign-in chests (signCountReward days; -1 = every day of the month): 3 claimed,
		/// 2 reached, 1 not yet; with the days signed this month.</summary>
		[Gs(702)]
		static void SignBoxList(GsConn c, C2GSSignInBoxListAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			SignMonth(r);
			c.Reply(new GS2CSignInBoxListBack(r.signDays.Count, SignBoxes.Keys.Select(d => new StSignIn(d, BoxState(r, d))).ToList()));
		}

		static int BoxState(Role r, int day)
		{
			return r.signBoxes.Contains(day) ? 3 : r.signDays.Count >= (day == -1 ? DaysInMonth : day) ? 2 : 1;
		}

		/// <summary>Signs today and gives the newSign row of today's date; 701 when already signed today.</summary>
		[Gs(703)]
		static void SignIn(GsConn c, C2GSSignInRewardAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			SignMonth(r);
			int today = DateTime.Now.Day;
			if (r.signDays.Contains(today))
			{
				c.Error(701);
				return;
			}
			r.signDays.Add(today);
			List<StItem> rewards = new List<StItem>();
			if (SignDays.TryGetValue(today, out DailySignStaticVO vo))
				rewards.Add(Grant(c.World, r, vo.reward.type, vo.reward.id, vo.reward.num));
			c.Reply(new GS2CSignInRewardBack(rewards));
		}

		/// <summary>Claims a sign-in chest: 2 for an unknown day, 702 when claimed, 703 when not reached.</summary>
		[Gs(704)]
		static void SignBox(GsConn c, C2GSSignInBoxRewardAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			SignMonth(r);
			if (!SignBoxes.TryGetValue(ask.day, out SignCountStaticVO vo))
				c.Error(2);
			else if (BoxState(r, ask.day) != 2)
				c.Error(BoxState(r, ask.day) == 3 ? 702 : 703);
			else
			{
				r.signBoxes.Add(ask.day);
				c.Reply(new GS2CSignInBoxRewardBack(vo.rewards.Select(w => Grant(c.World, r, w.type, w.id, w.num)).ToList()));
			}
		}

		static void ShareDay(Role r)
		{
			if (r.shareDay != DateTime.Now.Date)
			{
				r.shareDay = DateTime.Now.Date;
				r.shareRmbToday = 0;
			}
		}

		/// <summary>The player's link (its page below) and the diamonds its visits earned, today and in all,
		/// with their limits.</summary>
		[Gs(1101)]
		static void ShareData(GsConn c, C2GSGetShareDataAsk ask)
		{
			Role r = Me(c);
			if (r == null)
				return;
			ShareDay(r);
			c.Reply(new GS2CGetShareDataBack(c.Host.Http.BaseUrl + "share_" + r.roleId + ".html", r.shareRmbAll, r.shareRmbToday, ShareDayLimit, r.shareRmbAll, ShareAllLimit));
		}

		/// <summary>The shared link's page: each visit gives its player ShareClickRmb diamonds while under
		/// both limits.</summary>
		[HttpGet("share_*.html")]
		static byte[] SharePage(HttpRequestCtx c)
		{
			long.TryParse(c.Path.Substring(6, c.Path.Length - 11), out long roleId);
			Role r = c.World.ByRoleId(roleId);
			if (r == null)
				return null;
			ShareDay(r);
			if (r.shareRmbToday + ShareClickRmb <= ShareDayLimit && r.shareRmbAll + ShareClickRmb <= ShareAllLimit)
			{
				r.shareRmbToday += ShareClickRmb;
				r.shareRmbAll += ShareClickRmb;
				r.rmb += ShareClickRmb;
			}
			return Encoding.UTF8.GetBytes("<html><body>" + r.nickname + " invites you to the battle!</body></html>");
		}
	}
}
