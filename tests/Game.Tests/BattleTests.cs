// The battle: start a battle, play it, leave it or see the result on death, a room that has ended;
// and the rules they rest on: reading the move frames, the safe area, and hits.
using System;
using System.IO;
using GalleNo;
using Servers;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test builds its run with Lobby, which shortens the battle timings on the server's
	/// BattleRules before the game boots, then drives the game frame by frame and checks both the
	/// windows shown and the server's own rooms and fighters.
	/// </summary>
	public class BattleTests
	{
		/// <summary>Falcon in the lobby, with quick battle rules (changed by rules first).</summary>
		static GameRun Lobby(Action<BattleRules> rules = null)
		{
			// The game is not started yet, so the rules set below are in place before it boots;
			// the device id is that of the Falcon account, whose coins the dying test reads.
			GameRun run = new GameRun(start: false, deviceId: "dev-falcon");
			// The World belongs to the in-process servers, so changes to it here and in the
			// helpers below are made under a lock on it.
			lock (run.Servers.World)
			{
				BattleRules r = run.Servers.World.BattleRules;
				r.JoinEvery = 0.1f;
				r.Countdown = 1f;
				r.FlightTime = 3f;
				r.FallTime = 1f;
				// The shots test raises this to 12 just before it waits for the bot's punch.
				r.BotAggro = -1f;
				// At 1000 seconds the first safe area and the airdrop come long after any wait in
				// these tests times out, unless a test lowers them, as the safe area test does
				// with SafeFirst = 0.
				r.SafeFirst = r.AirdropAt = 1000f;
				// Run last, so a test's own changes win over the quick defaults above; the start
				// test's Countdown of 2 replaces the 1 set here.
				rules?.Invoke(r);
			}
			EngineLoop.Boot(Player.Program.Scene0);
			run.WaitFor("MainUIWin");
			// The battle's pools are static: a new program has them empty, a test after another battle does not.
			HitFlyTools.Instance().clearFlyTools();
			BulletItemTools.Instance().clearQueue();
			BlinkItemTools.Instance().clearQueue();
			AttributeAddItemTools.Instance().clearQueue();
			KongtouItemTools.Instance().clearQueue();
			GetBattleItemTools.Instance().clearDic();
			return run;
		}

		/// <summary>
		/// The first room that is not over, or null when there is none; once the player leaves, the
		/// old room is over and is no longer found.
		/// </summary>
		static BattleRoom Room(GameRun run)
		{
			lock (run.Servers.World)
				return run.Servers.World.Rooms.Find(r => !r.Over);
		}

		/// <summary>
		/// The fighter driven by a person; the other four in a room are bots. Throws a
		/// NullReferenceException when no room is open.
		/// </summary>
		static Fighter Me(GameRun run)
		{
			return Room(run).Fighters.Find(f => f.Human != null);
		}

		/// <summary>Start, jump as soon as the plane is up, and wait for the landing.</summary>
		static Fighter Land(GameRun run)
		{
			run.Click("m_btn_start");
			run.WaitFor("m_btn_jump");
			run.Click("m_btn_jump");
			// State 2 is the value Bot gives fighters it puts on the ground; the attack button
			// showing confirms the client has switched too.
			run.Until(() => Me(run).State == 2 && run.Shown("m_btn_attack") != null, "the landing");
			run.Frames(0.3f);
			return Me(run);
		}

		/// <summary>Walks the own fighter with the joystick (a finger down, moved and lifted) to a point of the map.</summary>
		static void WalkTo(GameRun run, float x, float z, float near = 0.3f)
		{
			// The joystick is grabbed here; each of at most 80 steps re-reads the position and
			// re-aims, and the method returns silently if the point is still not reached.
			Vector2 centre = new Vector2(300, 200);
			for (int i = 0; i < 80; i++)
			{
				// The position comes from the fighter's view object, so the walk follows what the
				// client shows, not the server's record.
				Vector3 p = run.Shown("FighterItem_Self_" + Me(run).Id).transform.position;
				float dx = x - p.x, dz = z - p.z, d = Mathf.Sqrt(dx * dx + dz * dz);
				if (d < near)
					return;
				// The joystick turns the finger's way by -45° (the camera's angle); i%2 keeps each move a new point.
				Input.SetTouch(TouchPhase.Began, centre);
				EngineLoop.Frame();
				// For a point due +x (dx = d, dz = 0) the finger moves to (370, 270) on even steps
				// and (371, 271) on odd ones; for due +z it goes to (230, 270).
				Input.SetTouch(TouchPhase.Moved, centre + new Vector2((dx - dz) / d * (70f + i % 2), (dx + dz) / d * (70f + i % 2)));
				// The finger is held d / 5.5 seconds, capped at 0.25: 1.1 units away gives 0.2 s,
				// 3 units or more give 0.25 s, so a long walk is made of short, re-aimed steps.
				run.Frames(Math.Min(d / 5.5f, 0.25f));
				Input.SetTouch(TouchPhase.Ended, Vector2.zero);
				EngineLoop.Frame();
				EngineLoop.Frame();
			}
		}

		/// <summary>
		/// The item of this type nearest the player, or null if none; on a tie the earlier item
		/// stays. The tests use type 0 for a gun, 1 for a medkit and 3 for a chest.
		/// </summary>
		static RoomItem Nearest(GameRun run, int type)
		{
			lock (run.Servers.World)
			{
				Fighter me = Me(run);
				RoomItem best = null;
				foreach (RoomItem it in Room(run).Items)
					if (it.Type == type && (best == null || me.Dist(it.X, it.Z) < me.Dist(best.X, best.Z)))
						best = it;
				return best;
			}
		}

		/// <summary>Puts a computer-moved fighter on the ground near the player, bare-handed, and the others far off.</summary>
		static Fighter Bot(GameRun run, float dx, float dz)
		{
			lock (run.Servers.World)
			{
				Fighter me = Me(run), bot = null;
				// The first live bot goes dx, dz from the player and the rest 45 units out on the
				// far side, e.g. X = -45 when the player's X is 10; a coordinate of exactly 0
				// gives 0, as Math.Sign(0) is 0. Null when no bot is alive.
				foreach (Fighter f in Room(run).Fighters.FindAll(f => f.Human == null && f.Alive))
				{
					bool near = bot == null;
					bot = bot ?? f;
					f.State = 2;
					f.Weapon = 1;
					f.X = f.ToX = near ? me.X + dx : -Math.Sign(me.X) * 45f;
					f.Z = f.ToZ = near ? me.Z + dz : -Math.Sign(me.Z) * 45f;
				}
				return bot;
			}
		}

		static void Shoot(GameRun run, float seconds)
		{
			// Fails the test if the attack button cannot be pressed; the button is held for the
			// given real time, then released.
			Assert.True(Player.Commands.Press("m_btn_attack", true));
			run.Frames(seconds);
			Player.Commands.Press("m_btn_attack", false);
		}

		[Fact]
		public void Start_loads_the_battle_enters_the_room_and_the_plane_takes_off()
		{
			// A two-second countdown leaves time to read its label before the plane takes off.
			using (GameRun run = Lobby(r => r.Countdown = 2f))
			{
				run.Click("m_btn_start");
				Assert.NotNull(run.Shown("SwitchSceneLoading"));
				run.WaitFor("BattleWin");
				// The boot scene plus the battle scene loaded over it.
				Assert.Equal(2, SceneManager.sceneCount);
				run.Until(() => run.Shown("m_txt_waittime") != null && run.Label("m_txt_waittime").StartsWith("Battle starts in "), "the countdown");
				run.WaitFor("m_btn_jump");
				// Five aboard: the player and the four bots counted below.
				Assert.Equal("5", run.Label("m_txt_onplanenum"));
				Assert.Equal("5/5", run.Label("m_left_role_num"));
				Assert.Null(run.Shown("m_go_waitlayer"));
				BattleRoom room = Room(run);
				Assert.True(Me(run).Entered);
				Assert.Equal(4, room.Fighters.FindAll(f => f.Human == null).Count);
				// Every fighter, bots included, has a view object: FighterItem_Self_ plus the id
				// for the player, FighterItem_ plus the id for the others.
				foreach (Fighter f in room.Fighters)
					Assert.NotNull(run.Shown(f.Human != null ? "FighterItem_Self_" + f.Id : "FighterItem_" + f.Id));
			}
		}

		[Fact]
		public void Playing_moves_picks_up_shoots_reloads_heals_blinks_and_opens_a_chest()
		{
			// With BotSpeed 0 the bot stays where Bot puts it.
			using (GameRun run = Lobby(r => r.BotSpeed = 0f))
			{
				Fighter me = Land(run);
				RoomItem gun = Nearest(run, 0);
				WalkTo(run, gun.X, gun.Z);
				run.Until(() => run.Label("m_txt_attack_name") != "Fists", "the gun picked up");
				Assert.Equal(gun.BaseId, me.Weapon);
				Assert.Equal(StaticDataModel.getWeaponById(gun.BaseId).name, run.Label("m_txt_attack_name"));
				run.Until(() => run.Label("m_txt_ammo") == me.Clip + "/" + me.Clip, "a full clip");

				// A bot 1.2 units along +x of the player; the short burst must take it below 100
				// health.
				Fighter bot = Bot(run, 1.2f, 0f);
				run.Frames(0.5f);
				Shoot(run, 0.2f);
				run.Frames(0.5f);
				Assert.True(bot.Hp < 100);
				Assert.True(me.Ammo < me.Clip);
				Assert.Equal(me.Ammo + "/" + me.Clip, run.Label("m_txt_ammo"));
				run.Click("m_btn_upload");
				run.Until(() => me.Ammo == me.Clip && run.Label("m_txt_ammo") == me.Clip + "/" + me.Clip, "the reload");

				RoomItem aid = Nearest(run, 1);
				WalkTo(run, aid.X, aid.Z);
				run.Until(() => me.Aid > 0 && run.Label("m_txt_aidnum") == me.Aid.ToString(), "the medkit picked up");
				int aids = me.Aid;
				lock (run.Servers.World)
				{
					// HpDirty is set with the new health, and frames run before the click, so the
					// client shows 40 first.
					me.Hp = 40;
					me.HpDirty = true;
				}
				run.Frames(0.3f);
				run.Click("m_btn_hp");
				run.Until(() => run.Label("m_txt_aidnum") == (aids - 1).ToString(), "the medkit used");
				// One medkit adds 30 here: 40 becomes 70.
				Assert.Equal(70, me.Hp);

				float x = me.X, z = me.Z;
				run.Click("m_btn_blink");
				run.Until(() => me.Dist(x, z) > 3f, "the blink");

				RoomItem chest = Nearest(run, 3);
				// The walk aims half a unit along +x of the chest, not at its centre; opening
				// removes the chest from the room's items.
				WalkTo(run, chest.X + 0.5f, chest.Z);
				run.Until(() => !Room(run).Items.Contains(chest), "the chest opened", 5f);
			}
		}

		[Fact]
		public void Leaving_asks_first_then_goes_back_to_the_lobby()
		{
			using (GameRun run = Lobby())
			{
				run.Click("m_btn_start");
				run.WaitFor("m_btn_jump");
				run.Click("m_btn_back");
				Assert.Equal("Leave the battle? You will lose this match.", run.Label("Alert(Clone)/m_txt_content"));
				// Cancelling closes the alert and the battle window stays.
				run.Click("m_btn_cancel");
				Assert.Null(run.Shown("Alert"));
				Assert.NotNull(run.Shown("BattleWin"));
				BattleRoom room = Room(run);
				run.Click("m_btn_back");
				// Confirming ends the room on the server and returns to the lobby; the battle
				// scene is unloaded in a later frame, hence the wait below.
				run.Click("m_btn_ok");
				run.WaitFor("MainUIWin");
				Assert.Null(run.Shown("BattleWin"));
				Assert.True(room.Over);
				run.Until(() => SceneManager.sceneCount == 1, "the battle scene unloaded");
			}
		}

		[Fact]
		public void Dying_shows_the_rank_and_reward_and_the_lobby_the_new_coins()
		{
			using (GameRun run = Lobby(r => r.FlightTime = 8f))
			{
				Land(run);
				lock (run.Servers.World)
				{
					BattleRoom room = Room(run);
					// A safe area of radius 1 at (40, 40) with gas damage 1000 leaves the landed
					// player outside it, so the gas kills them quickly.
					room.CurX = room.CurZ = 40f;
					room.CurR = 1f;
					room.Rules.GasDamage = 1000f;
				}
				run.WaitFor("BattleOverPop");
				// First to die of five, so rank 5 of /5.
				Assert.Equal("5", run.Label("m_txt_rank"));
				Assert.Equal("/5", run.Label("m_txt_max"));
				Assert.Equal("0", run.Label("m_txt_killnum"));
				Assert.Equal("+10", run.Label("m_txt_coin"));
				Assert.Equal("+20", run.Label("m_txt_exp"));
				Assert.Equal("Eliminated. Better luck next time!", run.Label("m_go_chiji"));
				// The server's record already holds 12010 coins, with the +10 reward in, before
				// the lobby is asked to show them.
				Assert.Equal(12010, run.Servers.World.ByNickname("Falcon").coin);
				run.Click("BattleOverPop(Clone)/m_btn_back");
				run.WaitFor("MainUIWin");
				run.Until(() => run.Label("m_txt_coin") == "12010", "the coins in the lobby");
			}
		}

		[Fact]
		public void A_room_that_has_ended_sends_the_player_back_to_the_lobby()
		{
			// An entry timeout of 0 lets the room end before the client enters it.
			using (GameRun run = Lobby(r => r.EnterTimeout = 0f))
			{
				Notices seen = new Notices("mv_start_battle_back", "mv_room_has_end");
				run.Click("m_btn_start");
				run.Until(() => seen.Has("mv_room_has_end"), "the room's end");
				run.WaitFor("MainUIWin");
				Assert.Null(run.Shown("BattleWin"));
				Assert.True(seen.Has("mv_start_battle_back"));
				Assert.Equal("The room has ended", run.Label("ShowInfoTip(Clone)/m_txt_msg"));
			}
		}

		/// <summary>One fighter's record of UDP 10002: id, x, z, y, fire [dir, aim, weapon] (aim -2: no fire), act 1, hits [55%], blink 1.</summary>
		static void Move(GBinaryWriter w, short id, short x, short z, short y, short aim, byte weapon, short[] hits)
		{
			w.WriteShort(id);
			w.WriteShort(x);
			w.WriteShort(z);
			w.WriteShort(y);
			w.WriteByte((byte)(aim != -2 ? 1 : 0));
			if (aim != -2)
			{
				w.WriteShort(0);
				w.WriteShort(100);
				w.WriteShort(aim);
				w.WriteByte(weapon);
			}
			w.WriteByte(1);
			w.WriteByte((byte)hits.Length);
			foreach (short h in hits)
				w.WriteShort(h);
			if (hits.Length > 0)
				w.WriteByte(55);
			w.WriteByte(1);
		}

		[Fact]
		public void Move_frames_are_read_field_by_field_and_fighters_not_in_view_are_skipped_whole()
		{
			using (GameRun run = Lobby())
			{
				GBinaryWriter w = new GBinaryWriter();
				// Fighter 9's record carries two hits, so the 55 byte follows them.
				Move(w, 9, 500, 600, 0, 3, 2, new short[] { -12, -24 });
				Move(w, 2, 1250, -300, 4000, 1, 3, new short[] { -9, -18 });
				Move(w, 1, 700, 800, 900, 2, 2, new short[0]);
				Move(w, 3, 100, 100, 0, -2, 0, new short[0]);
				GBinaryReader r = new GBinaryReader(w.buff.ToArray());
				Assert.Equal(9, r.ReadShort());
				// A null fighter still reads past every field of its record, so the next read
				// finds id 2.
				FastMoveDecoder.playerMoveParse(null, r);
				Assert.Equal(2, r.ReadShort());
				FighterVO other = new FighterVO { playerState = FighterVO.e_player_state_jumping, weapon_use_id = 3 };
				FastMoveDecoder.playerMoveParse(other, r);
				// Coordinates are hundredths: 1250, -300, 4000 give x 12.5, z -3 and a height of
				// 40 as Vector3.y; a jumping fighter keeps that height.
				Assert.Equal(new Vector3(12.5f, 40f, -3f), other.role_pos_3d);
				Assert.Equal(1, other.aimTargetFighterId);
				Assert.Equal(5, other.bulletShortList.Count);
				Assert.Equal(new short[] { -9, -18 }, other.hitHps.ToArray());
				// The byte 55 gives 0.55.
				Assert.Equal(0.55f, other.hp_percent, 3);
				Assert.Equal(1, other.loadingState);
				Assert.True(other.is_blink);
				Assert.Equal(1, r.ReadShort());
				FighterVO self = new FighterVO { isSelf = true, playerState = FighterVO.e_player_state_ground, weapon_use_id = 2, face_To = new Vector2(0, 1) };
				FastMoveDecoder.playerMoveParse(self, r);
				// On the ground the height of 900 is dropped: 700 and 800 give (7, 0, 8).
				Assert.Equal(new Vector3(7f, 0f, 8f), self.role_pos_3d);
				// For the own fighter the shot, the act and the blink in its record are not
				// applied: isfireOut, loadingState and is_blink end as 0, 0 and false.
				Assert.Equal(0, self.isfireOut);
				Assert.Equal(0, self.loadingState);
				Assert.False(self.is_blink);
				// With no hits no health byte was written, and hp_percent is -1.
				Assert.Equal(-1f, self.hp_percent);
				Assert.Equal(3, r.ReadShort());
				FighterVO still = new FighterVO { playerState = FighterVO.e_player_state_ground, face_To = new Vector2(1, 0), role_pos_3d = new Vector3(1, 0, 1) };
				// A record without a shot leaves the facing as it was.
				FastMoveDecoder.playerMoveParse(still, r);
				Assert.Equal(new Vector2(1, 0), still.face_To);
				// Every byte of the four records has been read.
				Assert.Equal(0, r.available);
			}
		}

		[Fact]
		public void The_safe_area_counts_down_shrinks_and_outside_it_the_gas_shows_and_hurts()
		{
			// The first safe area starts at once, with 3 s of waiting and 3 s of shrinking.
			using (GameRun run = Lobby(r => { r.SafeFirst = 0f; r.SafeWait = 3f; r.ShrinkTime = 3f; }))
			{
				Fighter me = Land(run);
				run.WaitFor("m_go_suodu_wait");
				Assert.Matches("^[1-3]s$", run.Label("m_txt_safearea_time"));
				Assert.Equal(Vector3.zero, run.Shown("m_go_suodu_zhong").transform.localScale);
				run.Until(() => run.Shown("m_go_suodu_wait") == null, "the shrink");
				// The shrink bar is at zero scale while waiting and (182, 38, 1) while shrinking;
				// the gas overlay stays at zero while the player is inside.
				Assert.Equal(new Vector3(182f, 38f, 1f), run.Shown("m_go_suodu_zhong").transform.localScale);
				Assert.Equal(Vector3.zero, run.Shown("m_gas_layer").transform.localScale);
				run.WaitFor("m_go_suodu_wait");
				lock (run.Servers.World)
				{
					BattleRoom room = Room(run);
					room.CurX = room.CurZ = 40f;
					// A circle of radius 3 at (40, 40) leaves the player outside, so the gas
					// overlay goes to scale one and the damage of 10 lowers health.
					room.CurR = 3f;
					room.Rules.GasDamage = 10f;
				}
				run.Until(() => run.Shown("m_gas_layer").transform.localScale == Vector3.one, "the gas");
				run.Until(() => me.Hp < 100 && Player.Commands.Find("m_hp_slider/m_s_cur").GetComponent<UI2DSprite>().fillAmount < 1f, "the gas's harm");
			}
		}

		[Fact]
		public void Shots_aim_at_the_nearest_fighter_in_range_and_show_the_damage_over_it()
		{
			using (GameRun run = Lobby(r => { r.BotSpeed = 0f; r.BotHit = 1; }))
			{
				Fighter me = Land(run);
				Fighter bot = Bot(run, 4f, 0f);
				run.Frames(1f);
				// No gun was picked up, so the shots are bare-handed: 0.6 s of them at a bot 4
				// units off leave it at 100 and the ammo at 0/0.
				Shoot(run, 0.6f);
				run.Frames(0.5f);
				Assert.Equal(100, bot.Hp);
				Assert.Equal("0/0", run.Label("m_txt_ammo"));
				// Bot moves the first live bot again, now to 1.2 units.
				bot = Bot(run, 1.2f, 0f);
				run.Frames(1f);
				Shoot(run, 0.1f);
				string hit = "FighterItem_" + bot.Id + "/m_hit_fly_layer/HitFlyItem(Clone)/m_hit_fly_txt";
				run.Until(() => Player.Commands.Find(hit) != null, "the damage shown");
				// The damage floats over the hit bot as a red -10, matching its health going from
				// 100 to 90.
				Assert.Equal("-10", Player.Commands.Find(hit).GetComponent<EasyFontTextMesh>().Text);
				Assert.Equal(Color.red, Player.Commands.Find(hit).GetComponent<EasyFontTextMesh>().FontColorTop);
				Assert.Equal(90, bot.Hp);
				lock (run.Servers.World)
					run.Servers.World.BattleRules.BotAggro = 12f;
				// Once BotAggro is 12 the bot hits back and the player loses 10.
				run.Until(() => me.Hp == 90, "the bot's punch");
				// 90 of 100 health fills the bar to 0.9.
				run.Until(() => Player.Commands.Find("m_hp_slider/m_s_cur").GetComponent<UI2DSprite>().fillAmount == 0.9f, "the own health bar");
			}
		}
	}
}
