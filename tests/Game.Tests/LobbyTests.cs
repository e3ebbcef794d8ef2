using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using GalleNo;
using Servers;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The lobby, chat and settings jobs, each from the start, and the rules under them.</summary>
	public class LobbyTests
	{
		static GameRun Lobby(string device)
		{
			// The qqGroup set here is the group number the settings window later shows and copies.
			GameRun run = new GameRun(s => s.qqGroup = "100000", deviceId: device);
			run.WaitFor("MainUIWin");
			return run;
		}

		static void OpenChat(GameRun run, int tab = 1)
		{
			run.Click("m_btn_showchat");
			run.WaitFor("ChatUIWin");
			if (tab != 1)
				run.Click("ChatTabItem(Clone)#" + tab);
		}

		/// <summary>The text of the tip on show, or null.</summary>
		static string Tip(GameRun run)
		{
			GameObject tip = run.Shown("ShowInfoTip");
			return tip == null ? null : tip.GetComponent<ShowInfoTip>().m_txt_msg.text;
		}

		static void Send(GameRun run, string text, string input = "m_input_msg_normal", string button = "m_btn_send")
		{
			run.Type(input, text);
			run.Click(button);
		}

		static T Locked<T>(GameRun run, Func<World, T> read)
		{
			// The servers change World on their own threads, so every read from a test holds its
			// lock.
			lock (run.Servers.World)
				return read(run.Servers.World);
		}

		static Role Who(GameRun run, string nick) { return Locked(run, w => w.ByNickname(nick)); }

		/// <summary>
		/// Counts the objects named name#1, name#2 and so on, stopping at the first gap; the count
		/// is 0 when even #1 is missing.
		/// </summary>
		static int Count(GameRun run, string name)
		{
			int n = 0;
			while (Player.Commands.Find(name + "#" + (n + 1)) != null)
				n++;
			return n;
		}

		[Fact]
		public void The_lobby_shows_the_profile_bar_the_hero_and_the_latest_chat_line()
		{
			using (GameRun run = Lobby("dev-falcon"))
			{
				run.Until(() => run.Shown("10002") != null, "the hero of the equipped skin");
				Assert.NotNull(run.Shown("10002").GetComponent<AnimControl>());
				run.Until(() => run.Label("m_txt_lv") == "Lv.5", "the level");
				Assert.Equal("12000", run.Label("m_txt_coin"));
				Assert.Equal("300", run.Label("m_txt_rmb"));
				Assert.Equal("Falcon", run.Label("m_base_info_item/m_txt_nick"));
				// The world line shows the sender, a colon, and the message's first 15 characters
				// followed by an ellipsis.
				run.Until(() => run.Label("m_txt_showchat") == "Maple:Anyone up for a...", "the latest world message, cut to 15");
				Assert.NotNull(run.Shown("m_go_world"));
				using (Peer otter = new Peer(run, "Otter"))
				{
					otter.Send(new C2GSChatAsk("//05", 1));
					// A message made of // and a number is drawn as the sprite of that number, so
					// the label keeps only the sender.
					run.Until(() => run.Label("m_txt_showchat") == "Otter:" && run.Shown("spr_expression") != null, "a newer emoji message");
					Assert.Equal("05", run.Shown("spr_expression").GetComponent<UISprite>().spriteName);
				}
			}
		}

		[Fact]
		public void A_loudspeaker_message_of_another_player_shows_as_a_banner_until_the_chat_opens()
		{
			using (GameRun run = Lobby("dev-falcon"))
			using (Peer maple = new Peer(run, "Maple"))
			{
				maple.Send(new C2GSBuyRadioAsk("Tournament at nine!"));
				run.Until(() => run.Shown("m_go_bg") != null, "the banner");
				Assert.Equal("Maple: Tournament at nine!", run.Label("HornInfoItem(Clone)/m_go_bg/m_txt_content"));
				// Maple has no horns, so the server takes diamonds instead, leaving the same 40 as
				// the paid horn message in the next test.
				Assert.Equal(40, Who(run, "Maple").rmb);
				OpenChat(run);
				Assert.Null(run.Shown("m_go_bg"));
				// Three items: the two seeded world messages and the horn message after them.
				run.Until(() => Count(run, "m_chat_grid/ChatItem(Clone)") == 3, "the horn message among the world ones");
				Assert.Equal("Tournament at nine!", run.Label("ChatItem(Clone)/m_txt_info#3"));
				Assert.NotNull(run.Shown("m_s_lb"));
			}
		}

		/// <summary>Each message right after the last, mostly in the same second: one is not drawn as a copy of the other.</summary>
		[Fact]
		public void A_world_message_and_an_emoji_go_to_everyone_and_others_come_back()
		{
			using (GameRun run = Lobby("dev-falcon"))
			using (Peer maple = new Peer(run, "Maple"))
			{
				OpenChat(run);
				run.Until(() => Count(run, "m_chat_grid/ChatItem(Clone)") == 2, "the seeded world messages");
				Send(run, "Hello everyone");
				run.Until(() => Count(run, "ChatSelfItem(Clone)") == 1, "the own message back by 601");
				Assert.Equal("Hello everyone", run.Label("ChatSelfItem(Clone)/m_txt_info"));
				Assert.Equal("", Player.Commands.Find("m_input_msg_normal").GetComponent<UIInput>().value);
				run.Click("m_btn_chatimg");
				run.Click("m_grid_chatimg_normal/ChatImgItem(Clone)#3");
				run.Until(() => Count(run, "ChatSelfItem(Clone)") == 2, "the emoji back");
				Assert.Equal("//03", run.Label("ChatSelfItem(Clone)/m_txt_info#2"));
				Assert.Null(run.Shown("m_go_chatimg_normal"));
				// Indices 0 and 1 hold the two seeded world messages, and the two sends follow in
				// order.
				Assert.Equal(new[] { "Hello everyone", "//03" }, Locked(run, w => w.WorldChats.GetRange(2, 2).ConvertAll(m => m.content)));
				// Message 601 carries chat lists to the peer; 100001 is Falcon's mmId.
				maple.Until(m => m.MsgId == 601 && ((GS2CChatListBack)m.MsgData).chatList.Exists(c => c.sendMMId == 100001 && c.content == "//03"), "the emoji at the other player");
				maple.Send(new C2GSChatAsk("Hi Falcon", 1));
				run.Until(() => Count(run, "m_chat_grid/ChatItem(Clone)") == 3, "the other player's message");
				Assert.Equal("Hi Falcon", run.Label("ChatItem(Clone)/m_txt_info#3"));
				Assert.Equal("Maple", run.Label("ChatItem(Clone)/m_base_info/m_txt_nick#3"));
			}
		}

		[Fact]
		public void A_loudspeaker_message_without_horns_costs_ten_diamonds_after_asking()
		{
			using (GameRun run = Lobby("dev-maple"))
			{
				OpenChat(run, 2);
				Assert.Equal("x0", run.Label("m_txt_lb"));
				Send(run, "Tournament at nine!", button: "m_btn_horn_send");
				run.WaitFor("Alert");
				Assert.Equal("You have no horns. Spend 10 diamonds to send this message?", run.Label("Alert(Clone)/m_txt_content"));
				// The first alert is cancelled. Clicking send again without retyping brings the
				// alert back, and OK pays for the message.
				run.Click("m_btn_cancel");
				run.Click("m_btn_horn_send");
				run.Click("m_btn_ok");
				run.Until(() => Count(run, "ChatSelfItem(Clone)") == 1, "the horn message back by 604");
				Assert.NotNull(run.Shown("m_s_lb"));
				Assert.Equal("", Player.Commands.Find("m_input_msg_normal").GetComponent<UIInput>().value);
				Assert.Equal(40, Who(run, "Maple").rmb);
				// With 5 diamonds, under the price of 10, the paid send is refused and no new own
				// item appears.
				lock (run.Servers.World)
					Who(run, "Maple").rmb = 5;
				Send(run, "Again!", button: "m_btn_horn_send");
				run.Click("m_btn_ok");
				run.Until(() => Tip(run) == "Not enough diamonds", "the refusal");
				Assert.Equal(1, Count(run, "ChatSelfItem(Clone)"));
			}
		}

		[Fact]
		public void A_private_chat_with_a_mutual_friend_is_kept_and_its_settings_act()
		{
			using (GameRun run = Lobby("dev-falcon"))
			{
				OpenChat(run, 4);
				Assert.NotNull(run.Shown("m_go_pm_norole"));
				run.Click("m_btn_speak_pm");
				// Falcon's mutual friends, with Otter second, fit on one page.
				run.Until(() => Count(run, "FriendItem(Clone)") == 2, "the mutual friends");
				Assert.Equal("Otter", run.Label("FriendItem(Clone)/m_baseinfo_item/m_txt_nick#2"));
				Assert.Equal("1/1", run.Label("m_txt_page"));
				run.Click("FriendItem(Clone)/m_baseinfo_item#2");
				Assert.Null(run.Shown("ChatChoosePop"));
				Assert.Equal("Otter", run.Label("m_txt_pm_speakname"));
				Send(run, "Duo later?", "m_input_msg_pm");
				run.Until(() => Count(run, "ChatPmSelfItem(Clone)") == 1, "the own message");
				// Otter is not connected yet, so the message waits in PendingPms and is also
				// written to Falcon's local 100001_pm.xml.
				Assert.Equal("Duo later?", Locked(run, w => w.PendingPms.Find(m => m.receiveMMId == 100003).content));
				string xml = Path.Combine(run.DataPath, "100001_pm.xml");
				Assert.Contains("Duo later?", File.ReadAllText(xml));
				using (Peer otter = new Peer(run, "Otter"))
				{
					otter.Until(m => m.MsgId == 601 && ((GS2CChatListBack)m.MsgData).chatList.Exists(c => c.content == "Duo later?"), "the message kept for Otter");
					// Acknowledging the chat id by C2GSReceiveListAsk takes the message out of
					// PendingPms, as the assertion below checks.
					otter.Send(new C2GSReceiveListAsk(new List<long> { Locked(run, w => w.PendingPms[0].chatId) }));
					otter.Send(new C2GSSendPrivateChatAsk(100001, "Sure!"));
					run.Until(() => Count(run, "ChatPmItem(Clone)") == 1, "the answer");
					Assert.Equal("Sure!", run.Label("ChatPmItem(Clone)/m_txt_info"));
					Assert.False(Locked(run, w => w.PendingPms.Exists(m => m.receiveMMId == 100003)));
				}

				run.Click("m_btn_pm_setting");
				run.WaitFor("m_btn_not_follow");
				run.Click("m_btn_not_follow");
				run.Until(() => run.Shown("m_btn_not_follow") == null, "the follow button back");
				Assert.False(Locked(run, w => w.IsFollowing(w.ByMmId(100001), w.ByMmId(100003))));
				run.Click("m_btn_zd");
				Assert.NotNull(run.Shown("m_go_zd"));
				Assert.Equal(1, PlayerPrefs.GetInt("pm_zd_index"));
				run.Click("m_btn_add_heimingdan");
				run.WaitFor("m_btn_move_heimingdan");
				Assert.Equal("Player blocked", Tip(run));
				Assert.True(Locked(run, w => w.HasBlocked(w.ByMmId(100001), w.ByMmId(100003))));
				// m_btn_qxlt empties the conversation's messages, on screen and in the XML file,
				// but keeps the partner row. m_btn_sclt then removes the partner and deletes the
				// file.
				run.Click("m_btn_qxlt");
				Assert.Null(run.Shown("m_go_pm_setting"));
				Assert.Equal(0, Count(run, "ChatPmSelfItem(Clone)") + Count(run, "ChatPmItem(Clone)"));
				Assert.Equal(1, Count(run, "ChatPmRoleItem(Clone)"));
				Assert.DoesNotContain("Sure!", File.ReadAllText(xml));
				run.Click("m_btn_pm_setting");
				run.Click("m_btn_sclt");
				Assert.Equal(0, Count(run, "ChatPmRoleItem(Clone)"));
				Assert.NotNull(run.Shown("m_go_pm_norole"));
				Assert.False(File.Exists(xml));

				// The own message comes back after a tab change has dropped the empty conversation.
				run.Click("m_btn_speak_pm");
				// Otter was unfollowed above, so only Maple is left as a mutual friend.
				run.Until(() => Count(run, "FriendItem(Clone)") == 1, "Maple, the mutual friend left");
				run.Click("FriendItem(Clone)/m_baseinfo_item");
				Send(run, "Still on?", "m_input_msg_pm");
				// Switching tab right after sending drops the still empty conversation. The
				// returning own message must rebuild the entry with Maple's mmId and nickname.
				run.Click("ChatTabItem(Clone)#1");
				ChatModel chat = Common.facade.RetrieveModel(ChatModel.NAME) as ChatModel;
				long maple = Who(run, "Maple").mmId;
				run.Until(() => chat.pmRoleChatDic.ContainsKey(maple), "the own message kept");
				Assert.Equal(maple, chat.pmRoleChatDic[maple].mmId);
				Assert.Equal("Maple", chat.pmRoleChatDic[maple].mm_info.mm_nick);
			}
		}

		[Fact]
		public void Settings_switch_music_effects_and_fans_messages_clear_the_cache_and_copy_the_group()
		{
			using (GameRun run = Lobby("dev-otter"))
			{
				run.Click("m_btn_set");
				run.WaitFor("SettingWin");
				// Otter starts with fans' messages refused, which the window learns from message
				// 610 before hiding m_go_pm_close.
				run.Until(() => run.Shown("m_go_pm_close") == null, "the refusal shown on (610)");
				Assert.Equal("ver:1.0.0", run.Label("m_txt_ver"));
				Assert.Equal("res:1_1", run.Label("m_txt_res"));
				Assert.Equal("[u]100000[/u]", run.Label("m_txt_qq"));
				run.Click("m_btn_pm");
				Assert.NotNull(run.Shown("m_go_pm_close"));
				// Toggling sends 609, and the server clears refuseFansChat.
				run.Until(() => Who(run, "Otter").refuseFansChat == 0, "the refusal lifted (609)");
				run.Click("m_btn_main");
				run.Click("m_btn_yx");
				Assert.NotNull(run.Shown("m_go_m_close"));
				Assert.NotNull(run.Shown("m_go_yx_close"));
				// Both prefs default to 1 in this read, so a sum of 0 proves both were stored as
				// off.
				Assert.Equal(0, PlayerPrefs.GetInt("mIsPlayMainBGM", 1) + PlayerPrefs.GetInt("isPlayEffectSound", 1));
				string cached = Path.Combine(run.DataPath, "ImageCache", "1_160.jpg");
				Directory.CreateDirectory(Path.GetDirectoryName(cached));
				File.WriteAllText(cached, "img");
				run.Click("m_btn_clear");
				Assert.Equal("Image cache cleared", Tip(run));
				Assert.False(File.Exists(cached));
				// Clearing the image cache leaves the saved preferences file in place.
				Assert.Contains("mIsPlayMainBGM", File.ReadAllText(Path.Combine(run.DataPath, "prefs", "PlayerPrefs.json")));
				run.Click("m_btn_copy");
				Assert.Equal("Group number copied", Tip(run));
				run.Click("m_btn_ok");
				Assert.Null(run.Shown("SettingWin"));
				run.Click("m_btn_set");
				run.WaitFor("SettingWin");
				// Reopening the window shows the stored settings: music is still off and fans'
				// messages are still allowed.
				Assert.NotNull(run.Shown("m_go_m_close"));
				run.Until(() => run.Shown("m_go_pm_open") == null, "the refusal shown off");
			}
		}

		/// <summary>Each check of ChatUIWin's send, in its order, and what reaches the server.</summary>
		[Fact]
		public void Chat_input_is_checked_before_it_is_sent()
		{
			using (GameRun run = Lobby("dev-falcon"))
			{
				OpenChat(run);
				(string text, string tip)[] refused =
				{
					("", "Please enter a message"),
					("[ff0000][00ff00]", "The message is empty"),
					("\U0001F600\U0001F600", "The message is empty"),
					(new string('a', 41), "A message can be at most 40 characters"),
				};
				// The checks run in this order: nothing typed, only colour tags, only emoji (empty
				// once stripped), and more than 40 characters.
				foreach ((string text, string tip) in refused)
				{
					Send(run, text);
					Assert.Equal(tip, Tip(run));
				}
				// Emoji are stripped before the length check, so 40 letters plus an emoji pass and
				// the server stores just the letters. WorldChats then holds the two seeded
				// messages and this one.
				Send(run, new string('b', 40) + "\U0001F600");
				run.Until(() => Locked(run, w => w.WorldChats.Count) == 3, "40 characters once the emoji is stripped");
				Assert.Equal(new string('b', 40), Locked(run, w => w.WorldChats[2].content));

				run.Click("m_btn_chatimg");
				run.Click("ChatTabItem(Clone)#3");
				// Tab 3 is the system channel, where stickers are refused.
				run.Click("m_grid_chatimg_normal/ChatImgItem(Clone)#1");
				Assert.Equal("You cannot send messages in the system channel", Tip(run));
				run.Click("ChatTabItem(Clone)#1");
				run.Click("m_btn_chatimg");
				run.Click("m_grid_chatimg_normal/ChatImgItem(Clone)#2");
				// Stickers are limited to one per 3 seconds, as the 3.1 s wait below shows, and
				// this one comes too soon.
				Assert.Equal("You are sending stickers too fast", Tip(run));
				run.Frames(3.1f);
				run.Click("m_grid_chatimg_normal/ChatImgItem(Clone)#2");
				run.Until(() => Locked(run, w => w.WorldChats.Count) == 4, "the emoji after 3 s");

				for (int i = 3; i <= 10; i++)
				{
					// The count is i + 2 because WorldChats already holds the two seeded messages,
					// the first text and the emoji before message 3.
					Send(run, "message " + i);
					run.Until(() => Locked(run, w => w.WorldChats.Count) == i + 2, "world message " + i);
				}
				// After ten sends in quick succession (the first text, the emoji and messages 3 to
				// 10), the eleventh is refused on the client.
				Send(run, "one too many");
				Assert.Equal("You are sending messages too fast", Tip(run));

				run.Click("ChatTabItem(Clone)#4");
				Send(run, "to nobody", "m_input_msg_pm");
				Assert.Equal("Choose a player to talk to first", Tip(run));
				// A short wait shows that neither refused message reached the server: 2 seeded
				// plus 10 sent makes 12.
				run.Frames(0.3f);
				Assert.Equal(12, Locked(run, w => w.WorldChats.Count));
			}
		}

		/// <summary>
		/// Private messages as the server delivers them (601, tunnel 4): at most 20 partners, the one talked
		/// to longest ago going first; at most 30 messages a partner, the oldest going first.
		/// </summary>
		[Fact]
		public void The_private_chat_store_keeps_twenty_partners_and_thirty_messages_each()
		{
			using (GameRun run = Lobby("dev-falcon"))
			{
				ChatModel chat = Common.facade.RetrieveModel(ChatModel.NAME) as ChatModel;
				long t = 1000;
				// Pushes n private messages on tunnel 4 from partner straight to Falcon by 601. t
				// fills the message's first and last fields and its content, so each message is
				// distinct and later ones are newer.
				Action<long, int> from = (partner, n) =>
				{
					List<StChat> list = new List<StChat>();
					for (int i = 0; i < n; i++, t++)
						list.Add(new StChat(t, partner, partner, 100001, 200001, "m" + t, 4, t));
					lock (run.Servers.World)
						run.Servers.Game.Push(Who(run, "Falcon"), 601, new GS2CChatListBack(list));
				};
				// Partners 900001 to 900020 get one message each, m1000 to m1019.
				for (long p = 900001; p <= 900020; p++)
					from(p, 1);
				run.Until(() => chat.pmRoleChatDic.Count == 20, "twenty partners");
				// A new message from 900001 makes it the latest partner, so 900002 becomes the one
				// talked to longest ago.
				from(900001, 1);
				run.Until(() => chat.pmRoleChatDic[900001].listChat.Count == 2, "a second message of the oldest partner");
				Assert.Equal(20, chat.pmRoleChatDic.Count);
				// The twenty-first partner pushes out 900002.
				from(900021, 1);
				run.Until(() => chat.pmRoleChatDic.ContainsKey(900021), "a twenty-first partner");
				Assert.Equal(20, chat.pmRoleChatDic.Count);
				Assert.False(chat.pmRoleChatDic.ContainsKey(900002));
				// 900003 already holds m1002. Thirty-one more, m1022 to m1052, make 32, and the
				// oldest two go, leaving m1023 first.
				from(900003, 31);
				run.Until(() => chat.pmRoleChatDic[900003].listChat.Count == 30, "thirty messages kept");
				// Gives the store time to write the XML file before it is read.
				run.Frames(0.2f);
				Assert.Equal("m1023", chat.pmRoleChatDic[900003].listChat[0].content);
				string xml = File.ReadAllText(Path.Combine(run.DataPath, "100001_pm.xml"));
				Assert.Contains("m1052", xml);
				// m1001 went with the evicted partner 900002, and m1002 with 900003's overflow.
				Assert.DoesNotContain("m1001", xml);
				Assert.DoesNotContain("m1002", xml);
				OpenChat(run, 4);
				Assert.Equal(20, Count(run, "ChatPmRoleItem(Clone)"));
			}
		}
	}

	/// <summary>Another player on the game server, logged in over a link of its own as a second client.</summary>
	sealed class Peer : IDisposable
	{
		readonly TcpClient tcp;
		readonly List<RemoteMessageVO> got = new List<RemoteMessageVO>();

		/// <summary>
		/// Sets the seeded role's session id under the lock so that the login sent next is
		/// accepted. It then starts the reader thread and blocks until message 200, the login
		/// reply, arrives.
		/// </summary>
		public Peer(GameRun run, string nick)
		{
			Role r;
			lock (run.Servers.World)
			{
				r = run.Servers.World.ByNickname(nick);
				r.sid = "peer-" + nick;
			}
			tcp = new TcpClient("127.0.0.1", run.Servers.GamePort);
			new Thread(Read) { IsBackground = true }.Start();
			Send(new C2GSLoginAsk(r.mmId, r.sid));
			Until(m => m.MsgId == 200, "the login of " + nick);
		}

		/// <summary>A type-0 request frame: u8 0, i32 length, i32 zip flag 0, i16 msgId, body.</summary>
		public void Send(IRemoteSender ask)
		{
			GBinaryWriter body = new GBinaryWriter();
			BinaryProtocol.EncodeRemoteStruct(body, (IRemoteStruct)ask);
			GBinaryWriter w = new GBinaryWriter();
			w.WriteByte(0);
			// The length counts the four-byte flag and the two-byte message id besides the body.
			w.WriteInt32(6 + body.buff.Count);
			w.WriteInt32(0);
			w.WriteShort(ask.msgId);
			w.buff.AddRange(body.buff);
			tcp.GetStream().Write(w.buff.ToArray(), 0, w.buff.Count);
		}

		/// <summary>Waits for a reply or push received that matches.</summary>
		public void Until(Predicate<RemoteMessageVO> match, string what)
		{
			// Polls the received list every 5 ms for up to 10 seconds; a timeout fails the test
			// and names what was awaited.
			DateTime end = DateTime.UtcNow.AddSeconds(10);
			while (true)
			{
				lock (got)
					if (got.Exists(match))
						return;
				Assert.True(DateTime.UtcNow < end, "timed out waiting for " + what);
				Thread.Sleep(5);
			}
		}

		/// <summary>Reply frames: u8 0, i32 N, then N bytes: i32 flag, i32 bodyLen, body, i32 state.</summary>
		void Read()
		{
			// Closing the socket in Dispose ends the blocked read with an exception, which stops
			// the thread quietly.
			try
			{
				NetworkStream s = tcp.GetStream();
				while (true)
				{
					byte[] head = Fill(s, 5);
					// The header's bytes 1 to 4 give N, the length of the rest. The first i32 of
					// those N bytes is the flag, skipped on the next line, and the second is the
					// body length handed to the decoder.
					GBinaryReader r = new GBinaryReader(Fill(s, GBinaryReader.ReadInt32(head, 1)));
					r.ReadInt32();
					RemoteMessageVO m = BinaryProtocol.DecodeRemoteMessage(r, r.ReadInt32(), false);
					lock (got)
						got.Add(m);
				}
			}
			catch (Exception)
			{
			}
		}

		static byte[] Fill(NetworkStream s, int n)
		{
			byte[] b = new byte[n];
			for (int off = 0; off < n;)
			{
				// Read may return fewer bytes than asked for, so it loops; a result of 0 means the
				// peer closed the link.
				int k = s.Read(b, off, n - off);
				if (k <= 0)
					throw new EndOfStreamException();
				off += k;
			}
			return b;
		}

		public void Dispose()
		{
			tcp.Close();
		}
	}
}
