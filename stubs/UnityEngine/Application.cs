// Stand-in for UnityEngine.Application.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer = 13,
		Android = 11,
		IPhonePlayer = 8
	}

	public static class Application
	{
		public static string persistentDataPath { get { return EngineLoop.PersistentDataPath; } }

		public static string dataPath { get { return AppContext.BaseDirectory; } }

		public static int targetFrameRate { get; set; } = -1;

		public static bool isPlaying { get { return true; } }

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		/// <summary>Asks the host to stop after this frame.</summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineLoop.QuitRequested = true;
		}

		/// <summary>Reloads the boot scene at the end of the frame: every object goes, scene 0 is built again.</summary>
		public static void LoadLevel(int index)
		{
			EngineLoop.RequestLoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}
}

namespace UnityEngine
{
	public static class SystemInfo
	{
		/// <summary>This device's id: DEVICE_ID if set, else one made once and kept beside the PlayerPrefs.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("DEVICE_ID");
				if (!string.IsNullOrEmpty(id))
				{
					return id;
				}
				string file = Path.Combine(Application.persistentDataPath, "prefs", "device-id");
				if (!File.Exists(file))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				}
				return File.ReadAllText(file).Trim();
			}
		}
	}
}
