// Stand-in for NGUI's helpers NGUITools and NGUIDebug.
using System;
using System.Linq;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	// This object's T or the nearest parent's.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : go.GetComponentInParent<T>();
	}

	// The first camera on an object of that layer (scene 0's UI camera).
	public static Camera FindCameraForLayer(int layer) => EngineLoop.Roots.SelectMany(r => r.GetComponentsInChildren<Camera>()).FirstOrDefault(c => c.gameObject.layer == layer);

	// Project version: adds the offset to the depth of every panel and widget under go (go included).
	public static void AdjustDepth(GameObject go, ref int adjustment)
	{
		foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(true))
		{
			p.depth += adjustment;
		}
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
		{
			w.depth += adjustment;
		}
	}
}

public static class NGUIDebug
{
	public static void Log(params object[] objs)
	{
		Console.WriteLine("[ngui] " + string.Join(", ", objs.Select(o => o == null ? "null" : o.ToString())));
	}
}
