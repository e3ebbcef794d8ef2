// Stand-in for NGUI's panels and layout (UIPanel, UIRoot, UIGrid, UITable, UIScrollView, UIDragScrollView, SpringPanel).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }

	float mAlpha = 1f;

	public int depth;
	public int sortingOrder;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public Vector2 clipOffset = Vector2.zero;
	// Centre x, y and size z, w of the clip area.
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// The clip area where the content is now: the base region moved by the scroll offset.
	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}

	public float width { get { return baseClipRegion.z; } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical, CellSnap }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	// Project additions, read by UIScrollViewLooper: an entrance animation for the first lines.
	public bool needPlayAnim;
	public int playAnimNum;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// Lays the active children out in hierarchy order: rows of maxPerLine (columns when Vertical),
	// one cell apart; CellSnap only rounds each child to its nearest cell.
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf)
			{
				list.Add(t);
			}
		}
		for (int i = 0; i < list.Count; i++)
		{
			Vector3 p = list[i].localPosition;
			if (arrangement == Arrangement.CellSnap)
			{
				list[i].localPosition = new Vector3(Mathf.RoundToInt(p.x / cellWidth) * cellWidth, Mathf.RoundToInt(p.y / cellHeight) * cellHeight, p.z);
				continue;
			}
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int cell = maxPerLine > 0 ? i % maxPerLine : i;
			list[i].localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cell * cellWidth, -line * cellHeight, p.z)
				: new Vector3(line * cellWidth, -cell * cellHeight, p.z);
		}
	}
}

// Tables lay children out by their drawn bounds, which do not exist headless: Reposition keeps them where they are.
public class UITable : MonoBehaviour
{
	public bool repositionNow;

	public void Reposition()
	{
		repositionNow = false;
	}
}

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public bool restrictWithinPanel = true;
	public OnDragNotification onDragFinished;

	bool mSaved;
	Vector3 mStartPos;
	Vector2 mStartOffset;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	void Awake()
	{
		Save();
	}

	void Save()
	{
		mSaved = true;
		mStartPos = transform.localPosition;
		mStartOffset = panel.clipOffset;
	}

	// Project addition: scrolls back to the start, the position and clip offset the view woke up with.
	public void ResetPos()
	{
		if (!mSaved)
		{
			Save();
		}
		transform.localPosition = mStartPos;
		panel.clipOffset = mStartOffset;
	}
}

public class UIDragScrollView : MonoBehaviour { }

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength;

	// Moves the panel to pos at once; the clip offset moves the other way, so the clip area stays put
	// on screen and follows the content, as when the view is dragged.
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		Vector3 offset = pos - go.transform.localPosition;
		go.transform.localPosition = pos;
		UIPanel panel = go.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.clipOffset = panel.clipOffset - new Vector2(offset.x, offset.y);
		}
		return sp;
	}
}
