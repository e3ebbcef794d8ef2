// Stand-in for the QCloud image SDK's signing helpers (QCloud.PicApi.Common), in the project's modified form.
using System;
using System.Security.Cryptography;
using System.Text;

namespace QCloud.PicApi.Common
{
	public static class Extension
	{
		// Unix time in milliseconds.
		public static long ToUnixTime(this DateTime date) => new DateTimeOffset(date).ToUnixTimeMilliseconds();
	}

	public class Sign
	{
		// HMAC-SHA1 with the secret key over "a=..&k=..&e=..&t=..&r=..&f=..&b=..", then base64 of the hash followed by that text.
		public static string SignatureWithfile(int appId, string secretId, string secretKey, long expired, string fileId, string bucket)
		{
			long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			int rdm = new Random().Next(int.MaxValue);
			string plain = "a=" + appId + "&k=" + secretId + "&e=" + expired + "&t=" + now + "&r=" + rdm + "&f=" + fileId + "&b=" + bucket;
			byte[] text = Encoding.UTF8.GetBytes(plain);
			byte[] hash = HMACSHA1.HashData(Encoding.UTF8.GetBytes(secretKey), text);
			byte[] all = new byte[hash.Length + text.Length];
			hash.CopyTo(all, 0);
			text.CopyTo(all, hash.Length);
			return Convert.ToBase64String(all);
		}
	}
}
