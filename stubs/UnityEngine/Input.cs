// Stand-in for Unity's Input: headless, so no touches, no keys and no mouse buttons.
namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

	public enum KeyCode { Q = 113, W = 119 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => default;
		public static Vector3 mousePosition => Vector3.zero;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
	}
}
