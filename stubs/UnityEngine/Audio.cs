// Stand-in for Unity's audio: AudioSource and AudioClip hold their settings, nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying => false;  // nothing plays, so a sound is never still playing
		public void Play() { }
		public void PlayDelayed(float delay) { }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
	}
}
