/*
 * Holds the two audio flags as statics (1 on, 0 off), which Awake loads from "SFX" and
 * "BackgroundSound". Each toggle saves 1 minus the current flag and returns it without changing
 * the static; callers assign the result.
 */
using UnityEngine;

public class MyAudioSettings : MonoBehaviour
{
	public static int background = 1;
	public static int soundEffects = 1;
	
	void Awake ()
	{
		AudioListener.volume = 0;
		
		if (PlayerPrefs.HasKey ("SFX"))
		{
			soundEffects = PlayerPrefs.GetInt ("SFX");
		}
		
		if (PlayerPrefs.HasKey ("BackgroundSound"))
		{
			background = PlayerPrefs.GetInt ("BackgroundSound");
		}
		
		AudioListener.volume = 1;
	}
	
	public static int ToggleSaveSoundEffectsSettings ()
	{
		PlayerPrefs.SetInt ("SFX", (1 - soundEffects));
		PlayerPrefs.Save ();
		return (PlayerPrefs.GetInt ("SFX"));
	}
	
	public static int ToggleSaveBackgroundSoundSettings ()
	{
		PlayerPrefs.SetInt ("BackgroundSound", (1 - background));
		PlayerPrefs.Save ();
		return (PlayerPrefs.GetInt ("BackgroundSound"));
	}
}
