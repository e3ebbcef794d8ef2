// Stand-in servers: the battle rooms. A room holds the players who applied and a few
// computer-moved fighters and runs in ticks: the wait for fighters and the countdown, the plane,
// the jump, the ground (moves, shots and hits, pick-ups, chests, medkits, blinks), the safe area,
// the airdrop, deaths and the result. BattleLink sends what a tick changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Servers
{
	/// <summary>The battle's numbers (seconds and map units); tests may change them.</summary>
	public class BattleRules
	{
		public int MaxNum = 5, RoomWidth = 100, PlaneHeight = 60, Hp = 100, AidHeal = 30;
		public float JoinEvery = 1f, Countdown = 3f, FlightTime = 10f, FallTime = 3f, EnterTimeout = 10f;
		/// <summary>From the end of the flight: the first safe-area warning and the airdrop.</summary>
		public float SafeFirst = 5f, AirdropAt = 20f;
		public float SafeWait = 30f, ShrinkTime = 20f, SafeMin = 5f, GasDamage = 2f;
		public float AidCd = 6f, BlinkCd = 8f, BlinkRange = 4.5f, PickRange = 2.5f, ViewRange = 30f, ItemViewRange = 15f;
		public float BotShotEvery = 2f, BotSpeed = 3f, BotAggro = 12f;
		public double BotHit = 0.3;
	}

	/// <summary>A row of the client's weapons or equip table (CSV/weapons.csv, CSV/equip.csv).</summary>
	public class BattleRow
	{
		/// <summary>As in the tables: rateTime and reloadTime in milliseconds, eValue in percent.</summary>
		public int id, type, lv, effType, eValue, subBullet, range, angle, clipCapacity, damage, critical, rateTime, reloadTime;

		static Dictionary<int, BattleRow> weapons, equips;
		public static BattleRow Weapon(int id) { return Table("weapons", ref weapons).TryGetValue(id, out BattleRow r) ? r : null; }
		public static BattleRow Equip(int id) { return Table("equip", ref equips).TryGetValue(id, out BattleRow r) ? r : null; }

		static Dictionary<int, BattleRow> Table(string name, ref Dictionary<int, BattleRow> table)
		{
			if (table == null)
			{
				string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "CSV", name + ".csv"));
				string[] head = lines[0].Split(',');
				Dictionary<int, BattleRow> t = new Dictionary<int, BattleRow>();
				for (int i = 1; i < lines.Length; i++)
				{
					string[] v = lines[i].Split(',');
					BattleRow r = new BattleRow();
					for (int k = 0; k < head.Length && k < v.Length; k++)
					{
						System.Reflection.FieldInfo f = typeof(BattleRow).GetField(head[k]);
						if (f != null)
							f.SetValue(r, int.Parse(v[k]));
					}
					t[r.id] = r;
				}
				table = t;
			}
			return table;
		}

		/// <summary>Percent bonus of an effect (effType) from the equipment worn.</summary>
		public static float Effect(short[] equips, int effType)
		{
			float sum = 0f;
			foreach (short e in equips)
			{
				BattleRow r = e < 0 ? null : Equip(e);
				if (r != null && r.effType == effType)
					sum += r.eValue;
			}
			return sum;
		}
	}

	public class Fighter
	{
		public short Id;
		/// <summary>The player, or null for a computer-moved fighter.</summary>
		public Role Human;
		public string Nick;
		public int Skin = -1;
		/// <summary>As the client's FighterVO: -1 waiting, 0 on the plane, 1 jumping, 2 on the ground.</summary>
		public int State = -1;
		public float X, Z, Y, FallStart, JumpAt, LastMove, ToX, ToZ, Gas;
		public int Hp;
		public bool Alive = true;
		public short Weapon = 1, Aid, Kills;
		public int Ammo;
		public float LastShot = -99f, ReloadUntil, AidReady, BlinkReady;
		public short[] Equips = { -1, -1, -1, -1, -1, -1, -1 };
		/// <summary>What this tick's frame tells about the fighter: a shot, the reload, hits and heals, a blink.</summary>
		public bool Fired, Blinked;
		public float FireX, FireZ;
		public short AimId = -1;
		public byte Act;
		public List<short> Hits = new List<short>();
		/// <summary>A player's link: its UDP sender, and what its screen was last told.</summary>
		public IPEndPoint Udp;
		public bool Entered, InfoDirty, HpDirty, AmmoDirty;
		public Dictionary<short, (int state, short weapon)> SeenFighters = new Dictionary<short, (int, short)>();
		public HashSet<short> SeenItems = new HashSet<short>();
		public int Seq, Near = -1;

		public float Dist(float x, float z) { return (float)Math.Sqrt((X - x) * (X - x) + (Z - z) * (Z - z)); }

		public int Clip
		{
			get
			{
				BattleRow w = BattleRow.Weapon(Weapon);
				return w == null ? 0 : (int)Math.Ceiling(w.clipCapacity * (1f + BattleRow.Effect(Equips, 2) / 100f));
			}
		}
	}

	public class RoomItem
	{
		public short Id, Type, BaseId;
		public float X, Z;
	}

	public class BattleRoom
	{
		public int Id;
		public ServerHost Host;
		public BattleRules Rules;
		/// <summary>waiting, countdown, plane (the flight and the ground after it), over.</summary>
		public string Phase = "waiting";
		/// <summary>Seconds since the room was made, and the times its phases started.</summary>
		public float T, EnteredAt = -1f, CountdownAt, FlightAt;
		public List<Fighter> Fighters = new List<Fighter>();
		public List<RoomItem> Items = new List<RoomItem>();
		public float PlaneX, PlaneZ, PlaneDx, PlaneDz;
		/// <summary>The safe area: the current circle, the next one, and when the wait and the shrink end.</summary>
		public float CurX, CurZ, CurR, NextX, NextZ, NextR, OldX, OldZ, OldR, ShrinkAt = -1f, ShrinkEnd = -1f;
		public RoomItem Airdrop;
		public bool AirdropDone;
		short nextItem = 1;
		Random rand;
		Timer timer;
		float lastJoin;
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		static readonly string[] botNames = { "Rusty Bot", "Quiet Bot", "Lucky Bot", "Brave Bot", "Misty Bot", "Sunny Bot" };

		public float Half { get { return Rules.RoomWidth * 0.5f; } }

		/// <summary>A room its players did not enter within EnterTimeout of its making closes (ends).</summary>
		public bool Closed
		{
			get
			{
				if (!Over && EnteredAt < 0 && clock.Elapsed.TotalSeconds > Rules.EnterTimeout)
					End();
				return Over;
			}
		}

		public bool Over { get { return Phase == "over"; } }
		public int AliveCount { get { return Fighters.FindAll(f => f.Alive).Count; } }
		public Fighter HumanOf(Role r) { return Fighters.Find(f => f.Human == r); }
		public Fighter ById(short id) { return Fighters.Find(f => f.Id == id); }

		public BattleRoom(ServerHost host, int id, BattleRules rules, int seed)
		{
			Host = host;
			Id = id;
			Rules = rules;
			rand = new Random(seed);
			CurR = Rules.RoomWidth * 0.71f;
			// Loot on a grid over the map: weapons, medkits, equipment and chests.
			for (float x = -Half + 5; x < Half; x += 10)
				for (float z = -Half + 5; z < Half; z += 10)
				{
					int k = rand.Next(20);
					if (k < 5)
						AddItem(0, (short)new[] { 2, 3, 5, 6 }[rand.Next(4)], x, z);
					else if (k < 9)
						AddItem(1, 0, x, z);
					else if (k < 16)
						AddItem(2, (short)(1 + rand.Next(9)), x, z);
					else if (k < 19)
						AddItem(3, 0, x, z);
				}
			timer = new Timer(_ => Tick(), null, 100, 100);
		}

		public RoomItem AddItem(short type, short baseId, float x, float z)
		{
			RoomItem it = new RoomItem { Id = nextItem++, Type = type, BaseId = baseId, X = Clamp(x), Z = Clamp(z) };
			Items.Add(it);
			return it;
		}

		public float Clamp(float v) { return Math.Max(-Half + 1, Math.Min(Half - 1, v)); }

		public Fighter Join(Role human, string nick, int skin)
		{
			short id = 1;
			while (ById(id) != null)
				id++;
			Fighter f = new Fighter { Id = id, Human = human, Nick = nick, Skin = skin, Hp = Rules.Hp, X = (id - 3) * 2f, Z = -2f, LastMove = T };
			Fighters.Add(f);
			return f;
		}

		void Tick()
		{
			lock (Host.World)
			{
				if (!Host.World.Rooms.Contains(this) || Over)
				{
					timer.Dispose();
					return;
				}
				float now = (float)clock.Elapsed.TotalSeconds;
				float dt = now - T;
				T = now;
				Step(dt);
				if (!Over)
					BattleLink.Send(this, dt);
			}
		}

		/// <summary>One tick of the room's life.</summary>
		public void Step(float dt)
		{
			if (Phase == "waiting" || Phase == "countdown")
			{
				if (Closed)
					return;
				if (Phase == "waiting" && EnteredAt >= 0 && Fighters.Count < Rules.MaxNum && T - lastJoin >= Rules.JoinEvery)
				{
					lastJoin = T;
					Fighter bot = Join(null, botNames[Fighters.Count % botNames.Length], 10001 + rand.Next(5));
					BattleLink.Joined(this, bot);
				}
				if (Phase == "waiting" && Fighters.Count >= Rules.MaxNum)
				{
					Phase = "countdown";
					CountdownAt = T;
					BattleLink.RoomInfo(this);
				}
				if (Phase == "countdown" && T - CountdownAt >= Rules.Countdown)
					TakeOff();
				return;
			}
			float flight = T - FlightAt;
			if (flight <= Rules.FlightTime)
			{
				PlaneX = -PlaneDx * Half * 0.8f + PlaneDx * Half * 1.6f * flight / Rules.FlightTime;
				PlaneZ = -PlaneDz * Half * 0.8f + PlaneDz * Half * 1.6f * flight / Rules.FlightTime;
			}
			foreach (Fighter f in Fighters.ToArray())
			{
				if (!f.Alive)
					continue;
				if (f.State == 0)
				{
					f.X = PlaneX;
					f.Z = PlaneZ;
					f.Y = Rules.PlaneHeight;
					if (flight >= Rules.FlightTime || (f.Human == null && flight >= f.JumpAt))
						Jump(f);
				}
				else if (f.State == 1)
				{
					f.Y = Rules.PlaneHeight * Math.Max(0f, 1f - (T - f.FallStart) / Rules.FallTime);
					if (f.Y <= 0f)
						Land(f);
				}
				else if (f.State == 2)
				{
					Ground(f, dt);
				}
			}
			SafeArea(flight, dt);
			if (!AirdropDone && flight >= Rules.FlightTime + Rules.AirdropAt)
			{
				AirdropDone = true;
				double a = rand.NextDouble() * Math.PI * 2;
				float d = (float)rand.NextDouble() * CurR * 0.5f;
				Airdrop = AddItem(4, 0, CurX + d * (float)Math.Cos(a), CurZ + d * (float)Math.Sin(a));
				BattleLink.AirdropChanged(this, true);
			}
		}

		void TakeOff()
		{
			Phase = "plane";
			FlightAt = T;
			double a = rand.NextDouble() * Math.PI * 2;
			PlaneDx = (float)Math.Cos(a);
			PlaneDz = (float)Math.Sin(a);
			foreach (Fighter f in Fighters)
			{
				f.State = 0;
				f.JumpAt = 2f + (float)rand.NextDouble() * Math.Max(0f, Rules.FlightTime - 3f);
			}
			BattleLink.TookOff(this);
		}

		/// <summary>Leaves the plane (5004, or at the end of the flight); false when not on it.</summary>
		public bool Jump(Fighter f)
		{
			if (!f.Alive || f.State != 0)
				return false;
			f.State = 1;
			f.FallStart = T;
			f.LastMove = T;
			return true;
		}

		void Land(Fighter f)
		{
			f.State = 2;
			f.Y = 0f;
			f.LastMove = T;
			if (f.Human == null)
			{
				f.Weapon = 6;
				f.Ammo = f.Clip;
				f.ToX = f.X;
				f.ToZ = f.Z;
			}
		}

		/// <summary>A computer-moved fighter: shoots the nearest fighter in reach, walks toward it, or wanders in the safe area.</summary>
		void Ground(Fighter f, float dt)
		{
			if (f.ReloadUntil > 0 && T >= f.ReloadUntil)
			{
				f.ReloadUntil = 0;
				f.Ammo = f.Clip;
				f.AmmoDirty = true;
			}
			if (f.Human != null)
				return;
			Fighter target = null;
			foreach (Fighter o in Fighters)
				if (o != f && o.Alive && o.State == 2 && f.Dist(o.X, o.Z) <= Rules.BotAggro && (target == null || f.Dist(o.X, o.Z) < f.Dist(target.X, target.Z)))
					target = o;
			BattleRow w = BattleRow.Weapon(f.Weapon);
			if (target != null && f.Dist(target.X, target.Z) <= w.range)
			{
				if (T - f.LastShot >= Rules.BotShotEvery)
				{
					List<short> pellets = new List<short>();
					if (rand.NextDouble() < Rules.BotHit)
						pellets.Add(target.Id);
					Fire(f, (short)f.Weapon, target.X - f.X, target.Z - f.Z, pellets, target.Id);
				}
				return;
			}
			if (target != null)
			{
				f.ToX = target.X;
				f.ToZ = target.Z;
			}
			else if (f.Dist(f.ToX, f.ToZ) < 0.5f || Math.Sqrt((f.ToX - CurX) * (f.ToX - CurX) + (f.ToZ - CurZ) * (f.ToZ - CurZ)) > CurR)
			{
				double a = rand.NextDouble() * Math.PI * 2;
				float d = (float)rand.NextDouble() * CurR * 0.6f;
				f.ToX = Clamp(CurX + d * (float)Math.Cos(a));
				f.ToZ = Clamp(CurZ + d * (float)Math.Sin(a));
			}
			float dist = f.Dist(f.ToX, f.ToZ), step = Math.Min(dist, Rules.BotSpeed * dt);
			if (dist > 0.01f)
			{
				f.X += (f.ToX - f.X) / dist * step;
				f.Z += (f.ToZ - f.Z) / dist * step;
			}
		}

		/// <summary>
		/// The safe area, timed from the flight: a warning names the next circle (type 0, with the
		/// wait), the shrink starts (type 1, from the current circle, with its length), the current
		/// circle closes on the next, and the next warning follows until the circle is at its smallest
		/// (type 2). Fighters on the ground outside the current circle lose GasDamage a second.
		/// </summary>
		public void SafeArea(float flight, float dt)
		{
			if (ShrinkAt < 0 && flight >= Rules.FlightTime + Rules.SafeFirst)
				Warn();
			if (ShrinkAt >= 0 && T >= ShrinkAt && ShrinkEnd < 0)
			{
				OldX = CurX;
				OldZ = CurZ;
				OldR = CurR;
				ShrinkEnd = T + Rules.ShrinkTime;
				BattleLink.SafeWarning(this, 1, CurX, CurZ, CurR, Rules.ShrinkTime);
			}
			if (ShrinkEnd >= 0)
			{
				float k = Math.Min(1f, 1f - (ShrinkEnd - T) / Rules.ShrinkTime);
				CurX = OldX + (NextX - OldX) * k;
				CurZ = OldZ + (NextZ - OldZ) * k;
				CurR = OldR + (NextR - OldR) * k;
				if (k >= 1f)
				{
					if (CurR > Rules.SafeMin + 0.01f)
						Warn();
					else
					{
						ShrinkAt = float.MaxValue;
						ShrinkEnd = -1f;
						BattleLink.SafeWarning(this, 2, CurX, CurZ, CurR, 0);
					}
				}
			}
			foreach (Fighter f in Fighters.ToArray())
			{
				if (!f.Alive || f.State != 2 || f.Dist(CurX, CurZ) < CurR)
					continue;
				f.Gas += Rules.GasDamage * dt;
				if (f.Gas >= 1f)
				{
					Damage(null, f, (int)f.Gas);
					f.Gas -= (int)f.Gas;
				}
			}
		}

		void Warn()
		{
			NextR = Math.Max(Rules.SafeMin, Math.Min(CurR, Half) * 0.5f);
			double a = rand.NextDouble() * Math.PI * 2;
			float d = (float)rand.NextDouble() * Math.Max(0f, Math.Min(CurR, Half) - NextR) * 0.8f;
			NextX = CurX + d * (float)Math.Cos(a);
			NextZ = CurZ + d * (float)Math.Sin(a);
			ShrinkAt = T + Rules.SafeWait;
			ShrinkEnd = -1f;
			BattleLink.SafeWarning(this, 0, NextX, NextZ, NextR, Rules.SafeWait);
		}

		/// <summary>
		/// A shot (UDP 10003 or a computer-moved fighter's): refused when the fighter cannot shoot
		/// (not on the ground, not its weapon, too soon after the last shot, reloading or out of
		/// ammo); otherwise it is shown to the others and hits as ShotHits says.
		/// </summary>
		public bool Fire(Fighter f, short weapon, float dx, float dz, List<short> pellets, short aimId)
		{
			BattleRow w = BattleRow.Weapon(f.Weapon);
			if (!f.Alive || f.State != 2 || weapon != f.Weapon || w == null || T - f.LastShot < w.rateTime * 0.0008f || f.ReloadUntil > 0 || (f.Weapon != 1 && f.Ammo <= 0))
				return false;
			f.LastShot = T;
			if (f.Weapon != 1)
			{
				f.Ammo--;
				f.AmmoDirty = true;
			}
			float len = (float)Math.Sqrt(dx * dx + dz * dz);
			f.Fired = true;
			f.FireX = len > 0 ? dx / len : 0f;
			f.FireZ = len > 0 ? dz / len : 1f;
			f.AimId = aimId;
			foreach (KeyValuePair<Fighter, int> hit in ShotHits(f, w, dx, dz, pellets, aimId))
				for (int i = 0; i < hit.Value && hit.Key.Alive; i++)
				{
					float dmg = w.damage * (rand.Next(100) < w.critical + BattleRow.Effect(f.Equips, 3) ? 2f : 1f);
					Damage(f, hit.Key, dmg * (1f - Math.Min(80f, BattleRow.Effect(hit.Key.Equips, 5)) / 100f));
				}
			return true;
		}

		/// <summary>
		/// Whom a shot hits and how often: each pellet naming a fighter counts once, and the aimed
		/// fighter once when no pellet names it (headless, the client's rays hit nothing). A fighter
		/// counts only when alive, on the ground, not the shooter, within the weapon's range (+1) and
		/// within its spread (+15°) of the shot's direction.
		/// </summary>
		public Dictionary<Fighter, int> ShotHits(Fighter f, BattleRow w, float dx, float dz, List<short> pellets, short aimId)
		{
			Dictionary<Fighter, int> hits = new Dictionary<Fighter, int>();
			List<short> ids = new List<short>(pellets);
			if (aimId >= 0 && !ids.Contains(aimId))
				ids.Add(aimId);
			double dir = Math.Atan2(dz, dx);
			foreach (short id in ids)
			{
				Fighter t = ById(id);
				if (t == null || t == f || !t.Alive || t.State != 2 || f.Dist(t.X, t.Z) > w.range + 1f)
					continue;
				double off = Math.Abs(Math.Atan2(t.Z - f.Z, t.X - f.X) - dir) * 180 / Math.PI;
				if (Math.Min(off, 360 - off) > w.angle + 15 && f.Dist(t.X, t.Z) > 0.5f)
					continue;
				hits[t] = hits.TryGetValue(t, out int n) ? n + 1 : 1;
			}
			return hits;
		}

		/// <summary>Takes hit points (at least 1); at none left the fighter dies.</summary>
		public void Damage(Fighter by, Fighter t, float amount)
		{
			int d = Math.Max(1, (int)Math.Round(amount));
			t.Hp = Math.Max(0, t.Hp - d);
			t.Hits.Add((short)-d);
			t.HpDirty = true;
			if (t.Hp == 0)
				Die(t, by);
		}

		/// <summary>A death: the killer's count, the dead player's result, and the end when one fighter is left.</summary>
		public void Die(Fighter t, Fighter by)
		{
			int rank = AliveCount;
			t.Alive = false;
			if (by != null && by != t)
			{
				by.Kills++;
				by.InfoDirty = true;
			}
			BattleLink.Died(this, t, rank);
			List<Fighter> alive = Fighters.FindAll(f => f.Alive);
			if (alive.Count == 1 && alive[0].Human != null)
				BattleLink.Result(this, alive[0], 1);
			if (alive.Count <= 1 || !alive.Exists(f => f.Human != null))
				End();
		}

		public void End()
		{
			Phase = "over";
			timer.Dispose();
		}

		/// <summary>UDP 10005: the listed items in reach; a worse piece of equipment than the one worn stays.</summary>
		public bool Pick(Fighter f, List<short> ids)
		{
			bool any = false;
			foreach (short id in ids)
			{
				RoomItem it = Items.Find(i => i.Id == id);
				if (!f.Alive || f.State != 2 || it == null || it.Type > 2 || f.Dist(it.X, it.Z) > Rules.PickRange)
					continue;
				if (it.Type == 0)
				{
					if (f.Weapon != 1)
						AddItem(0, f.Weapon, f.X, f.Z);
					f.Weapon = it.BaseId;
					f.ReloadUntil = 0;
					f.Ammo = f.Clip;
					f.AmmoDirty = true;
				}
				else if (it.Type == 1)
				{
					f.Aid++;
				}
				else
				{
					BattleRow e = BattleRow.Equip(it.BaseId), worn = f.Equips[e.type - 1] < 0 ? null : BattleRow.Equip(f.Equips[e.type - 1]);
					if (worn != null && worn.lv >= e.lv)
						continue;
					if (worn != null)
						AddItem(2, (short)worn.id, f.X, f.Z);
					f.Equips[e.type - 1] = it.BaseId;
				}
				Items.Remove(it);
				any = true;
			}
			f.InfoDirty |= any;
			return any;
		}

		/// <summary>UDP 10006: a chest or the airdrop in reach opens into loot around it.</summary>
		public bool Open(Fighter f, short id)
		{
			RoomItem it = Items.Find(i => i.Id == id);
			if (!f.Alive || f.State != 2 || it == null || it.Type < 3 || f.Dist(it.X, it.Z) > Rules.PickRange)
				return false;
			Items.Remove(it);
			if (it.Type == 4)
			{
				AddItem(0, 5, it.X + 1f, it.Z);
				AddItem(2, 9, it.X - 1f, it.Z);
				AddItem(1, 0, it.X, it.Z + 1f);
				Airdrop = null;
				BattleLink.AirdropChanged(this, false);
			}
			else
			{
				AddItem(0, (short)new[] { 2, 3, 5, 6 }[rand.Next(4)], it.X + 1f, it.Z);
				AddItem(rand.Next(2) == 0 ? (short)1 : (short)2, (short)(1 + rand.Next(9)), it.X - 1f, it.Z);
			}
			return true;
		}

		/// <summary>UDP 10007: a medkit, when there is one, its cooldown is over and health is missing.</summary>
		public bool Heal(Fighter f)
		{
			if (!f.Alive || f.Aid <= 0 || T < f.AidReady || f.Hp >= Rules.Hp)
				return false;
			int heal = Math.Min(Rules.AidHeal, Rules.Hp - f.Hp);
			f.Hp += heal;
			f.Aid--;
			f.AidReady = T + Rules.AidCd;
			f.Hits.Add((short)heal);
			f.HpDirty = f.InfoDirty = true;
			return true;
		}

		/// <summary>UDP 10008 act 1: a gun's reload, unless full or already reloading.</summary>
		public bool Reload(Fighter f)
		{
			BattleRow w = BattleRow.Weapon(f.Weapon);
			if (!f.Alive || f.Weapon == 1 || f.ReloadUntil > 0 || f.Ammo >= f.Clip)
				return false;
			f.ReloadUntil = T + w.reloadTime / 1000f;
			f.Act = 1;
			return true;
		}

		/// <summary>UDP 10009: the blink, when its cooldown is over.</summary>
		public bool Blink(Fighter f)
		{
			if (!f.Alive || f.State != 2 || T < f.BlinkReady)
				return false;
			f.BlinkReady = T + Rules.BlinkCd;
			return true;
		}

		/// <summary>UDP 10002: where the player says it is, when it could have got there (running, or a blink's reach).</summary>
		public bool Move(Fighter f, float x, float z, bool blink)
		{
			if (!f.Alive || f.State == 0)
				return false;
			float reach = (blink ? Rules.BlinkRange : 0f) + 9f * (T - f.LastMove) + 1.5f;
			if (f.Dist(x, z) > reach)
				return false;
			f.X = Clamp(x);
			f.Z = Clamp(z);
			f.LastMove = T;
			f.Blinked |= blink;
			return true;
		}
	}

	public partial class World
	{
		public List<BattleRoom> Rooms;
		public BattleRules BattleRules;
		int nextRoom;

		[Seed]
		static void SeedBattle(World w)
		{
			w.Rooms = new List<BattleRoom>();
			w.BattleRules = new BattleRules();
		}

		/// <summary>The live room the player is alive in, or null.</summary>
		public BattleRoom RoomOf(Role r)
		{
			return Rooms.Find(room => !room.Closed && room.HumanOf(r) != null && room.HumanOf(r).Alive);
		}

		/// <summary>6001: the player's live room, or a waiting room with a free place, or a new one.</summary>
		public BattleRoom Apply(ServerHost host, Role r)
		{
			BattleRoom room = RoomOf(r);
			if (room != null)
				return room;
			Rooms.RemoveAll(x => x.Over);
			room = Rooms.Find(x => x.Phase == "waiting" && x.Fighters.Count < x.Rules.MaxNum);
			if (room == null)
			{
				room = new BattleRoom(host, ++nextRoom, BattleRules, Rand.Next());
				Rooms.Add(room);
			}
			room.Join(r, r.nickname, r.equipSkin);
			return room;
		}
	}
}
