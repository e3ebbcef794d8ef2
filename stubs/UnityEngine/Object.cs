// Stand-in for UnityEngine.Object: a destroyed object compares equal to null and prints "null".
using System;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int instanceId = ++nextId;
		string objName = string.Empty;
		internal bool destroyed;

		public virtual string name
		{
			get { return objName; }
			set { objName = value ?? string.Empty; }
		}

		public int GetInstanceID()
		{
			return instanceId;
		}

		public override string ToString()
		{
			return destroyed ? "null" : name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		/// <summary>Destroys at the end of the frame (or after t seconds).</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!IsNull(obj))
			{
				EngineLoop.ScheduleDestroy(obj, t);
			}
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				return Prefab.Clone(go);
			}
			if (original is Component c)
			{
				GameObject copy = Prefab.Clone(c.gameObject);
				int index = c.gameObject.components.IndexOf(c);
				return copy.components[index];
			}
			// A plain asset is copied shallowly, so reference fields such as a Material's property
			// table stay shared with the original, whereas Unity's Instantiate gives the clone its
			// own copy.
			Object clone = (Object)original.MemberwiseClone();
			clone.instanceId = ++nextId;
			clone.name = original.name + "(Clone)";
			return clone;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		internal virtual void MarkDestroyed()
		{
			destroyed = true;
		}
	}
}
