// Stand-in for DOTween (DG.Tweening): every tween completes at once, setting its end value.
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween { }

	public class Tweener : Tween { }

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			target.localScale = endValue;
			return new Tweener();
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			target.localScale = new Vector3(endValue, target.localScale.y, target.localScale.z);
			return new Tweener();
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			target.localPosition = endValue;
			return new Tweener();
		}
	}

	public static class TweenSettingsExtensions
	{
		// The tween has already completed, so the callback runs now.
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			action?.Invoke();
			return t;
		}
	}
}
