/*
 * Exercises the store, daily sign-in and home chests through the UI of a client started normally
 * on a seeded device. Lobby waits until the client model holds a role id, and the tests read each
 * change back from the server's Role objects returned by Who. Server changes that state between
 * frames under the world lock. Expected balances are derived from the seed: Falcon starts at 12000
 * coins and 300 diamonds, and Maple at 50 diamonds.
 */
using System;
using System.Linq;
using Servers;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The store, daily sign-in and chest jobs: the store hub and its tabs, skins, items,
	/// magic chests, free diamonds, shards, the sign-in and the home chests; then the rules under them.
	/// </summary>
	public class StoreTests
	{
		/// <summary>A seeded device's game in the lobby.</summary>
		static GameRun Lobby(string device = "dev-falcon")
		{
			// This constructor starts the client itself; the role id check waits until the role
			// reply has reached InfoModel, not just the lobby window.
			GameRun run = new GameRun(deviceId: device);
			run.WaitFor("MainUIWin");
			run.Until(() => (Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel).selfRoleVO.roleId > 0, "the role info");
			return run;
		}

		static Role Who(GameRun run, string nick)
		{
			// The tests keep the returned Role and read its fields again after each action to see
			// the server-side effects.
			return run.Servers.World.ByNickname(nick);
		}

		/// <summary>The text of a label in the nth (from 1) active row of that name.</summary>
		static string RowLabel(int n, string row, string label)
		{
			// The label is looked up as a path relative to the row, so nested paths such as
			// "go_has/m_txt_name" work.
			return Player.Commands.Find(row + "#" + n).transform.Find(label).GetComponent<UILabel>().text;
		}

		/// <summary>Sets up server state between frames.</summary>
		static void Server(GameRun run, Action<World> change)
		{
			lock (run.Servers.World)
				change(run.Servers.World);
		}

		/// <summary>A visit of the shared link's page.</summary>
		static void Visit(string url)
		{
			// Waits for the request to complete, so its server-side credit exists before the next
			// assertion.
			using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
				http.GetAsync(url).Wait();
		}

		static void OpenStoreTab(GameRun run, int tab, string window)
		{
			run.Click("m_btn_sc");
			run.WaitFor("StoreUIWin");
			run.Click("StoreTabItem(Clone)#" + tab);
			run.WaitFor(window);
		}

		[Fact]
		public void A_skin_is_bought_with_diamonds_and_worn_and_an_owned_one_put_on_again()
		{
			using (GameRun run = Lobby())
			{
				Role falcon = Who(run, "Falcon");
				run.Click("m_btn_sc");
				run.Until(() => run.Shown("StoreRoleItem(Clone)") != null, "the skins");
				Assert.Equal("[b]Skins[/b]", run.Label("m_title_layer/m_txt_title"));
				Assert.Equal("Night Raider", RowLabel(3, "StoreRoleItem(Clone)", "m_txt_name"));
				run.Click("m_t_pic#3");
				Assert.Equal("60/Forever", run.Label("m_txt_cost"));
				run.Click("m_btn_buy");
				run.WaitFor("Alert");
				Assert.Equal("Buy this skin for 60 diamonds?", run.Label("m_txt_content"));
				run.Click("m_btn_ok");
				run.Until(() => falcon.equipSkin == 10003, "the new skin worn");
				// 300 - 60 = 240 diamonds, and DateTime.MaxValue marks the skin as owned without
				// expiry.
				Assert.Equal(240, falcon.rmb);
				Assert.Equal(DateTime.MaxValue, falcon.skins[10003]);
				run.Until(() => RowLabel(3, "StoreRoleItem(Clone)", "m_txt_last_day") == "Owned forever", "the row owned");
				run.Until(() => (Common.facade.RetrieveModel(InfoModel.NAME) as InfoModel).selfRoleVO.equipSkinId == 10003, "the skin worn here");

				run.Click("m_t_pic#4");
				run.Click("m_btn_use");
				run.Until(() => falcon.equipSkin == 10002, "the owned skin worn");
				run.Click("m_btn_back");
				run.WaitFor("MainUIWin");
				// Back in the lobby, the worn skin's model object appears under the skin id's
				// name.
				run.WaitFor("10002(Clone)");
				run.Click("m_btn_sc");
				run.WaitFor("StoreUIWin");
				// Reopening the store lands on the skins tab again.
				Assert.Equal("[b]Skins[/b]", run.Label("m_title_layer/m_txt_title"));
			}
		}

		[Fact]
		public void Items_are_bought_by_quantity_and_the_count_owned_follows()
		{
			using (GameRun run = Lobby())
			{
				Role falcon = Who(run, "Falcon");
				OpenStoreTab(run, 2, "StoreDjWin");
				Assert.Equal("Flower", run.Label("m_txt_dj_name"));
				Assert.Equal("12", run.Label("m_txt_dj_num"));
				run.Click("m_btn_buy_dj_jia");
				run.Click("m_btn_buy_dj_jia");
				// Two clicks on plus raise the quantity from 1 to 3, costing 6; buying takes 300
				// to 294 diamonds and 12 to 15 flowers, and the quantity resets to 1.
				Assert.Equal("[ffffff]x6", run.Label("m_txt_dj_cost"));
				run.Click("m_btn_buy_dj");
				run.Until(() => run.Label("m_txt_dj_num") == "15", "the count owned");
				Assert.Equal("Purchase successful", run.Label("m_txt_msg"));
				Assert.Equal("1", run.Label("m_txt_dj_choose_num"));
				Assert.Equal(294, falcon.rmb);
				Assert.Equal(15, falcon.flowerNum);
			}
		}

		[Fact]
		public void A_magic_chest_is_bought_and_its_rewards_shown()
		{
			using (GameRun run = Lobby())
			{
				Role falcon = Who(run, "Falcon");
				OpenStoreTab(run, 3, "StoreChestWin");
				Assert.Equal("Small magic chest", RowLabel(1, "StoreChestItem(Clone)", "m_txt_name"));
				run.Click("m_btn_buy#1");
				run.WaitFor("RewardShowPop");
				run.Frames(0.4f);
				Assert.Equal("x300", RowLabel(2, "RewardItem(Clone)", "m_txt_num_s"));
				Assert.Equal(200, falcon.rmb);
				Assert.Equal(12300, falcon.coin);
				// The chest costs 100 of Falcon's 300 diamonds and adds 300 coins; the shard total
				// is the 7 and 12 already owned plus 3 from the chest.
				Assert.Equal(7 + 12 + 3, falcon.chips.Values.Sum());
			}
		}

		[Fact]
		public void Free_diamonds_shows_the_link_s_earnings_and_copies_the_link()
		{
			using (GameRun run = Lobby())
			{
				Role falcon = Who(run, "Falcon");
				OpenStoreTab(run, 4, "FreeZuanPopWin");
				run.Until(() => run.Label("m_txt_day_get") == "20/50", "the share stats");
				Assert.Equal("120/300", run.Label("m_txt_week_get"));
				string url = run.Label("m_txt_url");
				// The shared link is built from the HTTP service's base URL.
				Assert.Equal(run.Servers.Http.BaseUrl + "share_200001.html", url);
				run.Click("m_btn_copy");
				Assert.Equal("Link copied", run.Label("m_txt_msg"));

				Visit(url);
				// The visit credits 5 diamonds at once (300 + 5); the daily stat shows it only
				// after the tab is left and reopened, which refetches it (20 + 5).
				Assert.Equal(305, falcon.rmb);
				run.Click("StoreTabItem(Clone)#1");
				run.Click("StoreTabItem(Clone)#4");
				run.Until(() => run.Label("m_txt_day_get") == "25/50", "the new stats");
			}
		}

		[Fact]
		public void The_shards_popup_lists_the_shards_owned()
		{
			using (GameRun run = Lobby())
			{
				run.Click("m_btn_sc");
				run.WaitFor("StoreUIWin");
				run.Click("m_btn_pieces");
				run.Until(() => run.Shown("PiecesItem(Clone)") != null, "the shards");
				Assert.Equal("Golden Ace shard", RowLabel(1, "PiecesItem(Clone)", "m_txt_name"));
				Assert.Equal("x12", RowLabel(1, "PiecesItem(Clone)", "m_txt_num"));
				Assert.Equal("x7", RowLabel(2, "PiecesItem(Clone)", "m_txt_num"));
				run.Click("PiecesItem(Clone)#2");
				run.WaitFor("RewardInfoPop");
			}
		}

		[Fact]
		public void Signing_in_gives_today_s_reward_and_the_days_open_a_sign_in_chest()
		{
			using (GameRun run = Lobby())
			{
				Role falcon = Who(run, "Falcon");
				int today = DateTime.Now.Day;
				// Four signed days that exclude today, so signing today makes five and reaches the
				// first count chest.
				Server(run, w => falcon.signDays = Enumerable.Range(1, 31).Where(d => d != today).Take(4).ToList());
				run.Click("m_btn_activity");
				run.Until(() => run.Shown("DailySginItem(Clone)") != null, "the month's days");
				Assert.Equal("Sign-in rewards for month " + DateTime.Now.Month, run.Label("DailySginWin(Clone)/m_txt_title"));
				run.Click("m_btn_sign");
				run.WaitFor("RewardShowPop");
				Assert.Contains(today, falcon.signDays);
				run.Until(() => Player.Commands.Find("m_btn_sign").GetComponent<UIButton>().isEnabled == false, "the sign button off");
				// The count label must show 5 signed days.
				run.Until(() => run.Label("m_txt_count_day") == "累计 [FFFF00]5[-] 天", "five days signed");
				run.Click("RewardShowPop(Clone)/m_btn_close");

				run.Click("SignCountItem(Clone)#1");
				run.WaitFor("CountRewardInfoPop");
				Assert.Equal("Reward for signing in 5 days", run.Label("CountRewardInfoPop(Clone)/m_txt_title"));
				int coin = falcon.coin;
				run.Click("m_btn_get");
				// The five-day chest adds 500 coins and is recorded as claimed on the server.
				run.Until(() => falcon.coin == coin + 500, "the chest's coins");
				Assert.Contains(5, falcon.signBoxes);
				run.Until(() => run.Shown("CountRewardInfoPop") == null, "the popup closed");
			}
		}

		[Fact]
		public void Home_chests_open_unlock_and_open_early_for_diamonds()
		{
			using (GameRun run = Lobby())
			{
				Role falcon = Who(run, "Falcon");
				run.Click("m_btn_chest");
				run.Until(() => run.Shown("ChestItem(Clone)") != null, "the chests");
				Assert.Equal("Wooden chest", RowLabel(1, "ChestItem(Clone)", "go_has/m_txt_name"));
				run.Click("m_btn_open");
				run.WaitFor("RewardShowPop");
				run.Until(() => falcon.chests[0] == null, "the chest opened");
				// The wooden chest in slot 1 adds 200 coins: 12000 + 200.
				Assert.Equal(12200, falcon.coin);
				run.Click("RewardShowPop(Clone)/m_btn_close");

				run.Until(() => Player.Commands.Find("ChestItem(Clone)#1").transform.Find("go_none_has").gameObject.activeSelf, "the empty slot");
				// With slot 1 now empty, the first active locked button belongs to slot 2, so this
				// starts unlocking chests[1].
				run.Click("m_btn_locked#1");
				run.Until(() => falcon.chests[1].unlockEnd != null, "the silver chest unlocking");
				run.Until(() => Player.Commands.Find("ChestItem(Clone)#2").transform.Find("go_has/m_btn_unlock").gameObject.activeSelf, "the unlocking slot");
				Assert.Equal("15", RowLabel(2, "ChestItem(Clone)", "go_has/m_btn_unlock/m_txt_cost"));

				// Without an index this takes the next locked chest, slot 3; since another chest
				// is already unlocking, its popup offers to open it with diamonds.
				run.Click("m_btn_locked");
				run.WaitFor("ChestInfoDetailPop");
				Assert.Equal("Another chest is unlocking. Open this one with diamonds?", run.Label("ChestInfoDetailPop(Clone)/m_txt_tip"));
				run.Click("ChestInfoDetailPop(Clone)/m_btn_unlock");
				run.WaitFor("Alert");
				run.Click("m_btn_ok");
				run.WaitFor("RewardShowPop");
				Assert.Null(falcon.chests[2]);
				// Opening early costs 48 diamonds and the chest's rewards add 20 back.
				Assert.Equal(300 - 48 + 20, falcon.rmb);
				run.Click("RewardShowPop(Clone)/m_btn_close");

				run.Click("m_btn_more");
				run.WaitFor("StoreChestWin");
				Assert.Null(run.Shown("ChestInfoPop"));
			}
		}

		[Fact]
		public void Too_few_diamonds_shows_the_tip_and_asks_nothing()
		{
			using (GameRun run = Lobby("dev-maple"))
			{
				Notices asked = new Notices("game_server_send");
				run.Click("m_btn_sc");
				run.Until(() => run.Shown("StoreRoleItem(Clone)") != null, "the skins");
				run.Click("m_t_pic#3");
				// The earlier clicks' sends are cleared, so only what the buy click causes is
				// counted.
				asked.Seen.Clear();
				run.Click("m_btn_buy");
				Assert.Equal("Not enough diamonds", run.Label("m_txt_msg"));
				Assert.Null(run.Shown("Alert"));
				// The fixed wait gives any request time to be sent before the absence is asserted;
				// Maple's 50 diamonds stay untouched below the price of 60.
				run.Frames(0.3f);
				Assert.Empty(asked.Seen);
				Assert.Equal(50, Who(run, "Maple").rmb);
			}
		}
	}
}
