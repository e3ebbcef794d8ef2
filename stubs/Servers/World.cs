// Stand-in servers: the in-memory state behind every reply. Partial: later tasks add their state in
// their own files and set it up in a [Seed] method, which Reset runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Servers
{
	/// <summary>
	/// The services take lock(World) around every handler, so handlers read and write it freely;
	/// anything else (tests) locks it too.
	/// </summary>
	public partial class World
	{
		public List<Role> Roles = new List<Role>();
		public Random Rand;

		public World()
		{
			Reset();
		}

		/// <summary>Empties the state and seeds it again (every [Seed] method, by Order).</summary>
		public void Reset()
		{
			lock (this)
			{
				Roles = new List<Role>();
				Rand = new Random(1);
				List<(SeedAttribute attr, MethodInfo method)> seeds = Handlers.Find<SeedAttribute>();
				seeds.Sort((a, b) => a.attr.Order.CompareTo(b.attr.Order));
				foreach ((SeedAttribute a, MethodInfo m) in seeds)
					Handlers.Call(m, this);
			}
		}

		public Role ByMmId(long mmId) { return Roles.Find(r => r.mmId == mmId); }
		public Role ByRoleId(long roleId) { return Roles.Find(r => r.roleId == roleId); }
		public Role BySid(string sid) { return string.IsNullOrEmpty(sid) ? null : Roles.Find(r => r.sid == sid); }
		public Role ByProof(string proof) { return string.IsNullOrEmpty(proof) ? null : Roles.Find(r => r.proof == proof); }
		public Role ByDevId(string devId) { return string.IsNullOrEmpty(devId) ? null : Roles.Find(r => r.devIds.Contains(devId)); }
		public Role ByUsername(string username) { return string.IsNullOrEmpty(username) ? null : Roles.Find(r => r.username == username); }
		public Role ByNickname(string nickname) { return Roles.Find(r => r.nickname == nickname); }

		/// <summary>A new player with the next ids and a new player's starting values.</summary>
		public Role NewRole(string nickname)
		{
			long mmId = 100001, roleId = 200001;
			foreach (Role r in Roles)
			{
				mmId = Math.Max(mmId, r.mmId + 1);
				roleId = Math.Max(roleId, r.roleId + 1);
			}
			Role role = new Role { mmId = mmId, roleId = roleId, nickname = nickname };
			Roles.Add(role);
			return role;
		}

		/// <summary>A fresh random token such as a sid (never repeated after a restart).</summary>
		public string Token(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 16);
		}
	}
}
