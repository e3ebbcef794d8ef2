// Stand-in for the vendored MD5Core hashing snippet: it hands on to .NET's MD5.
using System.Security.Cryptography;

public static class MD5Core
{
	public static byte[] GetHash(byte[] input) => MD5.HashData(input);
}
