// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenAlpha): they run in Update on the real clock.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	// Stored; the value moves linearly whatever the method.
	public Method method = Method.Linear;
	public float duration = 1f;
	public float delay;
	public GameObject eventReceiver;
	public string callWhenFinished;
	[System.NonSerialized] public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mStart = -1f;

	// The tween of type T on go (added if missing), reset and enabled; the delay counts from its first Update.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tw = go.GetComponent<T>() ?? go.AddComponent<T>();
		tw.duration = duration;
		tw.mStart = -1f;
		tw.enabled = true;
		return tw;
	}

	// A zero duration puts the value at `to` at once, with no finish callbacks.
	protected void SnapIfInstant()
	{
		if (duration <= 0f)
		{
			Sample(1f);
			enabled = false;
		}
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		if (mStart < 0f)
		{
			mStart = now + delay;
		}
		if (now < mStart)
		{
			return;
		}
		float factor = duration > 0f ? (now - mStart) / duration : 1f;
		if (factor < 1f)
		{
			Sample(factor);
			return;
		}
		Sample(1f);
		enabled = false;
		mStart = -1f;
		EventDelegate.Execute(onFinished);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
		{
			eventReceiver.SendMessage(callWhenFinished, this);
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f) { transform.localPosition = from * (1f - f) + to * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tw = Begin<TweenPosition>(go, duration);
		tw.from = go.transform.localPosition;
		tw.to = pos;
		tw.SnapIfInstant();
		return tw;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = from * (1f - f) + to * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tw = Begin<TweenScale>(go, duration);
		tw.from = go.transform.localScale;
		tw.to = scale;
		tw.SnapIfInstant();
		return tw;
	}
}

// Fades the object's UIRect (a widget or panel), or the first one below it.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect Rect { get { return GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>(); } }

	protected override void Sample(float f)
	{
		UIRect rect = Rect;
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, f);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = Begin<TweenAlpha>(go, duration);
		UIRect rect = tw.Rect;
		tw.from = rect != null ? rect.alpha : 1f;
		tw.to = alpha;
		tw.SnapIfInstant();
		return tw;
	}
}
