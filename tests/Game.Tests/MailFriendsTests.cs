/*
 * Drives the game client frame by frame against in-process servers to check the mailbox, the
 * friends lists, the player search and the follow, like and block actions on a profile. Lobby
 * seeds the world's follow and block pairs under the world lock before booting the client, then
 * waits for Falcon's lobby. The tests click through the UI with the Rows, Find, In and ClickIn
 * helpers, which walk the scene hierarchy. They then compare what the labels show with the world's
 * state, which InWorld reads under the same lock. Some tests also count request lines in the
 * captured server log to show whether the client asked the server at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Mail and friends: the mailbox, the friends lists, the search, follow, like and block.</summary>
	public class MailFriendsTests
	{
		/// <summary>
		/// Player ids, used with ByMmId and as the parts of (follower, followed) pairs in Follows
		/// and Blacklist; (Falcon, Maple) means Falcon follows Maple, as the follow test confirms.
		/// </summary>
		const long Falcon = 100001, Maple = 100002, Otter = 100003, Quartz = 100004;

		/// <summary>Falcon in the lobby; the follows and blocks are set to the given ones first.</summary>
		static GameRun Lobby(StringWriter log = null, (long, long)[] follows = null, (long, long)[] blocks = null)
		{
			// The client is booted only at the end of this method, so the world below is seeded
			// before it makes any request.
			GameRun run = new GameRun(start: false, deviceId: "dev-falcon");
			// Server logging is discarded unless a test passes a writer it will search afterwards.
			run.Servers.Log = log ?? TextWriter.Null;
			// Takes the same lock as InWorld and StoreTests.Server, so the seeding does not
			// interleave with other access that holds the world.
			lock (run.Servers.World)
			{
				run.Servers.World.Follows.Clear();
				// The default pairs give a mutual list of Maple and Otter, a following list of
				// Maple, Otter and Quartz, and fans Maple and Otter; UnionWith collapses any
				// duplicate pair passed in.
				run.Servers.World.Follows.UnionWith(follows ?? new[] { (Falcon, Maple), (Falcon, Otter), (Falcon, Quartz), (Maple, Falcon), (Otter, Falcon) });
				run.Servers.World.Blacklist.Clear();
				run.Servers.World.Blacklist.UnionWith(blocks ?? new (long, long)[0]);
			}
			// BaseCache.Instance() is one shared instance, so a profile cached by an earlier test
			// in the same process would otherwise stand in for one fetched from this world.
			BaseCache.Instance().clearCache(); // the profiles a new process starts without
			EngineLoop.Boot(Player.Program.Scene0);
			// Both conditions are needed: the window appears before the role arrives, and only the
			// level label proves Falcon's data has loaded.
			run.Until(() => run.Shown("MainUIWin") != null && run.Label("m_txt_lv") == "Lv.5", "the lobby with Falcon's role");
			return run;
		}

		/// <summary>
		/// Runs f under the world lock and returns its result; a collection must be copied inside f
		/// (as with Follows.ToList()), because the returned object is no longer covered by the
		/// lock.
		/// </summary>
		static T InWorld<T>(GameRun run, Func<World, T> f)
		{
			lock (run.Servers.World)
				return f(run.Servers.World);
		}

		/// <summary>The active children of the named object (the rows of a grid).</summary>
		static List<GameObject> Rows(GameRun run, string grid)
		{
			Transform t = Player.Commands.Find(grid).transform;
			// Only direct children are taken, in sibling order, and inactive ones are dropped, so
			// hidden pooled rows never count towards a row total.
			return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).gameObject).Where(g => g != null && g.activeSelf).ToList();
		}

		/// <summary>The texts of the labels of that name in the rows.</summary>
		static string[] Texts(GameRun run, string grid, string label)
		{
			// Find returns the first match in a depth-first search, and rows whose label is
			// missing or hidden are skipped, so the result can be shorter than Rows.
			return Rows(run, grid).Select(r => Find(r, label)).Where(l => l != null && l.activeInHierarchy).Select(l => l.GetComponent<UILabel>().text).ToArray();
		}

		/// <summary>
		/// Depth-first, pre-order search that checks go itself first and returns the first object
		/// with that exact name, or null; activity is not checked here.
		/// </summary>
		static GameObject Find(GameObject go, string name)
		{
			if (go.name == name)
				return go;
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject f = Find(go.transform.GetChild(i).gameObject, name);
				if (f != null)
					return f;
			}
			return null;
		}

		/// <summary>The active object of that name inside the shown window, or null.</summary>
		static GameObject In(GameRun run, string win, string name)
		{
			GameObject w = run.Shown(win), go = w == null ? null : Find(w, name);
			// A hidden object counts as absent, so tests can assert that a button is not offered
			// with Assert.Null.
			return go != null && go.activeInHierarchy ? go : null;
		}

		/// <summary>Opens the mail of that title from the list and waits for its content.</summary>
		static void OpenMailOf(GameRun run, string title)
		{
			// The clicked name is the row's own name, which Find matches on the row itself before
			// descending.
			ClickIn(run, "m_grid_list", title, "MailItem(Clone)");
			// Waiting for the popup's title to equal the mail title confirms the right mail
			// opened, not just that some popup did.
			run.Until(() => In(run, "MailInfoPop", "m_txt_title")?.GetComponent<UILabel>().text == title, "the mail " + title);
		}

		/// <summary>Clicks the named object inside the row whose label reads text.</summary>
		static void ClickIn(GameRun run, string grid, string text, string name)
		{
			// The row is matched by a mail title or by a nickname, so the helper serves both the
			// mail list and the friends lists; Single throws unless exactly one active row
			// matches.
			GameObject row = Rows(run, grid).Single(r => Find(r, "m_txt_title")?.GetComponent<UILabel>().text == text || Find(r, "m_txt_nick")?.GetComponent<UILabel>().text == text);
			GameObject go = Find(row, name);
			// The click below calls the handler directly and would work on a hidden object, so
			// visibility is checked first.
			Assert.True(go.activeInHierarchy, name + " is shown");
			UIEventListener.Get(go).onClick(go);
			// One frame lets the handler's queued UI work run before the next step.
			EngineLoop.Frame();
		}

		static void Tip(GameRun run, string text)
		{
			run.Until(() => run.Shown("ShowInfoTip") != null && run.Label("m_txt_msg") == text, "the tip " + text);
		}

		static Mail MailOf(GameRun run, string title)
		{
			// List.Find yields null once the server has deleted the mail, which the deletion tests
			// assert.
			return InWorld(run, w => w.Mails.Find(m => m.roleId == 200001 && m.title == title));
		}

		static void OpenMail(GameRun run)
		{
			run.Click("m_btn_mail");
			// The seeded mailbox holds five mails, so this waits for the whole list, not just the
			// window.
			run.Until(() => run.Shown("MailWin") != null && Rows(run, "m_grid_list").Count == 5, "the mails");
		}

		[Fact]
		public void Reading_mails_and_claiming_them_gives_the_attachments_to_the_player()
		{
			using (GameRun run = Lobby())
			{
				(int flowers, int horns, int chips) before = InWorld(run, w => { Role f = w.ByMmId(Falcon); return (f.flowerNum, f.xiaolaba, f.chips.GetValueOrDefault(10005)); });
				OpenMail(run);
				Assert.Equal("5/50", run.Label("m_txt_num"));
				OpenMailOf(run, "Season reward");
				Assert.Equal("Your reward for last season's rank.", run.Label("m_txt_info"));
				Assert.Equal(new[] { "Coins", "Diamonds" }, Texts(run, "m_fujin_list", "m_txt_name"));
				// Opening a mail is expected to mark it open on the server.
				Assert.True(MailOf(run, "Season reward").open);

				run.Click("m_fujin_list/RewardItem(Clone)");
				run.WaitFor("RewardInfoPop");
				Assert.Equal("Diamonds info", run.Label("RewardInfoPop(Clone)/m_txt_title"));
				run.Click("RewardInfoPop(Clone)/m_btn_close");

				// Claiming opens the reward popup and closes the mail popup, as the next checks
				// show.
				run.Click("m_btn_get");
				run.WaitFor("RewardShowPop");
				run.Until(() => Texts(run, "m_slot_layer", "m_txt_num_s").Length == 2, "the rewards");
				Assert.Equal(new[] { "x500", "x20" }, Texts(run, "m_slot_layer", "m_txt_num_s"));
				Assert.Null(run.Shown("MailInfoPop"));
				// Falcon's balances become 12500 coins and 320 diamonds: 12000 + 500 and 300 + 20,
				// from the x500 and x20 shown above.
				Assert.Equal((12500, 320), InWorld(run, w => (w.ByMmId(Falcon).coin, w.ByMmId(Falcon).rmb)));
				// The top bar updates after the reply arrives, so this waits instead of asserting
				// at once.
				run.Until(() => run.Label("m_txt_coin") == "12500" && run.Label("m_txt_rmb") == "320", "the top bar's new balance");
				Assert.NotNull(run.Shown("MailWin"));
				Assert.True(MailOf(run, "Season reward").got);

				// Each pass closes the previous reward popup before opening the next mail, because
				// that popup would otherwise cover the list.
				foreach (string title in new[] { "Supply drop", "A new outfit" })
				{
					run.Click("RewardShowPop(Clone)/m_btn_close");
					run.Until(() => run.Shown("RewardShowPop") == null, "the rewards closed");
					OpenMailOf(run, title);
					run.Click("m_btn_get");
					run.WaitFor("RewardShowPop");
				}
				Role r = InWorld(run, w => w.ByMmId(Falcon));
				// These totals come only from the two mails claimed in the loop. "before" defaults
				// a missing chip entry to 0, so the + 5 holds even if Falcon had none of 10005.
				Assert.Equal((before.flowers + 5, before.horns + 2, DateTime.MaxValue, before.chips + 5), (r.flowerNum, r.xiaolaba, r.skins[10003], r.chips[10005]));
			}
		}

		[Fact]
		public void Selected_mails_are_deleted_and_one_mail_from_its_popup()
		{
			StringWriter log = new StringWriter();
			using (GameRun run = Lobby(log))
			{
				OpenMail(run);
				// The first click enters select mode and relabels the button "Delete"; the second
				// click deletes the selected rows and reverts the label.
				run.Click("m_btn_del");
				Assert.Equal("Delete", run.Label("m_txt_del"));
				ClickIn(run, "m_grid_list", "Welcome", "m_btn_select");
				ClickIn(run, "m_grid_list", "Supply drop", "m_btn_select");
				run.Click("m_btn_del");
				run.Until(() => Rows(run, "m_grid_list").Count == 3, "the list without the two");
				Assert.Equal("Delete several", run.Label("m_txt_del"));
				Assert.Equal("3/50", run.Label("m_txt_num"));
				Assert.Null(MailOf(run, "Welcome"));
				Assert.Null(MailOf(run, "Supply drop"));

				// A single mail is deleted from its own popup, which closes and removes the row.
				OpenMailOf(run, "Login gift");
				run.Click("MailInfoPop(Clone)/m_btn_del");
				run.Until(() => run.Shown("MailInfoPop") == null && Rows(run, "m_grid_list").Count == 2, "the popup closed");
				Assert.Null(MailOf(run, "Login gift"));
				// Only the three rows not deleted remain, in list order.
				Assert.Equal(new[] { "A new outfit", "Season reward" }, Texts(run, "m_grid_list", "m_txt_title"));
			}
		}

		[Fact]
		public void Select_mode_with_nothing_selected_only_leaves_it()
		{
			StringWriter log = new StringWriter();
			using (GameRun run = Lobby(log))
			{
				OpenMail(run);
				run.Click("m_btn_del");
				ClickIn(run, "m_grid_list", "Welcome", "m_btn_select");
				// Clicking the same row twice unselects it, leaving select mode with nothing
				// chosen.
				ClickIn(run, "m_grid_list", "Welcome", "m_btn_select");
				Assert.Null(run.Shown("m_s_select"));
				run.Click("m_btn_del");
				// Asserting that something is absent needs a fixed wait, since there is no event
				// to wait for.
				run.Frames(0.5f);
				Assert.Equal("Delete several", run.Label("m_txt_del"));
				Assert.Null(run.Shown("m_btn_select"));
				Assert.Contains("<- 501", log.ToString());
				Assert.DoesNotContain("<- 504", log.ToString());
				// The five rows are unchanged, so leaving select mode deleted nothing.
				Assert.Equal(5, Rows(run, "m_grid_list").Count);
			}
		}

		[Fact]
		public void An_unclaimed_mail_offers_only_the_claim_and_select_mode_deletes_it_without_asking()
		{
			using (GameRun run = Lobby())
			{
				OpenMail(run);
				OpenMailOf(run, "A new outfit");
				// The popup of an unclaimed mail shows only the claim button, not its delete
				// button.
				Assert.NotNull(In(run, "MailInfoPop", "m_btn_get"));
				Assert.Null(In(run, "MailInfoPop", "m_btn_del"));
				run.Click("m_btn_closeall");
				run.Until(() => run.Shown("MailInfoPop") == null, "the popup closed");

				// From select mode the same unclaimed mail is removed with no Alert, and its skin
				// attachment is discarded rather than granted.
				run.Click("m_btn_del");
				ClickIn(run, "m_grid_list", "A new outfit", "m_btn_select");
				run.Click("m_btn_del");
				run.Until(() => Rows(run, "m_grid_list").Count == 4, "the list without it");
				Assert.Null(run.Shown("Alert"));
				Assert.Null(MailOf(run, "A new outfit"));
				Assert.False(InWorld(run, w => w.ByMmId(Falcon).skins.ContainsKey(10003)));
			}
		}

		[Fact]
		public void The_friends_lists_show_mutual_following_fans_and_blocked_players_by_page()
		{
			using (GameRun run = Lobby(blocks: new[] { (Falcon, Quartz) }))
			{
				run.Click("m_btn_qz");
				run.Until(() => run.Shown("FriendUIWin") != null && Texts(run, "m_grid_list", "m_txt_nick").Length == 2, "the mutual list");
				Assert.Equal(new[] { "Maple", "Otter" }, Texts(run, "m_grid_list", "m_txt_nick"));
				Assert.Equal("1/1", run.Label("m_txt_page"));
				// "#n" picks the nth active object of that name, counting from 1; tab 4 shows the
				// blocked list in its own grid.
				run.Click("FriendTabItem(Clone)#4");
				run.Until(() => run.Shown("m_go_pibi") != null && Texts(run, "m_grid_pibi_list", "m_txt_nick").SequenceEqual(new[] { "Quartz" }), "the blocked player's name");

				// The following list has three players, shown two per page here, so it spans two
				// pages; Quartz still appears there although Falcon has blocked Quartz.
				run.Click("FriendTabItem(Clone)#2");
				run.Until(() => run.Label("m_txt_page") == "1/2", "the first page of the following");
				Assert.Equal(new[] { "Maple", "Otter" }, Texts(run, "m_grid_list", "m_txt_nick"));
				run.Click("m_btn_right");
				run.Until(() => run.Label("m_txt_page") == "2/2", "the second page");
				Assert.Equal(new[] { "Quartz" }, Texts(run, "m_grid_list", "m_txt_nick"));

				run.Click("FriendTabItem(Clone)#3");
				run.Until(() => run.Label("m_txt_page") == "1/1", "the fans");
				Assert.Equal(new[] { "Maple", "Otter" }, Texts(run, "m_grid_list", "m_txt_nick"));

			}
		}

		[Fact]
		public void Paging_stops_at_both_ends_and_an_empty_list_is_one_page()
		{
			StringWriter log = new StringWriter();
			// With only Falcon's follows seeded, no one follows Falcon back, so the mutual and
			// fans lists are empty.
			using (GameRun run = Lobby(log, follows: new[] { (Falcon, Maple), (Falcon, Otter), (Falcon, Quartz) }))
			{
				run.Click("m_btn_qz");
				// An empty list still reports one page, with both arrows hidden.
				run.Until(() => run.Shown("FriendUIWin") != null && run.Label("m_txt_page") == "1/1", "the empty mutual list");
				Assert.Empty(Rows(run, "m_grid_list"));
				Assert.Null(run.Shown("m_btn_left"));
				Assert.Null(run.Shown("m_btn_right"));

				run.Click("FriendTabItem(Clone)#2");
				run.Until(() => run.Label("m_txt_page") == "1/2", "the following");
				int asked = Count(log, "social/getIFollowList ->");
				// On the first page, left sends no new following request; the count taken just
				// before the click proves it.
				run.Click("m_btn_left");
				run.Frames(0.3f);
				Assert.Equal(asked, Count(log, "social/getIFollowList ->"));
				run.Click("m_btn_right");
				run.Until(() => run.Label("m_txt_page") == "2/2", "the last page");
				// On the last page, right sends one more request, but the page label stays at 2/2.
				run.Click("m_btn_right");
				run.Frames(0.3f);
				Assert.Equal(asked + 1, Count(log, "social/getIFollowList ->"));
				Assert.Equal("2/2", run.Label("m_txt_page"));
			}
		}

		static int Count(StringWriter log, string what)
		{
			string s = log.ToString();
			int n = 0;
			// The search resumes one character after each hit, so overlapping matches count
			// separately: "aa" occurs twice in "aaa". The result is 0 when what never occurs.
			for (int i = s.IndexOf(what); i >= 0; i = s.IndexOf(what, i + 1))
				n++;
			return n;
		}

		[Fact]
		public void A_player_is_found_by_nickname_or_by_id()
		{
			using (GameRun run = Lobby())
			{
				run.Click("m_btn_qz");
				run.WaitFor("FriendUIWin");
				run.Click("m_btn_add");
				run.WaitFor("FriendSearchPop");
				run.Type("m_name_input", "Otter");
				run.Click("m_btn_search");
				run.Until(() => Texts(run, "resultpanel/m_scroll_list/m_grid_list", "m_txt_nick").SequenceEqual(new[] { "Otter" }), "Otter found");
				// The id search has its own input and button, separate from the nickname search.
				run.Type("m_id_input", "100004");
				run.Click("m_btn_search_id");
				run.Until(() => Texts(run, "resultpanel/m_scroll_list/m_grid_list", "m_txt_nick").SequenceEqual(new[] { "Quartz" }), "Quartz found");
				run.Type("m_name_input", "Nobody");
				run.Click("m_btn_search");
				Tip(run, "Player not found");
			}
		}

		/// <summary>Clicks, then waits for the profile page with the social counts.</summary>
		static void Profile(GameRun run, Action click)
		{
			// The responder registers itself on construction, before the click, so the profile
			// reply's notice cannot arrive unseen.
			Notices seen = new Notices("m_httpclient_get_palyer_info_by_mmid_succ");
			click();
			run.Until(() => run.Shown("RoleInfoHomePageWin") != null && seen.Seen.Count > 0, "the profile");
			// Unregistering keeps the shared facade from holding this responder after the wait.
			Common.facade.RemoveResponder(seen);
		}

		/// <summary>Maple's profile, opened from the mutual list.</summary>
		static void MapleProfile(GameRun run)
		{
			run.Click("m_btn_qz");
			run.Until(() => run.Shown("FriendUIWin") != null && Texts(run, "m_grid_list", "m_txt_nick").Contains("Maple"), "the mutual list");
			Profile(run, () => ClickIn(run, "m_grid_list", "Maple", "m_baseinfo_item"));
		}

		[Fact]
		public void Following_liking_and_blocking_a_player_from_the_profile()
		{
			using (GameRun run = Lobby())
			{
				MapleProfile(run);
				// The count is 1 because Falcon follows Maple; unfollowing and following again
				// move it to 0 and back.
				Assert.Equal("1", run.Label("m_txt_fans"));
				run.Click("m_btn_follow_over");
				Tip(run, "Unfollowed");
				Assert.Equal("0", run.Label("m_txt_fans"));
				Assert.DoesNotContain((Falcon, Maple), InWorld(run, w => w.Follows.ToList()));
				run.Click("m_btn_follow");
				Tip(run, "Followed");
				Assert.Equal("1", run.Label("m_txt_fans"));
				Assert.Contains((Falcon, Maple), InWorld(run, w => w.Follows.ToList()));

				// The expected charm is read from the server before the like, one above Maple's
				// current value.
				string charm = (InWorld(run, w => w.ByMmId(Maple).charm) + 1).ToString();
				run.Click("m_btn_zan");
				run.Until(() => run.Label("m_txt_meili") == charm, "the charm");

				// The same button toggles: the first click blocks and shows m_s_pingbi, the second
				// removes the pair, leaving the initially empty blacklist empty again.
				run.Click("m_btn_pingbi");
				Tip(run, "Player blocked");
				Assert.NotNull(run.Shown("m_s_pingbi"));
				Assert.Contains((Falcon, Maple), InWorld(run, w => w.Blacklist.ToList()));
				run.Click("m_btn_pingbi");
				Tip(run, "Player unblocked");
				Assert.Empty(InWorld(run, w => w.Blacklist.ToList()));
			}
		}

		[Fact]
		public void A_player_is_liked_once_a_day()
		{
			StringWriter log = new StringWriter();
			using (GameRun run = Lobby(log))
			{
				string charm = (InWorld(run, w => w.ByMmId(Maple).charm) + 1).ToString();
				MapleProfile(run);
				run.Click("m_btn_zan");
				run.Until(() => run.Label("m_txt_meili") == charm, "the like");
				// A second like on the same day shows the tip instead of raising the charm.
				run.Click("m_btn_zan");
				Tip(run, "You can like a player only once a day");
				run.Click("SocialUIWin(Clone)/m_btn_close");
				run.Until(() => run.Shown("SocialUIWin") == null, "the profile closed");
				// Reopening fetches the profile again, and the charm keeps the single increment.
				Profile(run, () => ClickIn(run, "m_grid_list", "Maple", "m_baseinfo_item"));
				Assert.Equal(charm, run.Label("m_txt_meili"));
				run.Click("m_btn_zan");
				Tip(run, "You can like a player only once a day");
				// Only one like request reached the server, so the repeated clicks were refused in
				// the client.
				Assert.Equal(1, Count(log, "social/thumbUp ->"));
			}
		}

		/// <summary>Posts to the HTTP service as the client does; returns the reply's data.</summary>
		static LitJson.JsonData Post(GameRun run, string path, string body, string sid = "")
		{
			using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
			{
				// The body is inserted as raw JSON and the sid unescaped, wrapped as the form
				// field "data"; the calls block on .Result until the reply arrives.
				string data = "{\"body\":" + body + ",\"sid\":\"" + sid + "\"}";
				var form = new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string> { { "data", data } });
				string reply = http.PostAsync("http://127.0.0.1:" + run.Servers.HttpPort + "/" + path, form).Result.Content.ReadAsStringAsync().Result;
				return LitJson.JsonMapper.ToObject(reply)["data"];
			}
		}

		[Fact]
		public void A_new_fan_lights_the_fans_mark_until_the_fans_list_is_opened()
		{
			// With these pairs only Otter is mutual at first; Maple becomes mutual through the
			// follow posted below.
			using (GameRun run = Lobby(follows: new[] { (Falcon, Maple), (Falcon, Otter), (Otter, Falcon) }))
			{
				// Maple logs in over HTTP as a second client by its device id; the returned sid
				// authorises the follow.
				string sid = Post(run, "account/loginByDevId", "{\"appId\":1,\"devId\":\"dev-maple\"}")["sid"].ToString();
				Post(run, "social/follow", "{\"otherId\":" + Falcon + "}", sid);
				run.Click("m_btn_qz");
				run.Until(() => run.Shown("FriendUIWin") != null && Texts(run, "m_grid_list", "m_txt_nick").Length == 2, "the mutual list with Maple");
				// The follow happened outside this client, so this waits for the fans mark to
				// light rather than asserting it.
				run.Until(() => run.Shown("m_s_fans") != null, "the fans mark");
				Assert.Null(run.Shown("m_s_hufen"));
				Assert.Null(run.Shown("m_s_follow"));
				// Opening the fans tab clears the mark, while the server keeps newMutual set on
				// Maple.
				run.Click("FriendTabItem(Clone)#3");
				run.Until(() => run.Shown("m_s_fans") == null, "the fans mark gone");
				Assert.Equal(new[] { "Maple", "Otter" }, Texts(run, "m_grid_list", "m_txt_nick"));
				Assert.True(InWorld(run, w => w.ByMmId(Maple).newMutual));
			}
		}
	}
}
