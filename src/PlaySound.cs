/*
 * Drives four AudioSources from the static flags of MyAudioSettings. The click plays only when
 * soundEffects is 1, the music plays when background is 1 and stops otherwise, and the plane and
 * fly sounds are muted only when soundEffects is 0. Start applies every flag but the click once.
 */
using UnityEngine;

/// <summary>
/// The Menu's sounds, following MyAudioSettings.
/// </summary>
public class PlaySound : MonoBehaviour {

	public static PlaySound instance;

	public AudioSource button_click;
	public AudioSource bg_music;
	public AudioSource plane_sound;
	public AudioSource fly_sound;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		BgMusicCheck ();
		PlaneSoundCheck ();
		flySoundCheck ();
	}

	public void PlayButtonSound ()
	{
		if (MyAudioSettings.soundEffects == 1)
		{
			button_click.Play ();
		}
	}

	public void BgMusicCheck ()
	{
		if (MyAudioSettings.background == 1)
		{
			bg_music.Play ();
		}
		else
		{
			bg_music.Stop ();
		}
	}

	public void PlaneSoundCheck ()
	{
		plane_sound.mute = MyAudioSettings.soundEffects == 0;
	}

	public void flySoundCheck ()
	{
		fly_sound.mute = MyAudioSettings.soundEffects == 0;
	}
}
