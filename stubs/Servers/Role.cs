// Stand-in servers: a player of the stand-in world, the account of the HTTP service and the role of
// the game server in one. Partial: later tasks add their fields in their own files.
using System.Collections.Generic;
using LitJson;

namespace Servers
{
	public partial class Role
	{
		public long mmId, roleId;
		public string nickname = "";
		/// <summary>Phone number ("" = none) and password of the phone login.</summary>
		public string username = "", password = "";
		public List<string> devIds = new List<string>();
		/// <summary>The login proof (kept by the client for loginByProof; signed, see Login.Proof) and the session id of the last login.</summary>
		public string proof = "", sid = "";
		public int level = 1, exp, coin = 1000, rmb, flowerNum, xiaolaba;
		public int equipSkin = 10001;
		public int sex, showArea = 1;
		/// <summary>Head icons are skin picture ids; rings are touhuan ids.</summary>
		public string headIconId = "10001", customHeadImage = "", headRingId = "1";
		public string city = "";

		/// <summary>The HTTP "MM" object: {"base":{id, username, city, nickname, showSex, showArea, headIconId, customHeadImage, headRingId}}.</summary>
		public JsonData MM()
		{
			JsonData b = new JsonData();
			b["id"] = mmId;
			b["username"] = username;
			b["city"] = city;
			b["nickname"] = nickname;
			b["showSex"] = sex;
			b["showArea"] = showArea;
			b["headIconId"] = headIconId;
			b["customHeadImage"] = customHeadImage;
			b["headRingId"] = headRingId;
			JsonData mm = new JsonData();
			mm["base"] = b;
			return mm;
		}

		public StWholeRole Whole()
		{
			return new StWholeRole(roleId, mmId, level, exp, coin, rmb, flowerNum, xiaolaba, equipSkin);
		}

		[Seed]
		static void SeedRoles(World w)
		{
			Add(w, "Falcon", "13800000001", "111111", "dev-falcon", 5, 800, 12000, 300, 12, 3, 10002, 1, "10002", "2", "Shanghai");
			Add(w, "Maple", "13800000002", "222222", "dev-maple", 3, 300, 4000, 50, 30, 0, 10001, 1, "10001", "4", "Chengdu");
			Add(w, "Otter", "", "", "dev-otter", 8, 2000, 25000, 980, 5, 10, 10003, 0, "10003", "3", "Hangzhou");
			Add(w, "Quartz", "13800000004", "444444", null, 1, 40, 1000, 0, 0, 0, 10001, 0, "10001", "1", "Wuhan");
		}

		static void Add(World w, string nick, string phone, string pwd, string devId, int lv, int exp, int coin, int rmb, int flowers, int horns, int skin, int sex, string head, string ring, string city)
		{
			Role r = w.NewRole(nick);
			r.username = phone;
			r.password = pwd;
			if (devId != null)
				r.devIds.Add(devId);
			r.proof = "proof-" + nick.ToLowerInvariant();
			r.level = lv;
			r.exp = exp;
			r.coin = coin;
			r.rmb = rmb;
			r.flowerNum = flowers;
			r.xiaolaba = horns;
			r.equipSkin = skin;
			r.sex = sex;
			r.headIconId = head;
			r.headRingId = ring;
			r.city = city;
		}
	}
}
