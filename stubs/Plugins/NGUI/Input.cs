// Stand-in for NGUI's input side (UIEventListener, UIButton, UIToggle, UIToggledObjects, EventDelegate, UIInput, UIProgressBar, UISlider, UICamera).
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	// Adds the callback once: a callback already in the list is not added again.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list)
		{
			if (d.mCallback.Equals(callback))
			{
				return d;
			}
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}

	public static void Execute(List<EventDelegate> list)
	{
		for (int i = 0; list != null && i < list.Count; i++)
		{
			list[i].Execute();
		}
	}

	public bool Execute()
	{
		if (mCallback == null)
		{
			return false;
		}
		mCallback();
		return true;
	}
}

// The handlers are plain fields, which the host calls for a click or a press.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UIButton : MonoBehaviour
{
	bool mEnabled = true;

	// As in NGUI, switching the button off switches its collider off, so it takes no clicks.
	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			mEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> all = new List<UIToggle>();

	public static UIToggle current;

	// Toggles of the same non-zero group are exclusive (among those awake in the scene), and the one
	// that is on stays on until another of its group is switched on.
	public int group;
	[NonSerialized] public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mValue;

	public bool value { get { return mValue; } set { Set(value); } }

	void Awake()
	{
		if (!all.Contains(this)) all.Add(this);
	}

	void Set(bool state)
	{
		if (state == mValue || (!state && group != 0))
		{
			return;
		}
		mValue = state;
		if (state && group != 0)
		{
			all.RemoveAll(t => t == null);
			foreach (UIToggle t in all.ToArray())
			{
				if (t != this && t.group == group && t.mValue)
				{
					t.mValue = false;
					t.Notify();
				}
			}
		}
		Notify();
	}

	void Notify()
	{
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}

	// As NGUI's Start applies the starting state: a toggle still off tells its listeners so
	// (toggled objects are deactivated, tab windows hidden).
	void Start()
	{
		if (!mValue) Notify();
	}
}

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	void Toggle()
	{
		bool val = UIToggle.current.value;
		foreach (GameObject go in activate)
		{
			if (go != null) go.SetActive(val);
		}
		foreach (GameObject go in deactivate)
		{
			if (go != null) go.SetActive(!val);
		}
	}
}

public class UIInput : MonoBehaviour
{
	public string value = string.Empty;
}

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }

public class UICamera : MonoBehaviour
{
	// Headless nothing is on screen, so no touch ever lands on the UI.
	public static bool Raycast(Vector3 inPos) => false;
}
