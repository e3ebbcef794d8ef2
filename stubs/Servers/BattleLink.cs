// Stand-in servers: the battle's messages. Game server 6001 apply, then pushes 6004 and
// 6003 (and 6004 again as the room fills and starts); battle server 1001 enter, 5004 jump, 6002
// quit; UDP 10001 enter, 10002 move, 10003 fire, 10005 pick up, 10006 open, 10007 heal, 10008
// reload, 10009 blink; and what a room's tick tells each player: 5010 frames of what it sees,
// 10002 moves, 5008, 10101, 10102, 10103, 10104, 5007, 5012, and 108 at the end.
using System;
using System.Collections.Generic;
using GalleNo;

namespace Servers
{
	public static class BattleLink
	{
		static short S(float v) { return (short)Math.Round(v * 100f); }

		/// <summary>Ends the wait for a match at once: the reply, then the room's battle server and ports.</summary>
		[Gs(6001)]
		static void Apply(GsConn c, C2GSApplyBattleAsk ask)
		{
			if (c.Player == null)
			{
				c.Error(2);
				return;
			}
			BattleRoom room = c.World.Apply(c.Host, c.Player);
			c.Reply(new GS2CApplyBattleBack(1));
			RoomInfo(room);
			c.Push(6003, new GS2CStartBattleBack(room.Id, 1, "127.0.0.1", c.Host.BattlePort, c.Host.UdpPort));
		}

		/// <summary>605 for a room or player the room does not know, 304 when the room is over (or closed) or the player dead.</summary>
		[Bs(1001)]
		static void Enter(BsConn c, C2GSPlayerEnterRoomAsk ask)
		{
			int roomId = (int)ask.getFieldList[0];
			Role role = c.World.ByRoleId((long)ask.getFieldList[1]);
			BattleRoom room = c.World.Rooms.Find(r => r.Id == roomId);
			Fighter f = room == null || role == null ? null : room.HumanOf(role);
			if (f == null)
			{
				c.Error(605);
				return;
			}
			if (room.Closed || !f.Alive)
			{
				c.Error(304);
				return;
			}
			foreach (BsConn other in c.Host.Battle.Conns)
				if (other != c && other.Player == role)
					other.Player = null;
			c.Player = role;
			f.Entered = false;
			c.Reply(new GS2CPlayerEnterRoomBack());
		}

		[Udp(10001)]
		static void UdpEnter(UdpCtx c)
		{
			Role role = c.World.ByRoleId(c.Reader.ReadLong());
			int roomId = c.Reader.ReadInt32();
			BattleRoom room = c.World.Rooms.Find(r => r.Id == roomId);
			Fighter f = room == null || role == null ? null : room.HumanOf(role);
			GBinaryWriter w = new GBinaryWriter();
			w.WriteShort(f == null ? 605 : room.Over || !f.Alive ? 304 : 0);
			c.Send(10001, w);
			if (f == null || room.Over || !f.Alive)
				return;
			f.Udp = c.Remote;
			if (!f.Entered && c.Host.Battle.ConnOf(role) != null)
				Entered(room, f);
		}

		/// <summary>The player's screen is told the room from the start: the fighters, the room's state, then its frames.</summary>
		static void Entered(BattleRoom room, Fighter f)
		{
			f.Entered = true;
			if (room.EnteredAt < 0)
				room.EnteredAt = room.T;
			f.SeenFighters.Clear();
			f.SeenItems.Clear();
			f.Near = -1;
			f.InfoDirty = f.HpDirty = f.AmmoDirty = true;
			List<StFighterPlayer> list = room.Fighters.ConvertAll(Player);
			Push(room, f, 5000, new GS2CStartWattingBattleBack(f.Human.roleId, f.Id, room.Rules.MaxNum, room.Rules.RoomWidth, room.Rules.PlaneHeight, list));
			RoomInfo(room);
		}

		static StFighterPlayer Player(Fighter f)
		{
			return new StFighterPlayer(f.Human == null ? -f.Id : f.Human.roleId, f.Id, f.Nick, "", "", f.Skin);
		}

		static Fighter Who(UdpCtx c, out BattleRoom room)
		{
			room = null;
			foreach (BattleRoom r in c.World.Rooms)
			{
				Fighter f = r.Over ? null : r.Fighters.Find(x => x.Human != null && x.Entered && x.Alive && c.Remote.Equals(x.Udp));
				if (f != null)
				{
					room = r;
					return f;
				}
			}
			return null;
		}

		[Udp(10002)]
		static void UdpMove(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			float x = c.Reader.ReadShort() * 0.01f, z = c.Reader.ReadShort() * 0.01f;
			if (f != null)
				room.Move(f, x, z, c.Reader.ReadByte() == 1);
		}

		[Udp(10003)]
		static void UdpFire(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			short weapon = c.Reader.ReadByte();
			float dx = c.Reader.ReadShort() * 0.01f, dz = c.Reader.ReadShort() * 0.01f;
			List<short> pellets = new List<short>();
			for (int n = c.Reader.ReadByte(); n > 0; n--)
				pellets.Add(c.Reader.ReadShort());
			short aim = c.Reader.ReadShort();
			if (f != null)
				room.Fire(f, weapon, dx, dz, pellets, aim);
		}

		[Udp(10005)]
		static void UdpPick(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			List<short> ids = new List<short>();
			for (int n = c.Reader.ReadByte(); n > 0; n--)
				ids.Add(c.Reader.ReadShort());
			if (f != null)
				room.Pick(f, ids);
		}

		[Udp(10006)]
		static void UdpOpen(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			if (f != null)
				room.Open(f, c.Reader.ReadShort());
		}

		[Udp(10007)]
		static void UdpHeal(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			if (f != null)
				room.Heal(f);
		}

		[Udp(10008)]
		static void UdpShootAct(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			if (f != null && c.Reader.ReadByte() == 1)
				room.Reload(f);
		}

		/// <summary>The cooldown, which is the client's leave to blink; nothing while it runs.</summary>
		[Udp(10009)]
		static void UdpBlink(UdpCtx c)
		{
			Fighter f = Who(c, out BattleRoom room);
			if (f == null || !room.Blink(f))
				return;
			GBinaryWriter w = new GBinaryWriter();
			w.WriteShort((int)room.Rules.BlinkCd);
			c.Send(10105, w);
		}

		/// <summary>Answered by a frame with the jump (the request has no reply of its own); 2 when not on the plane.</summary>
		[Bs(5004)]
		static void Jump(BsConn c, C2GSFighterJumpAsk ask)
		{
			BattleRoom room = c.Player == null ? null : c.World.RoomOf(c.Player);
			Fighter f = room == null ? null : room.HumanOf(c.Player);
			if (f == null || !room.Jump(f))
			{
				c.Error(2);
				return;
			}
			View(room, f, true);
		}

		/// <summary>Leaving: the fighter is out of the room, which ends when no player is left in it.</summary>
		[Bs(6002)]
		static void Quit(BsConn c, C2GSQuitApplyBattleAsk ask)
		{
			BattleRoom room = c.Player == null ? null : c.World.RoomOf(c.Player);
			if (room != null)
				Leave(room, room.HumanOf(c.Player));
			c.Reply(new GS2CQuitApplyBattleBack());
		}

		static void Leave(BattleRoom room, Fighter f)
		{
			f.Alive = false;
			f.Entered = false;
			if (room.Phase == "waiting" || room.Phase == "countdown")
			{
				room.Fighters.Remove(f);
				PushAll(room, 5003, new GS2CPlayersMatchingQuit(new List<long> { f.Human.roleId }));
				RoomInfo(room);
			}
			else
				PushAll(room, 5012, new GS2CBattleInfoUpdate((short)room.AliveCount));
			if (!room.Fighters.Exists(x => x.Human != null && x.Alive))
				room.End();
		}

		/// <summary>A player whose battle link closes has left; its room ends when no connected player is left.</summary>
		[ConnClosed]
		static void Closed(Conn c)
		{
			if (!(c is BsConn b) || b.Player == null || c.Host.Battle.ConnOf(b.Player) != null)
				return;
			foreach (BattleRoom room in c.World.Rooms)
			{
				Fighter f = room.Over ? null : room.HumanOf(b.Player);
				if (f == null)
					continue;
				f.Entered = false;
				f.Udp = null;
				if (room.EnteredAt >= 0 && !room.Fighters.Exists(x => x.Human != null && x.Entered && x.Alive))
					room.End();
			}
		}

		static void Push(BattleRoom room, Fighter f, int id, IRemoteStruct st)
		{
			if (f.Human != null && f.Entered)
				room.Host.Battle.ConnOf(f.Human)?.Push(id, st);
		}

		static void PushAll(BattleRoom room, int id, IRemoteStruct st)
		{
			foreach (Fighter f in room.Fighters)
				if (f.Alive)
					Push(room, f, id, st);
		}

		static void Udp(BattleRoom room, Fighter f, int op, GBinaryWriter w)
		{
			if (f.Udp != null)
				room.Host.Udp.SendTo(f.Udp, op, w);
		}

		public static void Joined(BattleRoom room, Fighter bot)
		{
			PushAll(room, 5002, new GS2CNewPlayersJoinIn(new List<StFighterPlayer> { Player(bot) }));
			RoomInfo(room);
		}

		/// <summary>6004 on the game server: the fighters in the room and its state (0 waiting, 1 counting down, 3 started) with the seconds left.</summary>
		public static void RoomInfo(BattleRoom room)
		{
			int state = room.Phase == "waiting" ? 0 : room.Phase == "countdown" ? 1 : 3;
			int left = state == 1 ? (int)Math.Ceiling(room.Rules.Countdown - (room.T - room.CountdownAt)) : 0;
			foreach (Fighter f in room.Fighters)
				if (f.Human != null && f.Alive)
					room.Host.Game.Push(f.Human, 6004, new GS2CRoomCurrentInfoBack(room.Fighters.Count, left, state));
		}

		public static void TookOff(BattleRoom room)
		{
			PushAll(room, 5001, new GS2CBattleStartToJump(room.Fighters.Count, S(room.PlaneDx), S(room.PlaneDz)));
			RoomInfo(room);
			PushAll(room, 5012, new GS2CBattleInfoUpdate((short)room.AliveCount));
		}

		public static void SafeWarning(BattleRoom room, int type, float x, float z, float r, float wait)
		{
			PushAll(room, 5009, new GS2CSafeAreaWarning((short)type, S(x), S(z), S(r), (short)wait));
		}

		public static void AirdropChanged(BattleRoom room, bool isNew)
		{
			List<StAirDrop> list = new List<StAirDrop>();
			if (room.Airdrop != null)
				list.Add(new StAirDrop(S(room.Airdrop.X), S(room.Airdrop.Z), (short)(isNew ? 1 : 0)));
			PushAll(room, 5013, new GS2CAirDropUpdate((short)(isNew ? 1 : 0), list));
		}

		public static void Died(BattleRoom room, Fighter t, int rank)
		{
			PushAll(room, 5012, new GS2CBattleInfoUpdate((short)room.AliveCount));
			if (t.Human != null)
				Result(room, t, rank);
		}

		/// <summary>108: rank, kills and the reward, which the player's role keeps with the battle's record: more for kills and for a better rank.</summary>
		public static void Result(BattleRoom room, Fighter f, int rank)
		{
			int better = room.Rules.MaxNum - rank;
			int exp = 20 + 10 * f.Kills + 5 * better, coin = 10 + 20 * f.Kills + 10 * better + (rank == 1 ? 50 : 0);
			f.Human.exp += exp;
			f.Human.coin += coin;
			f.Human.battles.Add(new BattleRecord { time = World.Now, rank = rank, kills = f.Kills });
			View(room, f, false);
			Info(room, f);
			Push(room, f, 108, new GS2CPlayerDead(rank, f.Kills, exp, coin, rank == 1 ? 1 : 0));
		}

		/// <summary>
		/// The 5010 frame of what changed in the player's view: fighters come into it (or change
		/// state or weapon), leave it or die, and items come into reach of sight or go. Pushed when
		/// something changed, or always when asked.
		/// </summary>
		static void View(BattleRoom room, Fighter f, bool always)
		{
			List<StFighterInfo> inF = new List<StFighterInfo>();
			List<short> outF = new List<short>(), dieF = new List<short>(), outI = new List<short>();
			List<StRoomItem> inI = new List<StRoomItem>();
			foreach (Fighter o in room.Fighters)
			{
				bool want = o == f || (o.Alive && f.Dist(o.X, o.Z) <= room.Rules.ViewRange);
				bool seen = f.SeenFighters.TryGetValue(o.Id, out (int state, short weapon) last);
				if (!want && seen)
				{
					(o.Alive ? outF : dieF).Add(o.Id);
					f.SeenFighters.Remove(o.Id);
				}
				else if (want && (!seen || last.state != o.State || last.weapon != o.Weapon))
				{
					inF.Add(new StFighterInfo(o.Id, o.Weapon, (short)o.State, S(o.X), S(o.Z), S(o.Y)));
					f.SeenFighters[o.Id] = (o.State, o.Weapon);
				}
			}
			foreach (short id in new List<short>(f.SeenFighters.Keys))
				if (room.ById(id) == null)
				{
					outF.Add(id);
					f.SeenFighters.Remove(id);
				}
			HashSet<short> seenItems = new HashSet<short>();
			foreach (RoomItem it in room.Items)
				if (f.State == 2 && f.Dist(it.X, it.Z) <= room.Rules.ItemViewRange)
				{
					seenItems.Add(it.Id);
					if (!f.SeenItems.Contains(it.Id))
						inI.Add(new StRoomItem(it.Id, it.Type, it.BaseId, S(it.X), S(it.Z)));
				}
			foreach (short id in f.SeenItems)
				if (!seenItems.Contains(id))
					outI.Add(id);
			f.SeenItems = seenItems;
			if (always || inF.Count + outF.Count + dieF.Count + inI.Count + outI.Count > 0)
				Push(room, f, 5010, new GS2CFighterFrameUpdate(inF, outF, dieF, inI, outI));
		}

		/// <summary>5008 when the player's weapon, medkits, kills or equipment changed (once its screen has its fighter).</summary>
		static void Info(BattleRoom room, Fighter f)
		{
			if (!f.InfoDirty || !f.SeenFighters.ContainsKey(f.Id))
				return;
			f.InfoDirty = false;
			short cd = (short)Math.Max(0, Math.Ceiling(f.AidReady - room.T));
			Push(room, f, 5008, new GS2CMyFightInfoChange(f.Weapon, f.Aid, cd, f.Kills, new List<short>(f.Equips)));
		}

		/// <summary>What one tick tells each player in the room, then the tick's shots, hits and blinks are forgotten.</summary>
		public static void Send(BattleRoom room, float dt)
		{
			float flight = room.Phase == "plane" ? room.T - room.FlightAt : -1f;
			foreach (Fighter f in room.Fighters)
			{
				if (f.Human == null || !f.Entered || !f.Alive || f.Udp == null)
					continue;
				View(room, f, false);
				Info(room, f);
				GBinaryWriter w;
				if (f.HpDirty)
				{
					f.HpDirty = false;
					w = new GBinaryWriter();
					w.WriteShort(f.Hp);
					w.WriteShort(room.Rules.Hp);
					Udp(room, f, 10104, w);
				}
				if (f.AmmoDirty)
				{
					f.AmmoDirty = false;
					w = new GBinaryWriter();
					w.WriteByte((byte)f.Ammo);
					w.WriteShort(f.ReloadUntil > 0 ? 1 : 0);
					Udp(room, f, 10101, w);
				}
				if (flight >= 0 && flight <= room.Rules.FlightTime)
				{
					w = new GBinaryWriter();
					w.WriteByte((byte)room.Fighters.FindAll(o => o.Alive && o.State == 0).Count);
					w.WriteShort(S(room.PlaneX));
					w.WriteShort(S(room.PlaneZ));
					Udp(room, f, 10103, w);
				}
				if (flight >= 0)
				{
					w = new GBinaryWriter();
					w.WriteShort(S(room.CurX));
					w.WriteShort(S(room.CurZ));
					w.WriteShort(S(room.CurR));
					Udp(room, f, 10102, w);
				}
				int near = room.Fighters.FindAll(o => o != f && o.Alive && o.State == 2 && f.Dist(o.X, o.Z) <= 4f).Count;
				if (near != f.Near)
				{
					f.Near = near;
					Push(room, f, 5007, new GS2CSnakeWatherNum((short)near));
				}
				Udp(room, f, 10002, Moves(room, f));
			}
			foreach (Fighter o in room.Fighters)
			{
				o.Fired = o.Blinked = false;
				o.Act = 0;
				o.Hits.Clear();
			}
		}

		/// <summary>UDP 10002 to a player: the moves of the fighters it sees, with their shots, hits and blinks.</summary>
		public static GBinaryWriter Moves(BattleRoom room, Fighter f)
		{
			GBinaryWriter w = new GBinaryWriter();
			w.WriteInt32(++f.Seq);
			List<Fighter> seen = room.Fighters.FindAll(o => f.SeenFighters.ContainsKey(o.Id));
			w.WriteShort(seen.Count);
			foreach (Fighter o in seen)
			{
				w.WriteShort(o.Id);
				w.WriteShort(S(o.X));
				w.WriteShort(S(o.Z));
				w.WriteShort(S(o.Y));
				w.WriteByte((byte)(o.Fired ? 1 : 0));
				if (o.Fired)
				{
					w.WriteShort(S(o.FireX));
					w.WriteShort(S(o.FireZ));
					w.WriteShort(o.AimId);
					w.WriteByte((byte)o.Weapon);
				}
				w.WriteByte(o.Act);
				w.WriteByte((byte)o.Hits.Count);
				if (o.Hits.Count > 0)
				{
					foreach (short h in o.Hits)
						w.WriteShort(h);
					w.WriteByte((byte)(o.Hp * 100 / room.Rules.Hp));
				}
				w.WriteByte((byte)(o.Blinked ? 1 : 0));
			}
			return w;
		}
	}
}
