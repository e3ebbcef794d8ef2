/*
 * End-to-end xUnit tests that drive a game client through `GameRun` against in-process servers,
 * checking both the screens and the server state. Each test starts its own run through `Lobby` and
 * disposes it with `using`. It clicks objects by name and polls until a label or the server
 * `World` reaches the expected value. `Find` turns a slash path into an active object, and `Text`,
 * `Wait` and `See` build on it. `State` reads the `World` while holding its lock. The tests treat
 * the default device's player as role 200001.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Servers;
using Xunit;

namespace Game.Tests
{
	/// <summary>Rank and profile jobs: the rank lists, a profile and its tabs, nickname, avatar, frame, photos, charm and flowers.</summary>
	public class RankProfileTests
	{
		/// <summary>
		/// Returns only once the main window exists and the `m_txt_rmb` label is filled, so the
		/// role info from the server has arrived before any test clicks.
		/// </summary>
		static GameRun Lobby(string device = "dev-falcon")
		{
			GameRun run = new GameRun(deviceId: device);
			run.WaitFor("MainUIWin");
			run.Until(() => !string.IsNullOrEmpty(Text("m_txt_rmb")), "the role info");
			return run;
		}

		/// <summary>The active object at a path of names, each maybe with #N (the Nth of that name, in tree order); else the last match. Quiet when none.</summary>
		static UnityEngine.GameObject Find(string path)
		{
			// The first segment is matched against every transform under every root, so a path can
			// start anywhere in the tree; `ToArray` takes a snapshot of the roots first.
			List<UnityEngine.Transform> cur = UnityEngine.EngineLoop.Roots.ToArray().SelectMany(r => r.GetComponentsInChildren<UnityEngine.Transform>()).ToList();
			string[] segs = path.Split('/');
			for (int s = 0; s < segs.Length; s++)
			{
				// From the second segment on, only direct children of the previous matches count,
				// so "A/B" needs B directly under A, not merely somewhere below it.
				if (s > 0)
					cur = cur.SelectMany(t => Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i))).ToList();
				// "SeasonItem(Clone)#2" gives the name "SeasonItem(Clone)" and nth 2; a `#` at
				// index 0 is not taken as a count, and a non-numeric suffix makes `int.Parse`
				// throw.
				int hash = segs[s].LastIndexOf('#'), nth = hash > 0 ? int.Parse(segs[s].Substring(hash + 1)) : 0;
				string name = hash > 0 ? segs[s].Substring(0, hash) : segs[s];
				cur = cur.Where(t => t.name == name && t.gameObject.activeInHierarchy).ToList();
				// nth counts across all matches of the segment in tree order, not per parent; with
				// fewer than nth matches the list empties and `Find` returns null.
				cur = nth == 0 ? cur : cur.Skip(nth - 1).Take(1).ToList();
			}
			// Without `#N`, the last of several matches wins.
			UnityEngine.Transform last = cur.LastOrDefault();
			return last == null ? null : last.gameObject;
		}

		/// <summary>
		/// Gives null for a missing object or one without a `UILabel`, so polling callers keep
		/// waiting instead of throwing.
		/// </summary>
		static string Text(string path)
		{
			UnityEngine.GameObject go = Find(path);
			UILabel label = go == null ? null : go.GetComponent<UILabel>();
			return label == null ? null : label.text;
		}

		static void Wait(GameRun run, string path)
		{
			run.Until(() => Find(path) != null, path);
		}

		static void See(GameRun run, string path, string text)
		{
			run.Until(() => Text(path) == text, path + " = " + text);
		}

		/// <summary>
		/// Holds the lock on the `World` object while reading, so the read does not interleave with
		/// other code that locks the same object.
		/// </summary>
		static T State<T>(GameRun run, Func<World, T> read)
		{
			lock (run.Servers.World)
				return read(run.Servers.World);
		}

		/// <summary>The own profile from the top bar's card, or another one's from the win rank.</summary>
		static void Profile(GameRun run, long roleIdOfOther = 0)
		{
			// Zero means the player's own card in the top bar; any other id must appear as a row
			// on the win rank, because that is the only way in used here.
			if (roleIdOfOther == 0)
				run.Click("m_base_info_item");
			else
			{
				run.Click("m_btn_phb");
				run.WaitFor("rankitem_" + roleIdOfOther);
				run.Click("rankitem_" + roleIdOfOther);
			}
			run.WaitFor("RoleInfoHomePageWin");
		}

		/// <summary>Opens the nickname popup and waits for its price (one of the two buttons left) and the random name.</summary>
		static void NickPop(GameRun run)
		{
			run.Click("m_btn_changename");
			// Also requires that exactly one of `m_btn_ok` and `m_btn_free` is present (the `!=`
			// works as an exclusive or), which shows that the price has been decided.
			run.Until(() => Find("ChangeNickPop(Clone)/m_input_nick") != null && Find("m_input_nick").GetComponent<UIInput>().value != ""
				&& (Find("ChangeNickPop(Clone)/m_btn_ok") == null) != (Find("ChangeNickPop(Clone)/m_btn_free") == null), "the price and a random name");
		}

		static void Tab(GameRun run, string item, int n, string shown)
		{
			// Tabs are matched by clone order, and `shown` must be something only the new tab
			// displays, or the wait would pass before the switch.
			run.Click(item + "(Clone)#" + n);
			Wait(run, shown);
		}

		[Fact]
		public void Rank_lists_show_wins_levels_kills_charm_flowers_fans_and_the_season()
		{
			using (GameRun run = Lobby())
			{
				run.Click("m_btn_phb");
				See(run, "rankitem_200003/m_txt_count", "Wins:3");
				// The 3-win row for 200003 sits at x 0 and 200002 at x 400, so the rows are laid
				// out by rank, not by id.
				run.Until(() => Find("rankitem_200003").transform.localPosition.x == 0 && Find("rankitem_200002").transform.localPosition.x == 400, "the rows in rank order");
				See(run, "rankitem_200002/m_baseinfo_item/m_txt_nick", "Maple");
				// The level list draws into its own `m_rank_grid_lv` grid, so the wait names that
				// grid.
				Tab(run, "RankTabItem", 3, "m_rank_grid_lv/rankitem_200003");
				See(run, "rankitem_200004/m_txt_rank", "4");
				See(run, "m_rank_grid_lv/rankitem_200003/m_txt_count", "Lv.8");
				Tab(run, "RankTabItem", 5, "m_rank_grid/rankitem_200003");
				See(run, "rankitem_200003/m_txt_count", "Kills:35");
				// The HTTP-served lists name their rows by the 1000xx ids, not by role ids.
				Tab(run, "RankTabItem", 4, "httprankitem_100001");
				See(run, "httprankitem_100001/m_txt_count", "Flowers:9");
				Tab(run, "RankTabItem", 6, "httprankitem_100003");
				See(run, "httprankitem_100003/m_txt_count", "Fans:3");
				Tab(run, "RankTabItem", 2, "httprankitem_100002");
				See(run, "httprankitem_100002/m_txt_count", "Charm:9");
				Tab(run, "RankTabItem", 7, "SeasonRankItem(Clone)");
				See(run, "SeasonRankItem(Clone)#1/m_txt_title", "Diamond");
				See(run, "SeasonRankItem(Clone)#3/m_txt_jifen", "320");
			}
		}

		/// <summary>The period tabs: wins ask the game server for 3 all, 1 week, 0 day; the HTTP ranks send 0 (day) for "all", 1 for week; the level rank has only "all".</summary>
		[Fact]
		public void Rank_period_tabs_pick_the_period_each_list_counts()
		{
			using (GameRun run = Lobby())
			{
				run.Click("m_btn_phb");
				See(run, "rankitem_200001/m_txt_count", "Wins:2");
				// `SubTabItem` #2 is the week; 200001 falls from 2 all-time wins to 1.
				run.Click("SubTabItem(Clone)#2");
				See(run, "rankitem_200001/m_txt_count", "Wins:1");
				Assert.Equal("Wins:2", Text("rankitem_200003/m_txt_count"));
				run.Click("SubTabItem(Clone)#3");
				// Otter has no wins today, so its row disappears from the day list.
				run.Until(() => run.Shown("rankitem_200003") == null, "Otter out of today's wins");
				See(run, "rankitem_200001/m_txt_count", "Wins:1");
				Tab(run, "RankTabItem", 2, "httprankitem_100001");
				See(run, "httprankitem_100001/m_txt_count", "Charm:9");
				run.Click("SubTabItem(Clone)#2");
				// On charm, the first period tab shows 9 and the week shows 108, because the first
				// tab sends period 0.
				See(run, "httprankitem_100001/m_txt_count", "Charm:108");
				Tab(run, "RankTabItem", 3, "m_rank_grid_lv/rankitem_200001");
				// The level rank has no second period tab.
				Assert.Null(Find("SubTabItem(Clone)#2"));
			}
		}

		[Fact]
		public void Profiles_show_ones_own_page_and_another_players()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				// The popup path for the first label makes sure the profile window is the one
				// being read.
				See(run, "RoleInfoHomePageWin(Clone)/m_txt_meili", "109");
				Assert.Equal("3", Text("m_txt_fans"));
				Assert.Equal("Online", Text("m_txt_state"));
				Assert.NotNull(run.Shown("m_btn_self_panel"));
				// Own page has a sixth social tab (photos); another player's page lacks even a
				// fifth.
				Assert.NotNull(Find("SocialTabItem(Clone)#6"));
				Assert.Equal(("950", "Gold", "Rank 2"), (Text("m_go_season/m_txt_jifen"), Text("m_go_season/m_txt_chenghao"), Text("m_go_rank/m_txt_rank")));
				Assert.Null(Find("m_go_no_rank"));
				run.Click("m_btn_zan");
				// A like on one's own page is answered with a tip only.
				See(run, "m_txt_msg", "You cannot like yourself");
				run.Click("m_go_chenghao");
				See(run, "SeasonInfoShowPop(Clone)/m_txt_jifen", "950/1500");
				// The social window is closed first so the win rank button can be reached again.
				run.Click("SocialUIWin(Clone)/m_btn_close");
				Profile(run, 200002);
				See(run, "RoleInfoHomePageWin(Clone)/m_baseinfo_item/m_txt_nick", "Maple");
				See(run, "m_txt_meili", "10");
				Assert.Equal("Offline", Text("m_txt_state"));
				Assert.NotNull(run.Shown("m_btn_panel"));
				Assert.Null(run.Shown("m_btn_self_panel"));
				Assert.Null(Find("SocialTabItem(Clone)#5"));
			}
		}

		[Fact]
		public void The_season_tab_shows_battle_totals_and_past_seasons_and_a_tier_opens()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				Tab(run, "SocialTabItem", 2, "BattleInfoPop(Clone)");
				See(run, "m_txt_bscs", "4");
				Assert.Equal("2", Text("m_txt_gjzs"));
				Assert.Equal("8", Text("m_txt_zdjs"));
				See(run, "SeasonItem(Clone)#1/m_txt_chenghao", "Platinum");
				Assert.Equal("Rank 2", Text("SeasonItem(Clone)#1/m_txt_rank"));
				Assert.Equal("Season 1", Text("SeasonItem(Clone)#2/m_txt_title"));
				// Opening a past season shows that season's points against its tier bound, and
				// `m_btn_right` steps to the next tier.
				run.Click("SeasonItem(Clone)#1");
				run.WaitFor("SeasonInfoShowPop");
				Assert.Equal("1600/2500", Text("SeasonInfoShowPop(Clone)/m_txt_jifen"));
				run.Click("SeasonInfoShowPop(Clone)/m_btn_right");
				See(run, "m_txt_duanwei", "Diamond");
			}
		}

		[Fact]
		public void The_first_nickname_change_is_free_and_the_next_costs_diamonds()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				// The tip marks that the free change has not been used yet.
				Assert.NotNull(run.Shown("m_s_nick_tip"));
				NickPop(run);
				run.Type("m_input_nick", "Peregrine");
				// The first change goes through the free button and needs no confirmation.
				run.Click("m_btn_free");
				See(run, "m_txt_msg", "Nickname changed");
				See(run, "NavigationWin(Clone)/m_panel_info/m_base_info_item/m_txt_nick", "Peregrine");
				NickPop(run);
				run.Type("m_input_nick", "Kestrel");
				// The paid change shows the `ok` button and asks for a confirmation in an `Alert`.
				run.Click("ChangeNickPop(Clone)/m_btn_ok");
				run.WaitFor("Alert");
				run.Click("Alert(Clone)/m_btn_ok");
				run.Until(() => State(run, w => w.ByRoleId(200001).nickname) == "Kestrel", "the paid change");
				// Falcon starts with 300 diamonds, so the change cost 300 − 200 = 100.
				Assert.Equal(200, State(run, w => w.ByRoleId(200001).rmb));
			}
		}

		/// <summary>Empty name, a taken name, and a paid change one cannot afford (Maple has 50 diamonds).</summary>
		[Fact]
		public void Nickname_checks_refuse_an_empty_a_taken_and_an_unaffordable_name()
		{
			using (GameRun run = Lobby("dev-maple"))
			{
				Profile(run);
				NickPop(run);
				run.Type("m_input_nick", "");
				run.Click("m_btn_free");
				// A refused empty or taken name does not use up the free change: "Birch" still
				// goes through `m_btn_free`.
				See(run, "m_txt_msg", "Please enter a nickname");
				run.Type("m_input_nick", "Otter");
				run.Click("m_btn_free");
				See(run, "m_txt_msg", "That nickname is already taken");
				run.Type("m_input_nick", "Birch");
				run.Click("m_btn_free");
				See(run, "m_txt_msg", "Nickname changed");
				NickPop(run);
				run.Type("m_input_nick", "Rowan");
				run.Click("ChangeNickPop(Clone)/m_btn_ok");
				// Maple's 50 diamonds are too few, so the refusal comes as a tip before any
				// `Alert`, and the name stays "Birch".
				See(run, "m_txt_msg", "Not enough diamonds");
				Assert.Null(run.Shown("Alert"));
				Assert.Equal("Birch", State(run, w => w.ByRoleId(200002).nickname));
			}
		}

		[Fact]
		public void An_avatar_is_chosen_from_the_system_icons_or_from_ones_photos()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				Tab(run, "SocialTabItem", 4, "ChooseHeadItem(Clone)");
				run.Until(() => Find("ChooseHeadItem(Clone)#3") != null, "three icons");
				run.Click("ChooseHeadItem(Clone)#3");
				// The third system icon is stored as "10003".
				run.Until(() => State(run, w => w.ByRoleId(200001).headIconId) == "10003", "the system icon");
				run.Click("ChangeHeadTabItem(Clone)#2");
				// The photo tab lists only approved photos, here exactly one.
				run.Until(() => Find("ChooseHeadItem(Clone)#1") != null && Find("ChooseHeadItem(Clone)#2") == null, "the one approved photo");
				run.Click("ChooseHeadItem(Clone)");
				run.Until(() => State(run, w => w.ByRoleId(200001).customHeadImage) == "photo_100001_1.jpg", "the photo avatar");
			}
		}

		[Fact]
		public void A_frame_is_chosen_from_the_owned_ones_and_an_expired_one_is_not_owned()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				Tab(run, "SocialTabItem", 5, "ChooseHeadKuangItem(Clone)");
				See(run, "ChooseHeadKuangItem(Clone)#1/m_go_nothas/m_txt_nothas", "Not owned");
				// The first frame reads "Not owned", and the second, still owned, shows its
				// remaining time.
				Assert.Equal("3 days left", Text("ChooseHeadKuangItem(Clone)#2/m_go_has/m_txt_lasttime"));
				Assert.Equal("Plain frame", Text("ChooseHeadKuangItem(Clone)#4/m_txt_name"));
				run.Click("ChooseHeadKuangItem(Clone)#4");
				run.Until(() => State(run, w => w.ByRoleId(200001).headRingId) == "1", "the plain frame");
				run.Click("ChooseHeadKuangItem(Clone)#1");
				// Half a second of frames gives a refused choice time to reach the server; the
				// unchanged "1" proves the owned-only rule.
				run.Frames(0.5f);
				Assert.Equal("1", State(run, w => w.ByRoleId(200001).headRingId));
			}
			using (GameRun run = Lobby("dev-maple"))
			{
				Profile(run);
				Tab(run, "SocialTabItem", 5, "ChooseHeadKuangItem(Clone)");
				See(run, "ChooseHeadKuangItem(Clone)#3/m_txt_name", "Silver frame");
				// Maple lacks the silver frame that Falcon owns.
				Assert.NotNull(Find("ChooseHeadKuangItem(Clone)#3/m_go_nothas"));
			}
		}

		/// <summary>Adding goes through the device's picker (the AndroidJavaObject stand-in), the image cloud and MsgToUnity.</summary>
		[Fact]
		public void Photos_are_added_set_as_avatar_and_deleted()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				Tab(run, "SocialTabItem", 6, "PhotoAlbumUIWin(Clone)");
				// The add cell in third place means two photos exist; `m_btn_set` uses the one on
				// show.
				run.Until(() => Find("PhotoItem(Clone)#3/m_btn_add") != null, "the add cell");
				run.Click("m_btn_set");
				run.Until(() => State(run, w => w.ByRoleId(200001).customHeadImage) == "photo_100001_1.jpg", "the photo avatar");
				// A click on the add cell runs the pick and upload; the add cell moving to fourth
				// place signals that the new photo has arrived.
				run.Click("PhotoItem(Clone)#3");
				run.Until(() => Find("PhotoItem(Clone)#4/m_btn_add") != null, "the new photo");
				// A new photo is under review (state 1): its badge, and no "set as avatar".
				Assert.Null(Find("PhotoAlbumUIWin(Clone)/m_btn_set"));
				Assert.Equal("photo_state_1", Find("PhotoAlbumUIWin(Clone)/m_s_state").GetComponent<UISprite>().spriteName);
				Assert.NotNull(Find("PhotoItem(Clone)#3/m_s_state"));
				// The stored path embeds the new photo's id, so it is checked against that id.
				Photo added = State(run, w => w.ByRoleId(200001).photos.Last());
				Assert.Equal("photo_100001_" + added.id + ".jpg", added.path);
				// The picture comes back from the image cloud into the cache, whose folder is fixed at the
				// first start in this process (a static of AsyncImageDownload).
				string cache = (string)typeof(AsyncImageDownload).GetField("path", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
				// The cache name is the folder, the hash of the photo path, `_`,
				// `Common.photosmall` and `.jpg`. The bytes must equal `Img/none/none.png`, the
				// picture sent up.
				string cached = cache + added.path.GetHashCode() + "_" + Common.photosmall + ".jpg";
				byte[] picture = File.ReadAllBytes(Path.Combine(UnityEngine.EngineLoop.ResourcesPath, "Img", "none", "none.png"));
				run.Until(() => File.Exists(cached) && File.ReadAllBytes(cached).SequenceEqual(picture), "the picture in the cache");
				run.Click("m_btn_del");
				run.WaitFor("Alert");
				run.Click("Alert(Clone)/m_btn_ok");
				// Deleting after the `Alert` confirmation brings the count from three back to two.
				run.Until(() => State(run, w => w.ByRoleId(200001).photos.Count) == 2, "the delete");
				Assert.DoesNotContain(State(run, w => w.ByRoleId(200001).photos.ToList()), p => p.id == added.id);
				// A failed upload: the device reports an error reply, which carries no data.
				Environment.SetEnvironmentVariable("PHOTO_FILE", Path.Combine(run.DataPath, "missing.png"));
				try
				{
					run.Until(() => Find("PhotoItem(Clone)#3/m_btn_add") != null, "the add cell back");
					run.Click("PhotoItem(Clone)#3");
					run.Until(() => Text("m_txt_msg") != null && Text("m_txt_msg").StartsWith("Upload failed:"), "the failure tip");
				}
				finally
				{
					Environment.SetEnvironmentVariable("PHOTO_FILE", null);
				}
				// The failed upload adds nothing.
				Assert.Equal(2, State(run, w => w.ByRoleId(200001).photos.Count));
			}
		}

		[Fact]
		public void The_charm_tab_ranks_the_givers_and_lists_the_flowers_received()
		{
			using (GameRun run = Lobby())
			{
				Profile(run);
				// Tab 3 ranks the givers by amount: Otter's 99 first, a single flower third.
				Tab(run, "SocialTabItem", 3, "SendFromItem(Clone)");
				See(run, "SendFromItem(Clone)#1/m_txt_num", "x99");
				Assert.Equal("Otter", Text("SendFromItem(Clone)#1/m_base_info_item/m_txt_nick"));
				Assert.Equal("x1", Text("SendFromItem(Clone)#3/m_txt_num"));
				// The second sub tab lists received flowers, and a row opens the sender's profile.
				run.Click("SocialMeiliTabItem(Clone)#2");
				See(run, "SendFromItem(Clone)#1/m_base_info_item/m_txt_nick", "Maple");
				Assert.Equal("x9", Text("SendFromItem(Clone)#1/m_txt_num"));
				Assert.Equal("Quartz", Text("SendFromItem(Clone)#3/m_base_info_item/m_txt_nick"));
				run.Click("SendFromItem(Clone)#1");
				See(run, "RoleInfoHomePageWin(Clone)/m_baseinfo_item/m_txt_nick", "Maple");
			}
		}

		[Fact]
		public void Flowers_go_to_the_player_whose_profile_is_open()
		{
			using (GameRun run = Lobby())
			{
				Profile(run, 200002);
				run.Click("m_btn_gz");
				run.WaitFor("SendFlowerPop");
				// The popup title carries the colour-coded name of the profile owner.
				Assert.Equal("Send flowers to [0087B7]Maple[-]", Text("SendFlowerPop(Clone)/m_txt_title"));
				run.Click("m_btn_send9");
				See(run, "SendFlowerAlertPop(Clone)/m_txt_tip", "Send 9 flowers?");
				run.Click("m_btn_send");
				See(run, "m_txt_msg", "Flowers sent");
				Assert.Null(run.Shown("SendFlowerAlertPop"));
				// Maple's charm goes from 10 to 19 and Falcon's flowers from 12 to 3. The flower
				// record is addressed to the 1000xx id.
				Assert.Equal(19, State(run, w => w.ByRoleId(200002).charm));
				Assert.Equal(3, State(run, w => w.ByRoleId(200001).flowerNum));
				Assert.Equal(9, State(run, w => w.Flowers.Last(f => f.to == 100002).count));
			}
		}

		/// <summary>Falcon holds 12 flowers and 300 diamonds; a flower costs 2 diamonds (itemShop row 1).</summary>
		[Fact]
		public void Missing_flowers_are_paid_in_diamonds_and_refused_without_them()
		{
			using (GameRun run = Lobby())
			{
				Profile(run, 200003);
				run.Click("m_btn_gz");
				run.WaitFor("SendFlowerPop");
				run.Click("m_btn_send99");
				// Of 99 flowers, 12 are held and 87 are bought at 2 diamonds each: 87 × 2 = 174.
				See(run, "SendFlowerAlertPop(Clone)/m_txt_tip", "You have 12 flowers. Sending 99 costs 174 diamonds for the rest. Send 99 flowers?");
				run.Click("m_btn_send");
				See(run, "m_txt_msg", "Flowers sent");
				// 12 − 12 = 0 flowers, and 300 − 174 = 126 diamonds.
				Assert.Equal((0, 126), State(run, w => (w.ByRoleId(200001).flowerNum, w.ByRoleId(200001).rmb)));
				run.Click("m_btn_send99");
				run.WaitFor("SendFlowerAlertPop");
				run.Click("m_btn_send");
				// With no flowers left, 99 would cost 198 diamonds, more than the 126 held.
				See(run, "m_txt_msg", "Not enough diamonds");
				// Nothing moves: the charm of 200003 still holds only the first 99 flowers.
				Assert.Equal((0, 126, 100), State(run, w => (w.ByRoleId(200001).flowerNum, w.ByRoleId(200001).rmb, w.ByRoleId(200003).charm)));
			}
		}
	}
}
