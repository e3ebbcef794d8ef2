// Stand-in for Unity's AssetBundle and Caching: a bundle is a zip of named entries served as TextAssets.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

		// Null when the bytes are not a zip, as Unity gives null for data that is no bundle.
		internal static AssetBundle FromBytes(byte[] bytes)
		{
			try
			{
				var b = new AssetBundle();
				using (var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
					foreach (var e in zip.Entries)
					{
						if (e.FullName.EndsWith("/")) continue;
						var ms = new MemoryStream();
						using (var s = e.Open()) s.CopyTo(ms);
						b.entries[e.FullName] = ms.ToArray();
					}
				return b;
			}
			catch (InvalidDataException) { return null; }
		}

		// The entry whose name matches, with or without its extension.
		public Object LoadAsset(string name, Type type)
		{
			foreach (var e in entries)
			{
				string n = e.Key, ext = Path.GetExtension(n);
				if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)
					|| ext.Length > 0 && string.Equals(n.Substring(0, n.Length - ext.Length), name, StringComparison.OrdinalIgnoreCase))
					return new TextAsset(Path.GetFileNameWithoutExtension(n), e.Value);
			}
			return null;
		}

		public void Unload(bool unloadAllLoadedObjects) { entries.Clear(); }
	}

	public static class Caching
	{
		public static bool IsVersionCached(string url, int version) => false;
	}
}
