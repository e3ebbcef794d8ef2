/*
 * Checks the client's start against in-process servers. Run builds a GameRun that is not started,
 * lets a test change the server settings, captures the log and boots the first scene. The tests
 * then observe the start through facade notices, the order of requests in the log, the popups
 * shown with the HTTP service stopped, and the optional and forced update paths.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
	/// <summary>The start: version check, tables, login request; no network; updates.</summary>
	public class StartTests
	{
		static GameRun Run(StringWriter log, System.Action<Servers.Settings> configure = null)
		{
			GameRun run = new GameRun(configure, start: false);
			run.Servers.Log = log;
			UnityEngine.EngineLoop.Boot(Player.Program.Scene0);
			return run;
		}

		[Fact]
		public void Start_checks_the_version_loads_the_tables_and_asks_to_log_in()
		{
			StringWriter log = new StringWriter();
			// Created before the boot, so the first notices are recorded and their order can be
			// compared.
			Notices seen = new Notices("pre_load_succ", "csvs_load_succ");
			using (GameRun run = Run(log))
			{
				run.WaitFor("PreLoadWin");
				run.Until(() => log.ToString().Contains("account/loginByDevId"), "the login request");
				Assert.Equal(new[] { "pre_load_succ", "csvs_load_succ" }, seen.Seen.ConvertAll(n => n.Type));
				Assert.Null(run.Shown("PreLoadWin"));
				string l = log.ToString();
				// The version request must be logged before the registry request; the whole log is
				// the failure message.
				Assert.True(l.IndexOf("clientver_") < l.IndexOf("registry_"), l);
			}
		}

		[Fact]
		public void Start_without_the_http_service_asks_to_retry_and_restarts()
		{
			using (GameRun run = new GameRun(start: false))
			{
				// Stopping the servers before the boot makes the first request fail and brings up
				// the retry dialog.
				run.Servers.Stop();
				UnityEngine.EngineLoop.Boot(Player.Program.Scene0);
				run.WaitFor("Confirm");
				// Main(Clone) is kept so that the restart can be detected: UnityEngine.Object's
				// equality makes the captured reference compare equal to null once it is
				// destroyed.
				UnityEngine.GameObject main = run.Shown("Main(Clone)");
				run.Click("m_btn_ok");
				run.Until(() => main == null, "the restart");
				// The servers are still stopped, so the restarted client fails again and asks
				// again.
				run.WaitFor("Confirm");
				Assert.NotNull(run.Shown("PreLoadWin"));
			}
		}

		[Fact]
		public void An_optional_update_can_be_declined_and_the_start_goes_on()
		{
			StringWriter log = new StringWriter();
			using (GameRun run = Run(log, s => s.forceUpdate = 2))
			{
				run.WaitFor("UpdateChoosePop");
				// No account request goes out while the optional-update choice is open.
				Assert.DoesNotContain("account/", log.ToString());
				run.Click("m_btn_cancel");
				run.Until(() => log.ToString().Contains("account/loginByDevId"), "the login request");
				Assert.Null(run.Shown("UpdateChoosePop"));
			}
		}

		[Fact]
		public void A_forced_update_asks_the_device_and_offers_the_download()
		{
			using (GameRun run = Run(new StringWriter(), s => { s.version = "1.0.1"; s.forceUpdate = 1; }))
			{
				run.WaitFor("UpdatePop");
				run.Click("m_btn_ok");
				run.WaitFor("APKLoad");
			}
		}
	}
}
