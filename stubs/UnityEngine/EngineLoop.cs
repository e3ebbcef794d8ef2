// The host's handle on the engine stand-in (not a Unity type): boots scene 0 and runs the frame loop
// (Awake, Start, Update, coroutines, LateUpdate, end of frame, deferred Destroy, level reload).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static Func<GameObject> scene0;
		static int pendingLevel = -1;
		static string dataPath;
		static readonly List<Action> posted = new List<Action>();

		/// <summary>Text that replaces a Resources file (path without extension), for a host or test.</summary>
		public static readonly Dictionary<string, string> ResourceOverrides = new Dictionary<string, string>();

		/// <summary>Where Resources.Load reads from: the Resources folder beside the program.</summary>
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static bool QuitRequested;

		internal static event Action FrameStarted;

		internal static event Action LevelLoaded;

		public static string PersistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(AppContext.BaseDirectory, "persistent");
				}
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			// Made at once, so that what the host writes there before the boot (a device id) finds it.
			set { dataPath = value; Directory.CreateDirectory(value); }
		}

		/// <summary>The scene's root objects, in creation order.</summary>
		public static IReadOnlyList<GameObject> Roots { get { return roots; } }

		/// <summary>Builds scene 0 with the given builder, which is used again by Application.LoadLevel.</summary>
		public static void Boot(Func<GameObject> builder)
		{
			scene0 = builder;
			QuitRequested = false;
			scene0();
		}

		/// <summary>Moves the clock forward without waiting.</summary>
		public static void Skip(float seconds)
		{
			Time.offset += seconds;
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			FrameStarted?.Invoke();
			Action[] actions;
			lock (posted)
			{
				actions = posted.ToArray();
				posted.Clear();
			}
			foreach (Action a in actions)
			{
				Guard(a);
			}
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			CallAll("Update");
			Coroutines.Step(false);
			CallAll("LateUpdate");
			Coroutines.Step(true);
			ProcessDestroys();
			if (pendingLevel >= 0)
			{
				pendingLevel = -1;
				Clear();
				LevelLoaded?.Invoke();
				scene0?.Invoke();
			}
		}

		/// <summary>Calls OnApplicationQuit on every behaviour, then removes every object.</summary>
		public static void Shutdown()
		{
			CallAll("OnApplicationQuit", true);
			Clear();
		}

		static void Clear()
		{
			foreach (GameObject go in roots.ToArray())
			{
				go.MarkDestroyed();
			}
			roots.Clear();
			behaviours.Clear();
			pendingDestroys.Clear();
			Coroutines.Clear();
		}

		/// <summary>Runs an action at the start of the next frame (a message from outside the engine).</summary>
		internal static void Post(Action a)
		{
			lock (posted)
			{
				posted.Add(a);
			}
		}

		/// <summary>UnitySendMessage: the first active object of that name gets the message.</summary>
		internal static void SendMessage(string objectName, string method, string arg)
		{
			Post(() =>
			{
				foreach (GameObject root in roots.ToArray())
				{
					foreach (Transform t in root.GetComponentsInChildren<Transform>())
					{
						if (t.name == objectName)
						{
							t.gameObject.SendMessage(method, arg);
							return;
						}
					}
				}
			});
		}

		internal static void RequestLoadLevel(int index)
		{
			pendingLevel = index;
		}

		public static void LogException(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Runs a piece of game code; an exception is logged and the loop goes on, as in Unity.</summary>
		public static void Guard(Action a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		static void CallAll(string message, bool evenIfInactive = false)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.destroyed && (evenIfInactive || (mb.started && mb.isActiveAndEnabled)))
				{
					Call(mb, message);
				}
			}
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMessage(mb.GetType(), message);
			if (m != null)
			{
				Guard(() => m.Invoke(mb, null));
			}
		}

		static MethodInfo FindMessage(Type type, string message)
		{
			string key = type.FullName + "." + message;
			if (!messages.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					if (found != null)
					{
						break;
					}
				}
				messages[key] = found;
			}
			return found;
		}

		internal static void AddRoot(GameObject go)
		{
			if (!roots.Contains(go))
			{
				roots.Add(go);
			}
		}

		internal static void RemoveRoot(GameObject go)
		{
			roots.Remove(go);
		}

		/// <summary>Puts an object made outside the scene (a template's copy) into it.</summary>
		internal static void Adopt(GameObject go)
		{
			go.inScene = true;
			foreach (Component c in go.components)
			{
				Register(c, false);
			}
			foreach (Transform child in go.transform.children)
			{
				Adopt(child.gameObject);
			}
		}

		internal static void Register(Component c, bool awake = true)
		{
			if (c is MonoBehaviour mb && !behaviours.Contains(mb))
			{
				behaviours.Add(mb);
				if (awake && c.gameObject.activeInHierarchy)
				{
					Awake(mb);
				}
			}
		}

		internal static void Unregister(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				behaviours.Remove(mb);
			}
		}

		static void Awake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
		}

		/// <summary>Awakes, depth first, every behaviour of the active part of the tree that has not been awoken.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed && behaviours.Contains(mb))
				{
					Awake(mb);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.realtimeSinceStartup + t));
		}

		static void ProcessDestroys()
		{
			float now = Time.realtimeSinceStartup;
			foreach (KeyValuePair<Object, float> p in pendingDestroys.ToArray())
			{
				if (p.Value > now)
				{
					continue;
				}
				pendingDestroys.Remove(p);
				DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				Transform parent = go.transform.parent;
				if (parent != null)
				{
					parent.children.Remove(go.transform);
				}
				roots.Remove(go);
				go.MarkDestroyed();
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				Unregister(c);
				c.MarkDestroyed();
			}
			else if (!(obj is Component))
			{
				obj.MarkDestroyed();
			}
		}
	}
}
