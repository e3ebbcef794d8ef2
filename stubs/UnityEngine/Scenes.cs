// Stand-in for Unity's scene management: empty scenes loaded additively over a few frames, and AsyncOperation.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AsyncOperation : CustomYieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public override bool keepWaiting => !isDone;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal int handle;
		internal Scene(int handle, int buildIndex) { this.handle = handle; this.buildIndex = buildIndex; }
		public int buildIndex { get; }
		public string name => "Scene" + buildIndex;
		public bool IsValid() => handle != 0;
	}

	public static class SceneManager
	{
		static int lastHandle;
		static readonly List<Scene> scenes = new List<Scene> { new Scene(++lastHandle, 0) };
		static Scene active = scenes[0];

		public static event UnityAction<Scene> sceneUnloaded;

		// Application.LoadLevel reloads the boot scene: only a fresh scene 0 stays loaded.
		static SceneManager()
		{
			EngineLoop.LevelLoaded += () => { scenes.Clear(); scenes.Add(active = new Scene(++lastHandle, 0)); };
		}

		public static int sceneCount => scenes.Count;
		public static Scene GetSceneAt(int index) => scenes[index];
		public static Scene GetActiveScene() => active;
		public static bool SetActiveScene(Scene scene)
		{
			if (!scenes.Exists(s => s.handle == scene.handle)) return false;
			active = scene;
			return true;
		}

		// Progress climbs by 0.3 a frame to 0.9 and holds there until allowSceneActivation is set;
		// the next frame the (empty) scene is added and the operation is done.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			System.Action tick = null;
			tick = () =>
			{
				if (op.progress < 0.9f) { op.progress = System.Math.Min(0.9f, op.progress + 0.3f); return; }
				if (!op.allowSceneActivation) return;
				EngineLoop.FrameStarted -= tick;
				scenes.Add(new Scene(++lastHandle, sceneBuildIndex));
				op.progress = 1f;
				op.isDone = true;
			};
			EngineLoop.FrameStarted += tick;
			return op;
		}

		// Done the next frame: the scene is dropped and sceneUnloaded raised.
		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
		{
			int i = scenes.FindIndex(s => s.buildIndex == sceneBuildIndex);
			if (i < 0) return null;
			Scene scene = scenes[i];
			var op = new AsyncOperation();
			System.Action tick = null;
			tick = () =>
			{
				EngineLoop.FrameStarted -= tick;
				scenes.RemoveAll(s => s.handle == scene.handle);
				if (active.handle == scene.handle) active = scenes[0];
				op.progress = 1f;
				op.isDone = true;
				EngineLoop.Guard(() => sceneUnloaded?.Invoke(scene));
			};
			EngineLoop.FrameStarted += tick;
			return op;
		}
	}
}
