// Stand-in servers: the mailbox (MailModel): game server 501 C2GSGetMailListAsk, 502
// C2GSGetMailInfoAsk, 503 C2GSGetAttachmentAsk (claiming adds the attachments to the player) and 504
// C2GSDeleteMailAsk, over a few seeded mails per player.
using System;
using System.Collections.Generic;

namespace Servers
{
	/// <summary>One mail of a player's mailbox; the attachments are StItem (type, id, num) as the client reads them.</summary>
	public class Mail
	{
		public long id, roleId;
		public string title = "", content = "";
		/// <summary>Seconds since 1970 (MailItem shows it as yyyy/MM/dd).</summary>
		public long time;
		public bool open, got;
		public List<StItem> items = new List<StItem>();
	}

	public partial class World
	{
		public List<Mail> Mails = new List<Mail>();
		/// <summary>The mailbox size the client shows as used/max (501's mailState).</summary>
		public int MailCap = 50;

		public List<Mail> MailsOf(Role r)
		{
			List<Mail> list = Mails.FindAll(m => m.roleId == r.roleId);
			list.Sort((a, b) => b.time.CompareTo(a.time));
			return list;
		}
	}

	static class MailBox
	{
		// Reward types (RewardDropVO): 0 skin, 2 coins, 3 diamonds, 12 flowers, 13 horns, 18 skin shards.
		public const int Skin = 0, Coin = 2, Rmb = 3, Flower = 12, Horn = 13, Chip = 18;

		[Seed(10)]
		static void SeedMails(World w)
		{
			w.Mails = new List<Mail>();
			long day = 86400, now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Add(w, 200001, now - 1 * day, true, false, "Welcome", "Welcome to the arena, soldier. Good luck out there!");
			Add(w, 200001, now - 2 * day, true, true, "Login gift", "Thanks for playing every day.", new StItem(Coin, 0, 100));
			Add(w, 200001, now - 3 * day, false, false, "A new outfit", "A skin and some shards, for your loyalty.", new StItem(Skin, 10003, -1), new StItem(Chip, 10005, 5));
			Add(w, 200001, now - 5 * day, false, false, "Supply drop", "Flowers and horns for the week.", new StItem(Flower, 1, 5), new StItem(Horn, 2, 2));
			Add(w, 200001, now - 9 * day, false, false, "Season reward", "Your reward for last season's rank.", new StItem(Coin, 0, 500), new StItem(Rmb, 0, 20));
			Add(w, 200002, now - 2 * day, false, false, "Welcome", "Welcome to the arena, soldier.");
			Add(w, 200002, now - 1 * day, false, false, "Season reward", "Your reward for last season's rank.", new StItem(Coin, 0, 300));
			Add(w, 200003, now - 4 * day, false, false, "Season reward", "Your reward for last season's rank.", new StItem(Rmb, 0, 50));
		}

		public static Mail Add(World w, long roleId, long time, bool open, bool got, string title, string content, params StItem[] items)
		{
			long id = 1;
			foreach (Mail m in w.Mails)
				id = Math.Max(id, m.id + 1);
			Mail mail = new Mail { id = id, roleId = roleId, time = time, open = open, got = got, title = title, content = content };
			mail.items.AddRange(items);
			w.Mails.Add(mail);
			return mail;
		}

		/// <summary>The player's mail with this id, or null (then 501 was sent).</summary>
		static Mail Own(GsConn c, long id)
		{
			if (c.Player == null)
			{
				c.Error(2);
				return null;
			}
			Mail m = c.World.Mails.Find(x => x.id == id && x.roleId == c.Player.roleId);
			if (m == null)
				c.Error(501);
			return m;
		}

		/// <summary>Newest first; mailState is the mailbox size.</summary>
		[Gs(501)]
		static void MailList(GsConn c, C2GSGetMailListAsk ask)
		{
			if (c.Player == null)
			{
				c.Error(2);
				return;
			}
			List<StMailList> list = new List<StMailList>();
			foreach (Mail m in c.World.MailsOf(c.Player))
				list.Add(new StMailList(m.id, m.title, m.open ? 1 : 0, m.items.Count > 0 ? 1 : 0, m.got ? 1 : 0, m.time));
			c.Reply(new GS2CGetMailListBack(list, c.World.MailCap));
		}

		/// <summary>Opening a mail marks it read.</summary>
		[Gs(502)]
		static void MailInfo(GsConn c, C2GSGetMailInfoAsk ask)
		{
			Mail m = Own(c, ask.id);
			if (m == null)
				return;
			m.open = true;
			c.Reply(new GS2CGetMailInfoBack(new StMailInfo(m.id, m.title, m.content, new List<StItem>(m.items), m.got ? 1 : 0)));
		}

		/// <summary>502 when already claimed, 2 when the mail has nothing to claim; else the attachments go to the player.</summary>
		[Gs(503)]
		static void GetAttachment(GsConn c, C2GSGetAttachmentAsk ask)
		{
			Mail m = Own(c, ask.id);
			if (m == null)
				return;
			if (m.got)
			{
				c.Error(502);
				return;
			}
			if (m.items.Count == 0)
			{
				c.Error(2);
				return;
			}
			foreach (StItem it in m.items)
				Store.Grant(c.World, c.Player, it.type, it.id, it.num);
			m.got = m.open = true;
			c.Reply(new GS2CGetAttachmentBack(new List<StItem>(m.items)));
		}

		/// <summary>Deletes the player's mails among the ids (claimed or not); 501 when none of them is the player's.</summary>
		[Gs(504)]
		static void DeleteMail(GsConn c, C2GSDeleteMailAsk ask)
		{
			if (c.Player == null)
			{
				c.Error(2);
				return;
			}
			List<long> ids = ask.idList ?? new List<long>();
			int n = c.World.Mails.RemoveAll(m => m.roleId == c.Player.roleId && ids.Contains(m.id));
			if (n == 0)
			{
				c.Error(501);
				return;
			}
			c.Reply(new GS2CDeleteMailBack());
		}
	}
}
