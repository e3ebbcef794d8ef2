/*
 * Drives the game through its login flows against the in-process servers and checks both the
 * windows shown and the server's records of roles, proofs and codes. Each test starts a GameRun
 * through Start, which puts a fresh StringWriter in as the servers' log so Sent can count requests
 * by path and by outcome, and can write a saved proof and phone into PlayerPrefs.json before the
 * boot. Helpers read the server's World under its lock, for verification codes and roles by
 * nickname, and poll the UI frame by frame for tips, inputs and the lobby's nickname. The first
 * group of tests follows one job each from the start; the second checks input checks, server error
 * codes, the code button's cool-down and the fallbacks for stale proofs and for devices that
 * already have a role.
 */
using System;
using System.IO;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Logging in and the account: automatic login, guest role, phone logins,
	/// registering, the password, binding a phone and the account page.</summary>
	public class LoginTests
	{
		/// <summary>
		/// The current run's server log; each Start replaces it, so Sent counts only the requests
		/// since that start.
		/// </summary>
		StringWriter log;

		/// <summary>The game on this device (or on an earlier run's data folder), with a proof and phone saved by an earlier run if given.</summary>
		GameRun Start(string device, string proof = null, string phone = "", string data = null)
		{
			// With a data folder from an earlier run and no device, GameRun writes no device id,
			// so the id saved there stays.
			GameRun run = new GameRun(start: false, deviceId: device, dataPath: data);
			run.Servers.Log = log = new StringWriter();
			if (proof != null)
			{
				// Written before the boot, so the game finds the proof and phone as if an earlier
				// run had saved them.
				File.WriteAllText(Path.Combine(run.DataPath, "prefs", "PlayerPrefs.json"),
					"{\"strings\":{\"last_login_proof\":\"" + proof + "\",\"last_login_phone_number\":\"" + phone + "\"}}");
			}
			EngineLoop.Boot(Player.Program.Scene0);
			return run;
		}

		/// <summary>How many requests of this path the servers answered so far (with " -> code" to count one outcome).</summary>
		int Sent(string what)
		{
			// Counts log lines holding "[http] " and the text; "account/loginByProof -> 0" counts
			// only answers with code 0, while a bare path such as "phoneVerifyCode" counts every
			// request whose path contains it.
			lock (log)
				return log.ToString().Split('\n').Count(l => l.Contains("[http] " + what));
		}

		static string Code(GameRun run, string phone)
		{
			// The code part of the (code, time) pair the server keeps per phone; the tests use it
			// in place of an SMS.
			lock (run.Servers.World)
				return run.Servers.World.VerifyCodes[phone].code;
		}

		static Role Acc(GameRun run, string nick)
		{
			lock (run.Servers.World)
				return run.Servers.World.ByNickname(nick);
		}

		static string Input(GameRun run, string path)
		{
			// Gives "" while the path's top window is not shown, so Find is never asked for a
			// missing window.
			return run.Shown(path.Split('/')[0]) == null ? "" : Player.Commands.Find(path).GetComponent<UIInput>().value;
		}

		static string Tip(GameRun run)
		{
			return run.Shown("ShowInfoTip") == null ? "" : run.Label("ShowInfoTip(Clone)/m_txt_msg");
		}

		static void WaitTip(GameRun run, string key)
		{
			// Compares the shown tip with the text of the key in Lang.
			run.Until(() => Tip(run) == Lang.Get(key), "the tip " + key);
		}

		static void WaitLobby(GameRun run, string nick)
		{
			// The nickname check tells accounts apart, as every account reaches the same lobby
			// window.
			run.Until(() => run.Shown("MainUIWin") != null && run.Shown("m_base_info_item") != null
				&& run.Label("m_base_info_item/m_txt_nick") == nick, "the lobby of " + nick);
		}

		/// <summary>From a new device's role window to the login window's SMS tab.</summary>
		static void OpenLoginWin(GameRun run)
		{
			run.WaitFor("LoginWin");
			// A new device first shows LoginWin; this button opens the phone login window on its
			// SMS tab.
			run.Click("m_btn_login_acc");
			run.WaitFor("MMLoginMsgPop");
		}

		// ---- one test a job, through the start ----

		[Fact]
		public void The_first_run_saves_the_login_proof_and_the_next_run_logs_in_with_it()
		{
			using (GameRun run = Start("dev-otter"))
			{
				WaitLobby(run, "Otter");
				string proof = PlayerPrefs.GetString("last_login_proof");
				Assert.Equal(Acc(run, "Otter").proof, proof);

				// Tears the game down as Dispose does but keeps the servers and data folder for
				// the second boot.
				EngineLoop.Guard(() => { AppFacade.DestroyInstance(); GameManager.DestroyInstance(); });
				// A new process: only the saved PlayerPrefs know the proof.
				Common.isLoginSucc = false;
				// Clears the proof held in memory, so only the saved PlayerPrefs can supply it.
				Common.last_login_proof = "";
				EngineLoop.Shutdown();
				EngineLoop.Boot(Player.Program.Scene0);
				WaitLobby(run, "Otter");
				// The device login happened only in the first run; the second logged in by proof,
				// which the server then replaced.
				Assert.Equal(1, Sent("account/loginByDevId"));
				Assert.Equal(1, Sent("account/loginByProof -> 0"));
				Assert.NotEqual(proof, PlayerPrefs.GetString("last_login_proof"));
			}
		}

		[Fact]
		public void A_second_start_after_the_servers_restarted_logs_in_by_the_saved_proof()
		{
			string data;
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				run.Click("MMLoginTabItem(Clone)");
				run.Type("m_input_phone", "13800000002");
				run.Type("m_input_pwd", "222222");
				run.Click("MMLoginPwdPop(Clone)/m_btn_login");
				WaitLobby(run, "Maple");
				data = run.DataPath;
			}
			// New servers on the same data folder: the saved proof must still log Maple in.
			using (GameRun run = Start(null, data: data))
			{
				WaitLobby(run, "Maple");
				Assert.Equal(1, Sent("account/loginByProof -> 0"));
			}
		}

		[Fact]
		public void A_new_device_creates_a_guest_role_with_a_nickname()
		{
			using (GameRun run = Start("dev-new"))
			{
				run.WaitFor("LoginWin");
				run.Until(() => Input(run, "LoginWin(Clone)/m_input_nick") != "", "a random nickname");
				// An empty nickname is refused in the client, with no register request sent.
				run.Type("m_input_nick", "");
				run.Click("m_btn_login");
				WaitTip(run, "nick_none_tip");
				Assert.Equal(0, Sent("account/registerByDevId"));
				run.Type("m_input_nick", "Pebble");
				run.Click("m_btn_login");
				WaitLobby(run, "Pebble");
				// The new guest role holds the device's id.
				Assert.Contains("dev-new", Acc(run, "Pebble").devIds);
			}
		}

		[Fact]
		public void A_phone_logs_in_with_an_sms_code()
		{
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				run.Type("m_input_phone", "13800000002");
				run.Click("m_btn_get_code");
				WaitTip(run, "m_get_code_succ_tip");
				run.Type("m_input_code", Code(run, "13800000002"));
				run.Click("MMLoginMsgPop(Clone)/m_btn_login");
				WaitLobby(run, "Maple");
				Assert.Null(run.Shown("MMLoginWin"));
			}
		}

		[Fact]
		public void A_phone_logs_in_with_its_password()
		{
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				// The tab switches from the SMS form to the password form.
				run.Click("MMLoginTabItem(Clone)");
				run.WaitFor("MMLoginPwdPop");
				Assert.Null(run.Shown("MMLoginMsgPop"));
				run.Type("m_input_phone", "13800000001");
				run.Type("m_input_pwd", "111111");
				run.Click("MMLoginPwdPop(Clone)/m_btn_login");
				WaitLobby(run, "Falcon");
			}
		}

		[Fact]
		public void The_login_window_switches_back_to_the_guest_account_of_the_device()
		{
			// Falcon's proof was saved on Otter's device: the start logs in as Falcon.
			using (GameRun run = Start("dev-otter", "proof-falcon", "13800000001"))
			{
				WaitLobby(run, "Falcon");
				run.Click("m_btn_info");
				run.Click("m_btn_change");
				// Switches from the phone account to the guest role tied to this device, Otter.
				run.Click("m_btn_nonreg");
				WaitLobby(run, "Otter");
				Assert.Null(run.Shown("MMLoginWin"));
			}
		}

		[Fact]
		public void A_new_phone_account_is_registered_and_logged_in()
		{
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				run.Click("m_btn_create");
				run.WaitFor("MMRegisterPop");
				run.Until(() => Input(run, "MMRegisterPop(Clone)/m_input_nick") != "", "a random nickname");
				run.Type("m_input_email", "13700000001");
				run.Click("MMRegisterPop(Clone)/m_btn_get_code");
				WaitTip(run, "m_get_code_succ_tip");
				run.Type("MMRegisterPop(Clone)/m_input_code", Code(run, "13700000001"));
				run.Type("MMRegisterPop(Clone)/m_input_pwd", "135790");
				run.Type("MMRegisterPop(Clone)/m_input_nick", "Heron");
				run.Click("m_btn_create");
				WaitLobby(run, "Heron");
				Role r = Acc(run, "Heron");
				// The phone number is stored as the username.
				Assert.Equal(("13700000001", "135790"), (r.username, r.password));
				Assert.Null(run.Shown("MMRegisterPop"));
			}
		}

		[Fact]
		public void The_password_is_reset_with_a_code_and_the_player_logs_in_again_with_it()
		{
			using (GameRun run = Start("dev-falcon"))
			{
				WaitLobby(run, "Falcon");
				run.Click("m_btn_info");
				run.Click("m_btn_pwd");
				run.Type("MMSetPwdPop(Clone)/m_input_phone", "13800000001");
				run.Click("m_btn_get");
				WaitTip(run, "m_get_code_succ_tip");
				run.Type("MMSetPwdPop(Clone)/m_input_code", Code(run, "13800000001"));
				run.Type("m_input_newpwd", "654321");
				run.Click("m_btn_reset");
				WaitTip(run, "m_reset_pwd_succ");
				// After the reset the game logs in again by phone with the new password, once.
				run.Until(() => Sent("account/loginByPhone -> 0") == 1, "the login with the new password");
				Assert.Null(run.Shown("MMSetPwdPop"));
				Assert.Equal("654321", Acc(run, "Falcon").password);
			}
		}

		[Fact]
		public void A_guest_binds_a_phone_and_the_account_page_shows_it()
		{
			using (GameRun run = Start("dev-otter"))
			{
				WaitLobby(run, "Otter");
				run.Click("m_btn_info");
				Assert.Equal(Lang.Get("acc_not_bind_tip"), run.Label("m_txt_acc"));
				run.Click("m_btn_save");
				run.Type("m_input_email", "13900000009");
				run.Click("MMUpRegisterPop(Clone)/m_btn_get_code");
				WaitTip(run, "m_get_code_succ_tip");
				run.Type("MMUpRegisterPop(Clone)/m_input_code", Code(run, "13900000009"));
				run.Type("MMUpRegisterPop(Clone)/m_input_pwd", "abcdef");
				run.Click("m_btn_upregister");
				run.Until(() => run.Shown("MMUpRegisterPop") == null, "the bind");
				// The phone is masked to its first three and last two digits: 13900000009 shows as
				// 139******09.
				Assert.Equal("139******09", run.Label("m_txt_acc"));
				Assert.NotNull(run.Shown("m_btn_pwd"));
				Assert.Equal(("13900000009", "abcdef"), (Acc(run, "Otter").username, Acc(run, "Otter").password));
			}
		}

		[Fact]
		public void The_account_page_shows_the_account_toggles_the_gender_and_offers_the_switch()
		{
			using (GameRun run = Start("dev-falcon"))
			{
				WaitLobby(run, "Falcon");
				run.Click("m_btn_info");
				run.WaitFor("ZhxxUIWin");
				Assert.Equal(("Falcon", "138******01"), (run.Label("m_txt_name"), run.Label("m_txt_acc")));
				Assert.NotNull(run.Shown("m_s_woman"));
				run.Click("m_btn_sex");
				run.Until(() => run.Shown("m_s_man") != null, "the man sign");
				// After the toggle the man sign shows and the server holds sex 0.
				Assert.Equal(0, Acc(run, "Falcon").sex);
				run.Click("m_btn_change");
				run.WaitFor("MMLoginWin");
			}
		}

		// ---- the checks and error codes the jobs rest on ----

		[Fact]
		public void Phone_forms_refuse_bad_input_without_asking_the_server()
		{
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				// Ten digits are refused by the client.
				run.Type("m_input_phone", "1380000000");
				run.Click("m_btn_get_code");
				WaitTip(run, "email_format_err_tip");
				run.Type("m_input_phone", "13800000002");
				// Logging in without a code is refused before any request.
				run.Click("MMLoginMsgPop(Clone)/m_btn_login");
				WaitTip(run, "m_get_code_none_tip");

				run.Click("MMLoginTabItem(Clone)");
				run.Type("m_input_phone", "13800000001");
				run.Click("MMLoginPwdPop(Clone)/m_btn_login");
				WaitTip(run, "pwd_none_tip");

				run.Click("m_btn_create");
				run.Until(() => Input(run, "MMRegisterPop(Clone)/m_input_nick") != "", "a random nickname");
				run.Type("m_input_email", "13700000001");
				// Five characters are refused as a password; the six of 123456 pass, leaving the
				// empty nickname as the next refusal.
				run.Type("MMRegisterPop(Clone)/m_input_pwd", "12345");
				run.Type("MMRegisterPop(Clone)/m_input_code", "123456");
				run.Click("m_btn_create");
				WaitTip(run, "pwd_format_err_tip");
				run.Type("MMRegisterPop(Clone)/m_input_pwd", "123456");
				run.Type("MMRegisterPop(Clone)/m_input_nick", "");
				run.Click("m_btn_create");
				WaitTip(run, "nick_none_tip");
				// Frames run so a late request would reach the log; the substring match of Sent
				// counts every path under these names.
				run.Frames(0.3f);
				Assert.Equal(0, Sent("phoneVerifyCode") + Sent("account/loginByVerifyCode") + Sent("account/loginByPhone") + Sent("account/registerByPhone"));
			}
		}

		[Fact]
		public void Wrong_codes_and_passwords_are_refused_and_an_unknown_phone_is_offered_registration()
		{
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				run.Type("m_input_phone", "13800000002");
				run.Click("m_btn_get_code");
				WaitTip(run, "m_get_code_succ_tip");
				string code = Code(run, "13800000002");
				// Any code other than the real one: 222222 if the real code is 111111, else
				// 111111.
				run.Type("m_input_code", code == "111111" ? "222222" : "111111");
				run.Click("MMLoginMsgPop(Clone)/m_btn_login");
				run.Until(() => Tip(run) == StaticDataModel.getHttpErrorCodeVO(111), "the wrong-code tip");
				lock (run.Servers.World)
					run.Servers.World.VerifyCodes["13800000002"] = (code, DateTime.UtcNow.AddMinutes(-6));
				run.Type("m_input_code", code);
				run.Click("MMLoginMsgPop(Clone)/m_btn_login");
				run.Until(() => Tip(run) == StaticDataModel.getHttpErrorCodeVO(112), "the expired-code tip");

				run.Click("MMLoginTabItem(Clone)");
				run.Type("m_input_phone", "13800000001");
				run.Type("m_input_pwd", "222222");
				run.Click("MMLoginPwdPop(Clone)/m_btn_login");
				// Error 110 keeps the player on the login window.
				run.Until(() => Tip(run) == StaticDataModel.getHttpErrorCodeVO(110), "the wrong-password tip");
				Assert.NotNull(run.Shown("MMLoginWin"));

				// An unknown phone gets 120 and the register form, without reaching the lobby.
				run.Type("m_input_phone", "13600000001");
				run.Click("MMLoginPwdPop(Clone)/m_btn_login");
				run.WaitFor("MMRegisterPop");
				Assert.Equal(StaticDataModel.getHttpErrorCodeVO(120), Tip(run));
				Assert.Null(run.Shown("MainUIWin"));
			}
		}

		[Fact]
		public void The_code_button_cools_down_for_a_minute()
		{
			using (GameRun run = Start("dev-new"))
			{
				OpenLoginWin(run);
				Notices sent = new Notices("m_http_send_verify_code_succ");
				run.Type("m_input_phone", "13800000002");
				run.Click("m_btn_get_code");
				WaitTip(run, "m_get_code_succ_tip");
				// Just under a minute left, e.g. 00:59; the second click sends nothing.
				Assert.StartsWith("00:5", run.Label("m_txt_code_cool"));
				run.Click("m_btn_get_code");
				run.Frames(0.3f);
				Assert.Equal(1, Sent("phoneVerifyCode/sendVerifyCode"));

				// Skip moves only the game's clock on 61 s, ending the client's cool-down without
				// waiting.
				EngineLoop.Skip(61f);
				run.Until(() => run.Label("m_txt_code_cool") == Lang.Get("m_get_code_tip"), "the end of the cool-down");
				lock (run.Servers.World)
					run.Servers.World.VerifyCodes["13800000002"] = ("000000", DateTime.UtcNow.AddSeconds(-61));
				run.Click("m_btn_get_code");
				run.Until(() => sent.Seen.Count == 2, "a second code");
			}
		}

		[Fact]
		public void A_stale_proof_falls_back_to_the_device_or_to_the_login_window_with_the_phone()
		{
			using (GameRun run = Start("dev-otter", "p-unknown"))
			{
				WaitLobby(run, "Otter");
				// An unknown proof gets 121 and the game falls back to the device login as Otter.
				Assert.Equal(1, Sent("account/loginByProof -> 121"));
			}
			using (GameRun run = Start("dev-new", "p-replaced", "13800000001"))
			{
				lock (run.Servers.World)
					run.Servers.World.OldProofs["p-replaced"] = 100001;
				run.WaitFor("MMLoginWin");
				Assert.Equal(StaticDataModel.getHttpErrorCodeVO(122), Tip(run));
				Assert.Equal("13800000001", Input(run, "MMLoginMsgPop(Clone)/m_input_phone"));
				Assert.Equal(0, Sent("account/loginByDevId"));
			}
		}

		[Fact]
		public void Creating_a_guest_role_on_a_device_that_has_one_logs_into_it_or_asks_for_the_phone_login()
		{
			using (GameRun run = Start("dev-new"))
			{
				run.Until(() => Input(run, "LoginWin(Clone)/m_input_nick") != "", "a random nickname");
				lock (run.Servers.World)
					Acc(run, "Falcon").devIds.Add("dev-new");
				run.Click("m_btn_login");
				run.WaitFor("MMLoginWin");
				Assert.Equal(1, Sent("account/registerByDevId -> 139"));

				lock (run.Servers.World)
				{
					Acc(run, "Falcon").devIds.Remove("dev-new");
					// Tied to the guest Otter instead, the same request gets 140 and logs into
					// Otter.
					Acc(run, "Otter").devIds.Add("dev-new");
				}
				run.Click("LoginWin(Clone)/m_btn_login");
				WaitLobby(run, "Otter");
				Assert.Equal(1, Sent("account/registerByDevId -> 140"));
			}
		}
	}
}
