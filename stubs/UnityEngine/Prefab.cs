// Stand-in for Unity's prefab assets: reads a prefab stand-in file (format in the README) into a template
// object outside the scene, and makes the deep copies that Object.Instantiate returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Prefab
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Load(string file, string name)
		{
			GameObject root = new GameObject(name, false);
			List<string[]> wires = new List<string[]>();
			List<string[]> values = new List<string[]>();
			bool first = true;
			int lineNo = 0;
			foreach (string raw in File.ReadAllLines(file))
			{
				lineNo++;
				string line = raw.Trim();
				int hash = line.IndexOf(" #", StringComparison.Ordinal);
				if (hash >= 0)
				{
					line = line.Substring(0, hash).TrimEnd();
				}
				if (line.Length == 0 || line.StartsWith("#"))
				{
					continue;
				}
				try
				{
					int arrow = line.IndexOf("->", StringComparison.Ordinal);
					int eq = line.IndexOf('=');
					int colon = line.IndexOf(':');
					if (first)
					{
						AddComponents(root, line);
						first = false;
					}
					else if (arrow >= 0)
					{
						wires.Add(new[] { line.Substring(0, arrow).Trim(), line.Substring(arrow + 2).Trim() });
					}
					else if (eq >= 0)
					{
						values.Add(new[] { line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim() });
					}
					else if (colon >= 0)
					{
						AddComponents(MakePath(root, line.Substring(0, colon).Trim()), line.Substring(colon + 1));
					}
					else
					{
						MakePath(root, line);
					}
				}
				catch (Exception e)
				{
					throw new FormatException(file + ":" + lineNo + ": " + e.Message, e);
				}
			}
			foreach (string[] w in wires)
			{
				SplitMember(root, w[0], out GameObject owner, out string field);
				GameObject target = w[1].Contains(' ') ? null : Locate(root, w[1]);
				Component c = owner.components.FirstOrDefault(x => FindField(x.GetType(), field) != null)
					?? throw new FormatException(file + ": no field " + w[0]);
				FieldInfo f = FindField(c.GetType(), field);
				if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
				{
					// A list field takes the objects at several paths, in order.
					IList list = (IList)Activator.CreateInstance(f.FieldType);
					foreach (string path in w[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
					{
						list.Add(ObjectFor(Locate(root, path), f.FieldType.GetGenericArguments()[0], null));
					}
					f.SetValue(c, list);
					continue;
				}
				f.SetValue(c, ObjectFor(target, f.FieldType, null));
			}
			Wire(root);
			foreach (string[] v in values)
			{
				SplitMember(root, v[0], out GameObject owner, out string member);
				SetValue(owner, member, v[1], file);
			}
			return root;
		}

		static GameObject MakePath(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string part in path.Split('/'))
			{
				Transform next = t.Find(part);
				if (next == null)
				{
					next = new GameObject(part, false).transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t.gameObject;
		}

		static void AddComponents(GameObject go, string typeNames)
		{
			foreach (string n in typeNames.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Type t = FindType(n);
				if (go.GetComponent(t) == null)
				{
					go.AddComponent(t);
				}
			}
		}

		static void SplitMember(GameObject root, string text, out GameObject owner, out string member)
		{
			int dot = text.LastIndexOf('.');
			owner = root;
			member = text;
			if (dot >= 0)
			{
				owner = Locate(root, text.Substring(0, dot));
				member = text.Substring(dot + 1);
			}
		}

		/// <summary>The object at a path of child names, or for a single name the first object so named.</summary>
		static GameObject Locate(GameObject root, string path)
		{
			Transform t = root.transform.Find(path);
			GameObject go = t != null ? t.gameObject : path.Contains("/") ? null : FindByName(root, path);
			return go ?? throw new FormatException("no object " + path);
		}

		static void SetValue(GameObject go, string member, string text, string file)
		{
			if (member == "active")
			{
				go.SetActive(bool.Parse(text));
				return;
			}
			foreach (Component c in go.components)
			{
				FieldInfo f = FindField(c.GetType(), member);
				if (f != null)
				{
					f.SetValue(c, Parse(text, f.FieldType));
					return;
				}
				PropertyInfo p = c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (p != null && p.CanWrite)
				{
					p.SetValue(c, Parse(text, p.PropertyType));
					return;
				}
			}
			throw new FormatException(file + ": no member " + member + " on " + go.name);
		}

		static object Parse(string text, Type type)
		{
			if (type.IsEnum)
			{
				return Enum.Parse(type, text, true);
			}
			if (type == typeof(string))
			{
				return text;
			}
			if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && text == "new")
			{
				// An asset of the component's own (a material): a fresh one.
				return Activator.CreateInstance(type);
			}
			if (type == typeof(Vector2) || type == typeof(Vector3))
			{
				float[] n = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Vector3 v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
				return type == typeof(Vector2) ? (object)new Vector2(v.x, v.y) : v;
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found))
			{
				return found;
			}
			for (int pass = 0; pass < 2 && found == null; pass++)
			{
				if (pass == 1)
				{
					LoadReferencedAssemblies();
				}
				found = AppDomain.CurrentDomain.GetAssemblies()
					.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
					.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
			}
			types[name] = found ?? throw new FormatException("no component type " + name);
			return found;
		}

		/// <summary>Loads the assemblies beside the program, where the game's component types live.</summary>
		static void LoadReferencedAssemblies()
		{
			HashSet<string> seen = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
			foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			{
				if (seen.Add(Path.GetFileNameWithoutExtension(dll)))
				{
					try { Assembly.Load(AssemblyName.GetAssemblyName(dll)); } catch (Exception) { }
				}
			}
		}

		static bool IsStub(Type t)
		{
			string asm = t.Assembly.GetName().Name;
			return asm == "UnityEngine" || asm == "Plugins";
		}

		static FieldInfo FindField(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Declared);
				if (f != null && !f.IsStatic)
				{
					return f;
				}
			}
			return null;
		}

		/// <summary>The fields Unity would serialize: public or [SerializeField], not static, const or [NonSerialized].</summary>
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || IsStub(t))
					{
						yield return f;
					}
				}
			}
		}

		static bool IsObjectField(Type t)
		{
			return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));
		}

		static object ObjectFor(GameObject go, Type type, Queue<Component> added)
		{
			if (type == typeof(GameObject))
			{
				return go;
			}
			Component c = go.GetComponent(type);
			if (c == null && !type.IsAbstract)
			{
				c = go.AddComponent(type);
				added?.Enqueue(c);
			}
			return c;
		}

		/// <summary>Default wiring: each still-null object field of a game component gets the object named after it.</summary>
		static void Wire(GameObject root)
		{
			// Unity leaves an unassigned object field null. Here each such field of a non-stub
			// component within 12 levels of the root gets the first descendant named after the
			// field, or a new child of that name if there is none. A missing component of the
			// field's type is added there, and that component's own fields are then wired in turn.
			Queue<Component> queue = new Queue<Component>(root.GetComponentsInChildren<Component>(true));
			while (queue.Count > 0)
			{
				Component c = queue.Dequeue();
				if (IsStub(c.GetType()) || Depth(c.transform, root.transform) > 12)
				{
					continue;
				}
				foreach (FieldInfo f in SerializedFields(c.GetType()))
				{
					if (!IsObjectField(f.FieldType) || f.GetValue(c) as Object != null)
					{
						continue;
					}
					GameObject target = FindByName(c.gameObject, f.Name);
					if (target == null)
					{
						target = new GameObject(f.Name, false);
						target.transform.SetParent(c.transform, false);
					}
					f.SetValue(c, ObjectFor(target, f.FieldType, queue));
				}
			}
		}

		static int Depth(Transform t, Transform root)
		{
			int d = 0;
			for (; t != null && t != root; t = t.parent)
			{
				d++;
			}
			return d;
		}

		static GameObject FindByName(GameObject go, string name)
		{
			Queue<Transform> q = new Queue<Transform>(go.transform.children);
			while (q.Count > 0)
			{
				Transform t = q.Dequeue();
				if (t.name == name)
				{
					return t.gameObject;
				}
				foreach (Transform c in t.children)
				{
					q.Enqueue(c);
				}
			}
			return null;
		}

		/// <summary>Deep copy into the scene with references inside the copy pointing at the copy, then Awake.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map.ToArray())
			{
				if (p.Key is Component src && !(src is Transform))
				{
					CopyFields(src, (Component)p.Value, map);
				}
			}
			EngineLoop.AddRoot(copy);
			EngineLoop.Adopt(copy);
			EngineLoop.AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.layer = src.layer;
			go.tag = src.tag;
			go.SetActive(src.activeSelf);
			map[src] = go;
			Transform tf = go.transform;
			if (parent != null)
			{
				tf.SetParent(parent, false);
			}
			tf.localPosition = src.transform.localPosition;
			tf.localRotation = src.transform.localRotation;
			tf.localScale = src.transform.localScale;
			map[src.transform] = tf;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.Attach(go);
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.children)
			{
				CopyTree(child.gameObject, tf, map);
			}
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b)
			{
				((Behaviour)dst).enabled = b.enabled;
			}
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				if (IsStub(f.DeclaringType) ? IsCopied(f.FieldType) : IsSerializable(f.FieldType))
				{
					// Remap swaps references to objects inside the copied tree for their copies
					// and rebuilds arrays and lists. An instance of a [Serializable] class is
					// passed through as it is, so the original and the clone share it, unlike
					// Unity, whose Instantiate gives each clone its own copy of such data.
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
			}
		}

		static bool IsCopied(Type t)
		{
			return !t.IsGenericType || t.GetGenericTypeDefinition() == typeof(List<>);
		}

		/// <summary>What Unity serializes: values, strings, object references, [Serializable] classes, arrays and lists of them.</summary>
		static bool IsSerializable(Type t)
		{
			if (t.IsArray)
			{
				return IsSerializable(t.GetElementType());
			}
			if (t.IsGenericType)
			{
				return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
			}
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o)
			{
				return map.TryGetValue(o, out Object m) ? m : o;
			}
			if (v is Array arr)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list)
				{
					copy.Add(Remap(e, map));
				}
				return copy;
			}
			return v;
		}
	}
}
