// Stand-in for Unity's Input: headless, so no keys and no mouse buttons; one touch, which the host
// puts down, moves and lifts (Input.SetTouch), as a finger on the device's screen would.
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3 }

	public enum KeyCode { Q = 113, W = 119 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Touch finger;
		static bool down, fresh;

		// A phase the host set is seen for one frame; then the finger rests (Stationary) or, once
		// lifted, is gone.
		static Input()
		{
			EngineLoop.FrameStarted += () =>
			{
				if (fresh)
				{
					fresh = false;
				}
				else if (finger.phase == TouchPhase.Ended)
				{
					down = false;
				}
				else if (down)
				{
					finger.phase = TouchPhase.Stationary;
				}
			};
		}

		/// <summary>The host's finger: down at a screen point, moved to another, or lifted (position ignored).</summary>
		public static void SetTouch(TouchPhase phase, Vector2 position)
		{
			if (phase == TouchPhase.Began || down)
			{
				finger.phase = phase;
				if (phase != TouchPhase.Ended)
				{
					finger.position = position;
				}
				down = true;
				fresh = true;
			}
		}

		public static int touchCount => down ? 1 : 0;
		public static Touch GetTouch(int index) => finger;
		public static Vector3 mousePosition => Vector3.zero;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
	}
}
