// Test helper: the server stand-ins in-process on free ports (the image cloud as the proxy that
// http_proxy names), and the game started through its own
// scene 0 (the Player's), on a fresh device, driven frame by frame.
using System;
using System.IO;
using System.Threading;
using Servers;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public sealed class GameRun : IDisposable
	{
		public readonly ServerHost Servers;
		public readonly string DataPath;

		/// <summary>Starts the servers (changed by configure first) and, unless told not to, the game (on a new data folder unless given one).</summary>
		public GameRun(Action<Settings> configure = null, bool start = true, string deviceId = null, string dataPath = null)
		{
			DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Settings s = new Settings();
			configure?.Invoke(s);
			Servers = ServerHost.Start(s, TextWriter.Null);
			EngineLoop.PersistentDataPath = DataPath;
			if (deviceId != null)
			{
				Directory.CreateDirectory(Path.Combine(DataPath, "prefs"));
				File.WriteAllText(Path.Combine(DataPath, "prefs", "device-id"), deviceId);
			}
			string settings = File.ReadAllText(Path.Combine(EngineLoop.ResourcesPath, "config", "settings.json"));
			EngineLoop.ResourceOverrides["config/settings"] = settings.Replace("127.0.0.1:18080", "127.0.0.1:" + Servers.HttpPort);
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Servers.CloudPort);
			Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
			if (start)
			{
				EngineLoop.Boot(Player.Program.Scene0);
			}
		}

		/// <summary>Runs frames until the condition holds; fails after the timeout.</summary>
		public void Until(Func<bool> condition, string what, float seconds = 15f)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			while (!condition())
			{
				Assert.True(DateTime.UtcNow < end, "timed out waiting for " + what + "\n" + Player.Commands.Tree());
				EngineLoop.Frame();
				Thread.Sleep(2);
			}
		}

		/// <summary>Runs frames for a while (real time).</summary>
		public void Frames(float seconds)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			while (DateTime.UtcNow < end)
			{
				EngineLoop.Frame();
				Thread.Sleep(2);
			}
		}

		/// <summary>The active window or object with this name (a prefab's copy is named "Name(Clone)").</summary>
		public GameObject Shown(string name)
		{
			GameObject go = null;
			foreach (GameObject root in EngineLoop.Roots)
			{
				go = go ?? Find(root, name) ?? Find(root, name + "(Clone)");
			}
			return go;
		}

		static GameObject Find(GameObject go, string name)
		{
			if (go == null || !go.activeSelf)
			{
				return null;
			}
			if (go.name == name)
			{
				return go;
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject found = Find(go.transform.GetChild(i).gameObject, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public void WaitFor(string name, float seconds = 15f)
		{
			Until(() => Shown(name) != null, name, seconds);
		}

		public void Click(string nameOrPath)
		{
			Assert.True(Player.Commands.Click(nameOrPath), "click " + nameOrPath);
			EngineLoop.Frame();
		}

		public void Type(string nameOrPath, string text)
		{
			Assert.True(Player.Commands.Type(nameOrPath, text), "type " + nameOrPath);
		}

		public string Label(string nameOrPath)
		{
			return Player.Commands.Find(nameOrPath).GetComponent<UILabel>().text;
		}

		/// <summary>Tears down as GameManager.restartGame does, then stops the servers.</summary>
		public void Dispose()
		{
			EngineLoop.Guard(() =>
			{
				AppFacade.DestroyInstance();
				if (Common.gServer != null)
				{
					GameManager.DestroyInstance();
				}
			});
			Common.isLoginSucc = false;
			EngineLoop.Shutdown();
			EngineLoop.ResourceOverrides.Clear();
			Servers.Stop();
		}
	}
}
