// Stand-in for UnityEngine.Transform: parent, ordered children and the local and world placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTf;

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTf; }
			set { SetParent(value, true); }
		}

		public Transform root { get { return parentTf == null ? this : parentTf.root; } }

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		/// <summary>Moves this object under p (the scene root for null), last among its siblings.</summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			if (parentTf != null)
			{
				parentTf.children.Remove(this);
			}
			else
			{
				EngineLoop.RemoveRoot(gameObject);
			}
			parentTf = p;
			if (p != null)
			{
				p.children.Add(this);
			}
			else if (gameObject.inScene)
			{
				EngineLoop.AddRoot(gameObject);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (p != null && p.gameObject.inScene && !gameObject.inScene)
			{
				EngineLoop.Adopt(gameObject);
			}
			if (p != null && gameObject.inScene)
			{
				EngineLoop.AwakeTree(gameObject);
			}
		}

		static float Div(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// A root object always gives 0 in this stub, unlike Unity, which gives its index among the
		/// scene's root objects.
		/// </summary>
		public int GetSiblingIndex()
		{
			return parentTf == null ? 0 : parentTf.children.IndexOf(this);
		}

		/// <summary>Finds a descendant by a path of child names ("a/b").</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
				{
					if (c.name == part)
					{
						next = c;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.parentTf)
			{
				if (t == p)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Parent and local scales are multiplied axis by axis, ignoring any rotation, while
		/// Unity's lossyScale is read from the full world matrix and so reflects rotated parents.
		/// </summary>
		public Vector3 lossyScale
		{
			get { return parentTf == null ? localScale : Vector3.Scale(parentTf.lossyScale, localScale); }
		}

		public Quaternion rotation
		{
			get { return parentTf == null ? localRotation : parentTf.rotation * localRotation; }
			set { localRotation = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parentTf == null ? localPosition : parentTf.TransformPoint(localPosition); }
			set { localPosition = parentTf == null ? value : parentTf.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self)
			{
				localRotation = localRotation * q;
			}
			else
			{
				rotation = q * rotation;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
