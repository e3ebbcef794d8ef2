// Stand-in servers: chat (ChatModel, InfoModel): game server 600 world chat, 602 private chat,
// 603 loudspeaker, 607 receipt of private messages, 609/610 refusing fans' private messages, the
// pushes 601 (chat list) and 604 (broadcast).
using System;
using System.Collections.Generic;
using LitJson;

namespace Servers
{
	public partial class Role
	{
		/// <summary>1: private messages only from players this one follows (609/610).</summary>
		public int refuseFansChat;
	}

	public partial class World
	{
		public long LastChatId;
		/// <summary>The latest world messages, pushed to each player at login.</summary>
		public List<StChat> WorldChats = new List<StChat>();
		/// <summary>Private messages the receiver has not acknowledged (607) yet; pushed at login.</summary>
		public List<StChat> PendingPms = new List<StChat>();

		/// <summary>Unix seconds, the chat and broadcast time unit.</summary>
		public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }
	}

	static class Chat
	{
		public const int MaxLength = 40, WorldKept = 30, HornPrice = 10, HornSeconds = 8;

		/// <summary>Two world messages of the last minutes (one an emoji); Otter refuses fans' messages.</summary>
		[Seed(1)]
		static void SeedChats(World w)
		{
			w.LastChatId = 0;
			w.WorldChats = new List<StChat>();
			w.PendingPms = new List<StChat>();
			w.WorldChats.Add(Message(w, w.ByNickname("Otter"), null, "//03", 1, World.Now - 600));
			w.WorldChats.Add(Message(w, w.ByNickname("Maple"), null, "Anyone up for a match tonight?", 1, World.Now - 300));
			w.ByNickname("Otter").refuseFansChat = 1;
		}

		static StChat Message(World w, Role from, Role to, string content, int tunnel, long time)
		{
			return new StChat(++w.LastChatId, from.mmId, from.roleId, to == null ? 0 : to.mmId, to == null ? 0 : to.roleId, content, tunnel, time);
		}

		static GS2CChatListBack One(StChat m)
		{
			return new GS2CChatListBack(new List<StChat> { m });
		}

		/// <summary>The world messages and the player's unacknowledged private ones, oldest first.</summary>
		[GsLoggedIn]
		static void PushOnLogin(GsConn c)
		{
			List<StChat> list = new List<StChat>(c.World.WorldChats);
			list.AddRange(c.World.PendingPms.FindAll(m => m.receiveMMId == c.Player.mmId));
			list.Sort((a, b) => a.time.CompareTo(b.time));
			if (list.Count > 0)
				c.Push(601, new GS2CChatListBack(list));
		}

		/// <summary>2 without a login, or for an empty or too long text.</summary>
		static bool Refused(GsConn c, string content)
		{
			bool bad = c.Player == null || string.IsNullOrWhiteSpace(content) || content.Length > MaxLength;
			if (bad)
				c.Error(2);
			return bad;
		}

		/// <summary>A world message (tunnel 1, else 2), back to everyone logged in, the sender too, by 601.</summary>
		[Gs(600)]
		static void WorldChat(GsConn c, C2GSChatAsk ask)
		{
			if (Refused(c, ask.content))
				return;
			if (ask.tunnel != 1)
			{
				c.Error(2);
				return;
			}
			StChat m = Message(c.World, c.Player, null, ask.content, 1, World.Now);
			c.World.WorldChats.Add(m);
			if (c.World.WorldChats.Count > WorldKept)
				c.World.WorldChats.RemoveAt(0);
			c.Reply(new GS2CChatBack());
			c.Host.Game.PushAll(601, One(m));
		}

		/// <summary>
		/// A private message, pushed by 601 to both sides and kept for the receiver until acknowledged.
		/// 101 for an unknown player, 2 for oneself, 608 when the receiver has blocked the sender,
		/// 609 when the receiver refuses fans' messages and does not follow the sender.
		/// </summary>
		[Gs(602)]
		static void PrivateChat(GsConn c, C2GSSendPrivateChatAsk ask)
		{
			if (Refused(c, ask.content))
				return;
			Role to = c.World.ByMmId(ask.mmId);
			int err = to == null ? 101 : to == c.Player ? 2 : c.World.HasBlocked(to, c.Player) ? 608
				: to.refuseFansChat == 1 && !c.World.IsFollowing(to, c.Player) ? 609 : 0;
			if (err != 0)
			{
				c.Error(err);
				return;
			}
			StChat m = Message(c.World, c.Player, to, ask.content, 4, World.Now);
			c.World.PendingPms.Add(m);
			c.Reply(new GS2CSendPrivateChatBack());
			c.Push(601, One(m));
			c.Host.Game.Push(to, 601, One(m));
		}

		/// <summary>A loudspeaker message: a horn, or else 10 diamonds (12 without), then 604 to everyone.</summary>
		[Gs(603)]
		static void BuyRadio(GsConn c, C2GSBuyRadioAsk ask)
		{
			if (Refused(c, ask.content))
				return;
			Role p = c.Player;
			if (p.xiaolaba > 0)
				p.xiaolaba--;
			else if (p.rmb >= HornPrice)
				p.rmb -= HornPrice;
			else
			{
				c.Error(12);
				return;
			}
			c.Reply(new GS2CBuyRadioBack());
			StBroadCast b = new StBroadCast(p.mmId, p.roleId, p.nickname, ask.content, 3, World.Now);
			c.Host.Game.PushAll(604, new GS2CPushBroadcastInfo(b, HornSeconds));
		}

		/// <summary>The receiver has the messages: they are no longer kept.</summary>
		[Gs(607)]
		static void Received(GsConn c, C2GSReceiveListAsk ask)
		{
			if (c.Player != null)
				c.World.PendingPms.RemoveAll(m => m.receiveMMId == c.Player.mmId && ask.chatIdList.Contains(m.chatId));
			c.Reply(new GS2CReceiveListBack());
		}

		[Gs(609)]
		static void SetFansChat(GsConn c, C2GSSetFansChatAsk ask)
		{
			if (c.Player == null || (ask.isRefuse != 0 && ask.isRefuse != 1))
			{
				c.Error(2);
				return;
			}
			c.Player.refuseFansChat = ask.isRefuse;
			c.Reply(new GS2CSetFansChatBack());
		}

		[Gs(610)]
		static void GetFansChat(GsConn c, C2GSGetFansChatStateAsk ask)
		{
			if (c.Player == null)
				c.Error(2);
			else
				c.Reply(new GS2CGetFansChatStateBack(c.Player.refuseFansChat));
		}
	}
}
