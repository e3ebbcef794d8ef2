// Stand-in for UnityEngine.Time: a real clock that the host can move forward (EngineLoop.Skip).
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static double offset;
		static float lastFrame;

		public static float realtimeSinceStartup { get { return (float)(clock.Elapsed.TotalSeconds + offset); } }

		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		public static float smoothDeltaTime { get { return deltaTime; } }

		public static float unscaledDeltaTime { get { return deltaTime; } }

		/// <summary>
		/// Setting this changes nothing in this stub, unlike Unity, where it scales time and
		/// deltaTime.
		/// </summary>
		public static float timeScale { get; set; } = 1f;

		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			float now = realtimeSinceStartup;
			deltaTime = frameCount == 0 ? 0.02f : Math.Min(now - lastFrame, 1f / 3f);
			lastFrame = now;
			time += deltaTime;
			frameCount++;
		}
	}
}
