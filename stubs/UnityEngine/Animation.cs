// Stand-in for Unity's animation: Animator and its controllers hold their settings, nothing animates.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class RuntimeAnimatorController : Object { }

	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public AnimationClip this[string name] { get => clips.TryGetValue(name, out var c) ? c : null; set => clips[name] = value; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		/// <summary>
		/// A trigger set here stays true for good, unlike Unity, where the transition that uses it
		/// resets it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
	}
}
