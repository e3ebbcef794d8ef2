// Stand-in for Unity's physics: colliders and Rigidbody hold their settings, raycasts hit nothing.
namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = default; return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default; return false; }
	}

	public struct RaycastHit
	{
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class CapsuleCollider : Collider { }

	public class Rigidbody : Component
	{
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool freezeRotation { get; set; }
		// No simulation: the body goes straight to the position.
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	// Built by whoever raises OnCollision* by hand.
	public class Collision
	{
		public Transform transform { get; set; }
	}
}
