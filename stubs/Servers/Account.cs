// Stand-in servers: the phone accounts of the HTTP service: phoneVerifyCode/sendVerifyCode (the code
// is written to the log, so a person can type it), account/checkTelephoneOk, loginByVerifyCode,
// loginByPhone, registerByPhone, setPassword, bindTelephone and updateShowSex.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;

namespace Servers
{
	public partial class World
	{
		/// <summary>The last code sent to each phone and when; a code is used up by the request it served.</summary>
		public Dictionary<string, (string code, DateTime sent)> VerifyCodes;
		/// <summary>Proofs replaced by a later login, and whose they were (122 "logged in elsewhere").</summary>
		public Dictionary<string, long> OldProofs;
	}

	static class Account
	{
		public static readonly TimeSpan CodeCooldown = TimeSpan.FromSeconds(60), CodeLife = TimeSpan.FromMinutes(5);
		static readonly Regex phoneRx = new Regex(@"^1\d{10}$");

		[Seed]
		static void SeedAccounts(World w)
		{
			w.VerifyCodes = new Dictionary<string, (string, DateTime)>();
			w.OldProofs = new Dictionary<string, long>();
		}

		/// <summary>0 when the phone's last code is this one and still fresh, else 111 (wrong) or 112 (expired).</summary>
		static int CheckCode(HttpRequestCtx c, string phone)
		{
			if (!c.World.VerifyCodes.TryGetValue(phone, out var sent) || sent.code != c.Str("verifyCode"))
				return 111;
			return DateTime.UtcNow - sent.sent > CodeLife ? 112 : 0;
		}

		/// <summary>A phone number and a password of 6 or more characters, as the client checks them.</summary>
		static bool PhoneAndPassword(HttpRequestCtx c)
		{
			return phoneRx.IsMatch(c.Str("username")) && c.Str("password").Length >= 6;
		}

		/// <summary>2 for a malformed phone, 113 within a minute of the last code.</summary>
		[Http("phoneVerifyCode/sendVerifyCode")]
		static HttpReply SendVerifyCode(HttpRequestCtx c)
		{
			string phone = c.Str("username");
			if (!phoneRx.IsMatch(phone))
				return c.Err(2);
			if (c.World.VerifyCodes.TryGetValue(phone, out var last) && DateTime.UtcNow - last.sent < CodeCooldown)
				return c.Err(113);
			string code = c.World.Rand.Next(100000, 1000000).ToString();
			c.World.VerifyCodes[phone] = (code, DateTime.UtcNow);
			c.Host.Write("[http] SMS to " + phone + ": verification code " + code);
			return c.Ok();
		}

		/// <summary>Whether the phone can take a new account: 114 when it has one.</summary>
		[Http("account/checkTelephoneOk")]
		static HttpReply CheckTelephoneOk(HttpRequestCtx c)
		{
			string phone = c.Str("username");
			if (!phoneRx.IsMatch(phone))
				return c.Err(2);
			return c.World.ByUsername(phone) != null ? c.Err(114) : c.Ok();
		}

		/// <summary>111/112 for the code, then 120 when no account has this phone (the client offers to register).</summary>
		[Http("account/loginByVerifyCode")]
		static HttpReply LoginByVerifyCode(HttpRequestCtx c)
		{
			string phone = c.Str("username");
			int err = CheckCode(c, phone);
			if (err != 0)
				return c.Err(err);
			Role r = c.World.ByUsername(phone);
			if (r == null)
				return c.Err(120);
			c.World.VerifyCodes.Remove(phone);
			return Login.LoggedIn(c, r);
		}

		/// <summary>120 when no account has this phone, 110 for a wrong password.</summary>
		[Http("account/loginByPhone")]
		static HttpReply LoginByPhone(HttpRequestCtx c)
		{
			Role r = c.World.ByUsername(c.Str("username"));
			if (r == null)
				return c.Err(120);
			return r.password != c.Str("password") ? c.Err(110) : Login.LoggedIn(c, r);
		}

		/// <summary>A new phone account; the device joins it unless it already has a role.</summary>
		[Http("account/registerByPhone")]
		static HttpReply RegisterByPhone(HttpRequestCtx c)
		{
			string phone = c.Str("username"), nick = c.Str("nickname").Trim(), devId = c.Str("devId");
			if (!PhoneAndPassword(c) || nick == "")
				return c.Err(2);
			int err = CheckCode(c, phone);
			if (err != 0)
				return c.Err(err);
			if (c.World.ByUsername(phone) != null)
				return c.Err(114);
			if (c.World.ByNickname(nick) != null)
				return c.Err(116);
			c.World.VerifyCodes.Remove(phone);
			Role r = c.World.NewRole(nick);
			r.username = phone;
			r.password = c.Str("password");
			if (devId != "" && c.World.ByDevId(devId) == null)
				r.devIds.Add(devId);
			return c.Ok(r.MM());
		}

		/// <summary>115 for a phone without an account; data {userId} (the client logs in again if it is its own).</summary>
		[Http("account/setPassword")]
		static HttpReply SetPassword(HttpRequestCtx c)
		{
			string phone = c.Str("username");
			if (!PhoneAndPassword(c))
				return c.Err(2);
			Role r = c.World.ByUsername(phone);
			if (r == null)
				return c.Err(115);
			int err = CheckCode(c, phone);
			if (err != 0)
				return c.Err(err);
			c.World.VerifyCodes.Remove(phone);
			r.password = c.Str("password");
			JsonData data = new JsonData();
			data["userId"] = r.mmId;
			return c.Ok(data);
		}

		/// <summary>Gives the session's guest account a phone and password: 103 without a session,
		/// 2 when it already has a phone, 114 when the phone has an account.</summary>
		[Http("account/bindTelephone")]
		static HttpReply BindTelephone(HttpRequestCtx c)
		{
			string phone = c.Str("username");
			if (c.Player == null)
				return c.Err(103);
			if (!PhoneAndPassword(c) || c.Player.username != "")
				return c.Err(2);
			int err = CheckCode(c, phone);
			if (err != 0)
				return c.Err(err);
			if (c.World.ByUsername(phone) != null)
				return c.Err(114);
			c.World.VerifyCodes.Remove(phone);
			c.Player.username = phone;
			c.Player.password = c.Str("password");
			return c.Ok();
		}

		/// <summary>0 (man) or 1 (woman), the two values the client toggles between.</summary>
		[Http("account/updateShowSex")]
		static HttpReply UpdateShowSex(HttpRequestCtx c)
		{
			if (c.Player == null)
				return c.Err(103);
			int sex = c.Int("sex");
			if (sex != 0 && sex != 1)
				return c.Err(2);
			c.Player.sex = sex;
			return c.Ok();
		}
	}
}
