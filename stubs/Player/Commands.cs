// The host's part of the player: finds objects of the running scene and plays a person's input on them
// (the clicks and typing that Unity's event system would deliver), and prints the active UI.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Player
{
	public static class Commands
	{
		/// <summary>Runs one typed command; returns false for quit.</summary>
		public static bool Run(string line, Action<float> wait)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return true;
			}
			string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
			switch (parts[0])
			{
				case "tree":
					Console.Write(Tree());
					break;
				case "click":
					Click(arg);
					break;
				case "type":
					int space = arg.IndexOf(' ');
					Type(space < 0 ? arg : arg.Substring(0, space), space < 0 ? string.Empty : arg.Substring(space + 1));
					break;
				case "press":
					string[] p = arg.Split(' ');
					Press(p[0], p.Length < 2 || p[1] != "up");
					break;
				case "wait":
					wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("commands: tree | click NAME-OR-PATH | type NAME-OR-PATH TEXT | press NAME-OR-PATH [down|up] | wait SECONDS | quit");
					break;
			}
			return true;
		}

		/// <summary>The active objects, indented, with label texts, input values and [click] marks.</summary>
		public static string Tree()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in EngineLoop.Roots.ToArray())
			{
				Print(root, 0, sb);
			}
			return sb.ToString();
		}

		static void Print(GameObject go, int depth, StringBuilder sb)
		{
			if (go == null || !go.activeSelf)
			{
				return;
			}
			sb.Append(' ', depth * 2).Append(go.name);
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && !string.IsNullOrEmpty(label.text))
			{
				sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
			}
			UIInput input = go.GetComponent<UIInput>();
			if (input != null)
			{
				sb.Append(" [").Append(input.value).Append(']');
			}
			UIToggle toggle = go.GetComponent<UIToggle>();
			if (toggle != null)
			{
				sb.Append(toggle.value ? " (on)" : " (off)");
			}
			UIEventListener l = go.GetComponent<UIEventListener>();
			if (l != null && l.onClick != null)
			{
				UIButton b = go.GetComponent<UIButton>();
				sb.Append(b != null && !b.isEnabled ? " [click: disabled]" : " [click]");
			}
			sb.AppendLine();
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Print(go.transform.GetChild(i).gameObject, depth + 1, sb);
			}
		}

		static IEnumerable<GameObject> All(GameObject go)
		{
			if (go == null || !go.activeSelf)
			{
				yield break;
			}
			yield return go;
			for (int i = 0; i < go.transform.childCount; i++)
			{
				foreach (GameObject c in All(go.transform.GetChild(i).gameObject))
				{
					yield return c;
				}
			}
		}

		static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				path = t.name + "/" + path;
			}
			return path;
		}

		/// <summary>
		/// The active object with this name, or whose path ends with this path; the latest one when
		/// several match, or the n-th (from 1, in tree order) for NAME-OR-PATH#n.
		/// </summary>
		public static GameObject Find(string nameOrPath)
		{
			GameObject found = null;
			int hash = nameOrPath.LastIndexOf('#'), nth = 0;
			if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out nth))
			{
				nameOrPath = nameOrPath.Substring(0, hash);
			}
			foreach (GameObject root in EngineLoop.Roots.ToArray())
			{
				foreach (GameObject go in All(root))
				{
					if (go.name == nameOrPath || (nameOrPath.Contains("/") && ("/" + PathOf(go)).EndsWith("/" + nameOrPath)))
					{
						found = nth > 0 ? null : go;
						if (--nth == 0)
						{
							return go;
						}
					}
				}
			}
			if (found == null)
			{
				Console.WriteLine("no active object " + nameOrPath);
			}
			return found;
		}

		public static bool Click(string nameOrPath)
		{
			GameObject go = Find(nameOrPath);
			if (go == null)
			{
				return false;
			}
			UIButton button = go.GetComponent<UIButton>();
			if (button != null && !button.isEnabled)
			{
				Console.WriteLine(nameOrPath + " is disabled");
				return false;
			}
			UIEventListener l = go.GetComponent<UIEventListener>();
			UIToggle toggle = go.GetComponent<UIToggle>();
			if (toggle != null)
			{
				EngineLoop.Guard(() => toggle.value = true);
			}
			if (l != null && l.onClick != null)
			{
				EngineLoop.Guard(() => l.onClick(go));
			}
			else if (toggle == null)
			{
				Console.WriteLine(nameOrPath + " takes no click");
				return false;
			}
			return true;
		}

		public static bool Press(string nameOrPath, bool down)
		{
			GameObject go = Find(nameOrPath);
			UIEventListener l = go == null ? null : go.GetComponent<UIEventListener>();
			if (l == null || l.onPress == null)
			{
				Console.WriteLine(nameOrPath + " takes no press");
				return false;
			}
			EngineLoop.Guard(() => l.onPress(go, down));
			return true;
		}

		public static bool Type(string nameOrPath, string text)
		{
			GameObject go = Find(nameOrPath);
			UIInput input = go == null ? null : go.GetComponent<UIInput>();
			if (input == null)
			{
				Console.WriteLine(nameOrPath + " takes no text");
				return false;
			}
			input.value = text;
			return true;
		}
	}
}
