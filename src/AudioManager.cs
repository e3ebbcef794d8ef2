/*
 * Keeps two shared audio sources, one for background music and one for effects, and plays clips
 * through them or through a caller's source. The effect and music switches are loaded from
 * PlayerPrefs in Awake and written back when changed, so they persist between sessions. Music
 * requests are skipped when the requested id is already the current one, and StopBGM clears that
 * id so the same track can start again.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static string audio_effect_plane = "plan";
	public static string audio_effect_step = "step";
	public static string audio_effect_airdrop = "airdrop";
	public static string audio_effect_alert = "alert";
	public static string audio_effect_gunpickup = "gunpickup";
	public static string audio_effect_itempickup = "itempickup";
	public static string audio_effect_jump = "jump";
	public static string audio_effect_reload = "reload";
	public static string audio_effect_blink = "blink";

	/// <summary>
	/// Looping music source; PlayBGM and StopBGM are its only users here.
	/// </summary>
	public AudioSource mAudioBGM;
	/// <summary>
	/// Shared effect source; each new clip replaces the previous one.
	/// </summary>
	public AudioSource mAudioEffect;
	/// <summary>
	/// Zero means no track is current, so PlayBGM(0) returns at once until another id has been
	/// played.
	/// </summary>
	private int mCurrentBgmId = 0;
	private bool mIsPlayEffectSound = true;
	private bool mIsPlayMainBGM = true;

	private void Awake()
	{
		// The keys must match those written by the setters below. Any stored nonzero value reads
		// as true, so a stored 2 still enables sound.
		if(PlayerPrefs.HasKey("isPlayEffectSound"))
		{
			mIsPlayEffectSound = PlayerPrefs.GetInt("isPlayEffectSound") == 0 ? false : true;
		}
		if(PlayerPrefs.HasKey("mIsPlayMainBGM"))
		{
			mIsPlayMainBGM = PlayerPrefs.GetInt("mIsPlayMainBGM") == 0 ? false : true;
		}
	}

	public bool isPlayEffectSound
	{
		get { return mIsPlayEffectSound; }
		set {
			mIsPlayEffectSound = value;
			PlayerPrefs.SetInt("isPlayEffectSound", mIsPlayEffectSound ? 1 : 0);
			PlayerPrefs.Save();
		}
	}

	public bool isPlayMainBGM
	{
		get { return mIsPlayMainBGM; }
		set {
			// Writing the same value again is ignored, so nothing is saved and no window opens.
			if (mIsPlayMainBGM != value) {
				mIsPlayMainBGM = value;
				PlayerPrefs.SetInt("mIsPlayMainBGM", mIsPlayMainBGM ? 1 : 0);
				PlayerPrefs.Save();
				Common.ui.OpenWindowNeedToDO();
			}
		}
	}


	public void PlayAudioEffectSound(AudioClip clip)
	{
		if(!isPlayEffectSound)
		{
			return;
		}
		
		if(clip == null )
		{
			return;
		}
		
		mAudioEffect.clip = clip;
		mAudioEffect.loop = false;
		mAudioEffect.Play();
	}
	
	public void StopPlayAudioEffectSound()
	{
		mAudioEffect.Stop();
	}
	
	public void PlaySoundWithAudioSource(AudioSource audio, AudioClip clip ,bool isLoop, bool notinterrupt)
	{
		if(!isPlayEffectSound)
		{
			return;
		}
		
		if(clip == null)
		{
			return;
		}
		
		// The loop flag is set in both branches, but PlayOneShot does not loop.
		audio.loop = isLoop;
		if(!notinterrupt)
		{
			audio.clip = clip;
			audio.Play();
		}
		else
		{
			// PlayOneShot layers the clip over whatever the source is already playing and leaves
			// its assigned clip unchanged.
			audio.PlayOneShot(clip);
		}
	}
	
	public void StopSound(AudioSource audio)
	{
		audio.Stop();
	}
	
	public void PlayBGM(int id)
	{
		if(id == mCurrentBgmId)
		{
			return;
		}
		
		AudioClip clip = Common.res.GetSound(id);
		
		if(clip == null)
		{
			return;
		}

		mAudioBGM.clip = clip;
		mAudioBGM.loop = true;
		mAudioBGM.volume = 0.2f;
		mAudioBGM.PlayDelayed(0.1f);
		// The id is recorded only after a clip was found, so a failed lookup leaves the previous
		// track current.
		mCurrentBgmId = id;
	}
	
	public void StopBGM()
	{
		mCurrentBgmId = 0;
		mAudioBGM.Stop();
	}
}
