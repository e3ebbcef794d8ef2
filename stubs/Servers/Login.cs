// Stand-in servers: the login chain up to the lobby: HTTP account/loginByDevId, loginByProof,
// registerByDevId, getRandNickname, setCity; game server 200 C2GSLoginAsk and 202
// C2GSGetMyAllRoleInfoAsk (InfoModel). The phone logins are in Account.cs.
using System;
using System.Security.Cryptography;
using System.Text;
using LitJson;

namespace Servers
{
	static class Login
	{
		static readonly string[] nickFirst = { "Swift", "Quiet", "Lucky", "Brave", "Rusty", "Sunny", "Wild", "Misty" };
		static readonly string[] nickLast = { "Fox", "Hawk", "Pine", "River", "Stone", "Wolf", "Comet", "Reed" };

		/// <summary>Every login: a new session and proof (the old proof is kept as replaced); data = MM + loginProof + sid.</summary>
		internal static HttpReply LoggedIn(HttpRequestCtx c, Role r)
		{
			if (r.proof != "")
				c.World.OldProofs[r.proof] = r.mmId;
			r.sid = c.World.Token("s");
			r.proof = Proof(c, r);
			JsonData data = r.MM();
			data["loginProof"] = r.proof;
			data["sid"] = r.sid;
			return c.Ok(data);
		}

		/// <summary>120 when the device has no role yet (the client offers to register).</summary>
		[Http("account/loginByDevId")]
		static HttpReply LoginByDevId(HttpRequestCtx c)
		{
			Role r = c.World.ByDevId(c.Str("devId"));
			return r == null ? c.Err(120) : LoggedIn(c, r);
		}

		/// <summary>
		/// A proof that outlives a restart: "p" + mmId + "." + issue time (ticks, after the player's
		/// last proof) + "." + its signature with the settings' proofKey.
		/// </summary>
		static string Proof(HttpRequestCtx c, Role r)
		{
			string body = r.mmId + "." + Math.Max(DateTime.UtcNow.Ticks, Issued(c, r.proof, out _) + 1);
			return "p" + body + "." + Signature(c, body);
		}

		static string Signature(HttpRequestCtx c, string body)
		{
			byte[] mac = HMACSHA256.HashData(Encoding.UTF8.GetBytes(c.Host.Settings.proofKey), Encoding.UTF8.GetBytes(body));
			return Convert.ToHexString(mac, 0, 12).ToLowerInvariant();
		}

		/// <summary>The issue time of a proof this stand-in signed, and its player; 0 for any other text.</summary>
		static long Issued(HttpRequestCtx c, string proof, out long mmId)
		{
			mmId = 0;
			string[] parts = proof.Split('.');
			if (parts.Length != 3 || !parts[0].StartsWith("p") || !long.TryParse(parts[0].Substring(1), out mmId)
				|| !long.TryParse(parts[1], out long issued) || parts[2] != Signature(c, parts[0].Substring(1) + "." + parts[1]))
				return 0;
			return issued;
		}

		/// <summary>
		/// 122 when a later login (elsewhere) replaced the proof, 121 for an unknown one. A signed
		/// proof of an earlier run of the servers is taken unless this run saw a later login.
		/// </summary>
		[Http("account/loginByProof")]
		static HttpReply LoginByProof(HttpRequestCtx c)
		{
			string proof = c.Str("proof");
			Role r = c.World.ByProof(proof);
			if (r == null)
			{
				long issued = Issued(c, proof, out long mmId);
				r = issued == 0 ? null : c.World.ByMmId(mmId);
				if (r != null && Issued(c, r.proof, out _) >= issued)
					return c.Err(122);
			}
			if (r == null)
				return c.Err(c.World.OldProofs.ContainsKey(proof) ? 122 : 121);
			return LoggedIn(c, r);
		}

		/// <summary>139 when the device belongs to a phone account, 140 when it has a guest role, 116 when the nickname is taken.</summary>
		[Http("account/registerByDevId")]
		static HttpReply RegisterByDevId(HttpRequestCtx c)
		{
			string devId = c.Str("devId"), nick = c.Str("nickname").Trim();
			if (devId == "" || nick == "")
				return c.Err(2);
			Role had = c.World.ByDevId(devId);
			if (had != null)
				return c.Err(had.username != "" ? 139 : 140);
			if (c.World.ByNickname(nick) != null)
				return c.Err(116);
			Role r = c.World.NewRole(nick);
			r.devIds.Add(devId);
			return c.Ok(r.MM());
		}

		/// <summary>A nickname nobody has yet.</summary>
		[Http("account/getRandNickname")]
		static HttpReply GetRandNickname(HttpRequestCtx c)
		{
			string nick;
			do
				nick = nickFirst[c.World.Rand.Next(nickFirst.Length)] + nickLast[c.World.Rand.Next(nickLast.Length)] + c.World.Rand.Next(10, 100);
			while (c.World.ByNickname(nick) != null);
			JsonData data = new JsonData();
			data["nickname"] = nick;
			return c.Ok(data);
		}

		/// <summary>103 without a session.</summary>
		[Http("account/setCity")]
		static HttpReply SetCity(HttpRequestCtx c)
		{
			if (c.Player == null)
				return c.Err(103);
			c.Player.city = c.Str("city");
			return c.Ok();
		}

		/// <summary>
		/// The mmId and sid of the last HTTP login; 101 for an unknown player, 2 for a stale session.
		/// A player logged in on another link is moved to this one.
		/// </summary>
		[Gs(200)]
		static void LoginGs(GsConn c, C2GSLoginAsk ask)
		{
			Role r = c.World.ByMmId(ask.mmId);
			if (r == null)
			{
				c.Error(101);
				return;
			}
			if (r.sid == "" || r.sid != ask.sId)
			{
				c.Error(2);
				return;
			}
			foreach (GsConn other in c.Host.Game.Conns)
				if (other != c && other.Player == r)
					other.Player = null;
			c.Player = r;
			c.Reply(new GS2CLoginBack(r.mmId, c.Remote.Address.ToString()));
			Handlers.CallAll<GsLoggedInAttribute>(c);
		}

		[Gs(202)]
		static void GetMyAllRoleInfo(GsConn c, C2GSGetMyAllRoleInfoAsk ask)
		{
			if (c.Player == null)
			{
				c.Error(2);
				return;
			}
			c.Reply(new GS2CGetMyAllRoleInfoBack(c.Player.Whole()));
		}
	}
}
