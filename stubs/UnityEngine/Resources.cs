// Stand-in for UnityEngine.Resources: reads the Resources folder beside the program (prefab stand-ins,
// text assets, placeholder images, sprite lists); see the README for the formats.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] textExtensions = { ".csv", ".txt", ".json", ".bytes", ".xml" };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type type)
		{
			if (type == null)
			{
				type = typeof(Object);
			}
			foreach (Object asset in LoadPath(path))
			{
				if (type.IsInstanceOfType(asset))
				{
					return asset;
				}
			}
			return null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> list = new List<T>();
			string dir = Path.Combine(EngineLoop.ResourcesPath, path);
			IEnumerable<string> names = Directory.Exists(dir)
				? Directory.GetFiles(dir).Select(f => path + "/" + Path.GetFileNameWithoutExtension(f)).Distinct()
				: new[] { path };
			foreach (string name in names)
			{
				foreach (Object asset in LoadPath(name))
				{
					if (asset is T t)
					{
						list.Add(t);
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Nothing is freed, and built assets stay in the cache for the rest of the run, while
		/// Unity's call releases assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }

		/// <summary>Every asset stored under the path (several for a sprite list), built once and kept.</summary>
		static IEnumerable<Object> LoadPath(string path)
		{
			if (EngineLoop.ResourceOverrides.TryGetValue(path, out string text))
			{
				yield return new TextAsset(Path.GetFileName(path), Encoding.UTF8.GetBytes(text));
				yield break;
			}
			string full = Path.Combine(EngineLoop.ResourcesPath, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
			{
				yield break;
			}
			string fileName = Path.GetFileName(full);
			foreach (string file in Directory.GetFiles(dir, fileName + ".*").OrderBy(f => f, StringComparer.Ordinal))
			{
				if (Path.GetFileNameWithoutExtension(file) != fileName)
				{
					continue;
				}
				string ext = Path.GetExtension(file).ToLowerInvariant();
				if (ext == ".sprites")
				{
					foreach (string line in File.ReadAllLines(file))
					{
						if (line.Trim().Length > 0)
						{
							yield return new Sprite { name = line.Trim() };
						}
					}
					continue;
				}
				if (!cache.TryGetValue(file, out Object asset))
				{
					asset = Build(file, fileName, ext);
					cache[file] = asset;
				}
				if (asset != null)
				{
					yield return asset;
				}
			}
		}

		static Object Build(string file, string name, string ext)
		{
			if (ext == ".prefab")
			{
				return Prefab.Load(file, name);
			}
			if (textExtensions.Contains(ext))
			{
				return new TextAsset(name, File.ReadAllBytes(file));
			}
			if (ext == ".png" || ext == ".jpg")
			{
				// Every .png or .jpg gives a blank 1x1 texture whatever the image holds, whereas
				// Unity loads the picture at its own size.
				return new Texture2D(1, 1) { name = name };
			}
			return null;
		}
	}
}
