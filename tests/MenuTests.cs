/*
 * Walks the splash and menu scenes: startup sdk calls and the splash delay, first-launch prefs,
 * screens reached by buttons and the Escape key with their animation delays, sound settings saved
 * in PlayerPrefs and read back on reload, and the camera, blinking sprite and self-hiding panel
 * over many 0.02 s frames. The sdk lines given to Start set replies that decide, for example, the
 * ad timer, whether the telephone shows and when a panel hides.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void Startup_keeps_the_sdk_bridge_and_loads_the_menu_after_the_splash_delay ()
	{
		// The 106 reply 3,30 sets ad50timer to 30; sdk 500 is called with strNull within 0.1 s,
		// the splash still runs at 6.95 s and the menu is up by 7.2 s with the same UnityCallSDK.
		Start ("sdk 106 3,30");
		// DoneWatching saved before startup makes the VideoAd report watched once the menu is up.
		PlayerPrefs.SetInt ("DoneWatching", 0);
		Run ("wait 0.1");
		Assert.True (Called ("500"));
		Assert.Contains ("500,500,strNull", com.obritra.sdk.U3dPlugin.calls);
		Assert.True (Active ("UnityCallSDK"));
		Assert.Equal (30, UnityCallSDK.Instance.ad50timer);
		Assert.False (VideoAd.instance.show);
		Run ("wait 6.85");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Slider slider = Obj ("Slider").GetComponent<Slider> ();
		Run ("wait 0.25");
		Assert.Equal (0.9f, slider.value, 3);
		// The slider tests false, so it was destroyed with the splash scene after reaching 0.9.
		Assert.False (slider);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Same (UnityCallSDK.Instance, Obj ("UnityCallSDK").GetComponent<UnityCallSDK> ());
		Assert.True (Active ("VideoAd"));
		Assert.True (VideoAd.instance.watched);
	}

	[Fact]
	public void LoadSplash_opens_the_menu_at_once ()
	{
		// LoadSplash at 0.1 s brings up the menu within 0.02 s instead of after the splash delay.
		Start ("wait 0.1", "click LoadSplash", "wait 0.02");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_opens_with_first_launch_keys_saved_settings_and_level_1 ()
	{
		// A 100 reply of 3 shows the telephone, while 1 in the next test hides it; a saved SFX of
		// 0 shows soundOff.
		Start ("sdk 100 3");
		PlayerPrefs.SetInt ("SFX", 0);
		ToMenu ();
		Assert.Equal ("true", PlayerPrefs.GetString ("AdStatus"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_Unlocked"));
		Assert.True (PlayerPrefs.HasKey ("level_played"));
		Assert.True (Active ("telephone"));
		Assert.True (Active ("soundOff") || Obj ("soundOff").activeSelf);
		Assert.False (Obj ("soundOn").activeSelf);
		Assert.True (Obj ("musicOn").activeSelf);
		Assert.True (Obj ("level1_selected").activeSelf);
		Assert.Equal ("1", Text ("level_Number_Text"));
		Assert.Equal ("关卡价格 : 50000", Text ("missions_Text"));
		Assert.True (Obj ("bg_music").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void Telephone_stays_hidden_for_other_replies ()
	{
		Start ("sdk 100 1");
		ToMenu ();
		Assert.False (Obj ("telephone").activeSelf);
	}

	[Fact]
	public void Continuing_a_level_opens_the_store_and_the_slider_after_a_second ()
	{
		Start ();
		Game_Manager.isLevel_Continue = true;
		ToMenu ();
		Assert.True (Active ("Store"));
		Assert.False (Active ("menu"));
		Assert.False (Active ("container_Slider"));
		Run ("wait 1.04");
		Assert.True (Active ("container_Slider"));
	}

	[Fact]
	public void Menu_navigation_follows_the_screens_and_their_timings ()
	{
		Start ();
		ToMenu ();
		// Each screen change waits about a second for its animation; play runs menu_anim backwards
		// at speed -1 before the store opens.
		Run ("click play", "wait 0.02");
		Assert.Equal (-1, Obj ("menu").GetComponent<Animation> () ["menu_anim"].speed);
		Run ("wait 0.98");
		Assert.True (Active ("Store"));
		Assert.False (Active ("menu"));
		Assert.True (Active ("Loading_temp"));
		Assert.False (Active ("container_Slider"));
		Run ("wait 1.02");
		Assert.True (Active ("container_Slider"));
		Run ("wait 1");
		Assert.False (Active ("Loading_temp"));
		Run ("click select_level_dialogue");
		Assert.True (Active ("levelsDialogue"));
		Assert.True (Active ("plane_acessary0"));
		Assert.False (Active ("plane_acessary1"));
		Run ("click levelToMenu", "wait 1.02");
		Assert.True (Active ("Store"));
		Run ("click storeToMenu", "wait 1.02");
		Assert.True (Active ("menu"));
		Assert.True (Active ("static_plane"));
		Assert.True (Active ("store_plane0"));
		Run ("click setting");
		Assert.True (Active ("settingDialogue"));
		Run ("click backToMenu", "wait 1.02");
		Assert.False (Active ("settingDialogue"));
		Run ("click store_View", "wait 1.02");
		Assert.True (Active ("Store"));
		Assert.True (Active ("bg_Store_Sprite"));
		// yesButton on the prompt reached from storeToMenu ends the game.
		Run ("click storeToMenu", "wait 1.02", "click yesButton");
		Assert.True (Engine.quit);
	}

	[Theory]
	[InlineData ("levels", "levelsDialogue", "Store")]
	[InlineData ("panel", "video_panel", "levelsDialogue")]
	[InlineData ("store", "Store", "menu")]
	[InlineData ("settings", "settingDialogue", "menu")]
	[InlineData ("dialogue", "inapp_cash_dialogue", "menu")]
	[InlineData ("life", "ad_life_dialogue", "levelsDialogue")]
	public void Escape_goes_back_from_each_screen_then_the_back_key_quits (string screen, string closed, string shown)
	{
		Start ();
		ToMenu ();
		if (screen == "levels" || screen == "panel" || screen == "life")
			ToLevels ();
		if (screen == "panel")
			Run ("click level2_Button");
		if (screen == "life")
			Obj ("ad_life_dialogue").SetActive (true);
		if (screen == "store")
			Run ("click store_View");
		if (screen == "settings")
			Run ("click setting");
		if (screen == "dialogue")
			Obj ("inapp_cash_dialogue").SetActive (true);
		// The 4.1 s wait lets the self-hiding panel finish first; one frame after Escape the game
		// has not quit, but 1.1 s later the screen has gone back and quit is set, so Frames drives
		// these frames because the host stops at Quit.
		Run ("wait 4.1", "key Escape", "wait 0.02");
		Assert.False (Engine.quit);
		Frames (1.1f);
		Assert.False (Active (closed));
		Assert.True (Active (shown));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Sound_and_music_buttons_save_the_settings_both_ways_and_PlaySound_applies_them ()
	{
		Start ();
		ToMenu ();
		Run ("click setting", "click MenuSound_click(false)", "click MenuMusic_click(false)");
		Assert.Equal ((0, 0), (PlayerPrefs.GetInt ("SFX"), PlayerPrefs.GetInt ("BackgroundSound")));
		Assert.True (Obj ("soundOff").activeSelf && Obj ("musicOff").activeSelf);
		Assert.True (Obj ("plane_sound").GetComponent<AudioSource> ().mute);
		Assert.True (Obj ("fly_sound").GetComponent<AudioSource> ().mute);
		Assert.False (Obj ("bg_music").GetComponent<AudioSource> ().isPlaying);
		// Stopped by hand so that the check after backToMenu only sees a new play.
		Obj ("button_click").GetComponent<AudioSource> ().Stop ();
		Run ("click sound", "click music", "click backToMenu");
		Assert.True (Obj ("soundOff").activeSelf);
		Assert.False (Obj ("musicOn").activeSelf);
		Assert.False (Obj ("button_click").GetComponent<AudioSource> ().isPlaying);

		// Set to 1 so that reloading the menu must read the saved zeros back.
		MyAudioSettings.soundEffects = MyAudioSettings.background = 1;
		Run ("wait 1.02", "click startLevel", "wait 0.2");
		Assert.Equal ((0, 0), (MyAudioSettings.soundEffects, MyAudioSettings.background));
		Assert.True (Obj ("soundOff").activeSelf && Obj ("musicOff").activeSelf);
		Assert.False (Obj ("bg_music").GetComponent<AudioSource> ().isPlaying);

		Run ("click setting", "click MenuSound_click(true)", "click MenuMusic_click(true)");
		Assert.Equal ((1, 1), (PlayerPrefs.GetInt ("SFX"), PlayerPrefs.GetInt ("BackgroundSound")));
		Assert.False (Obj ("plane_sound").GetComponent<AudioSource> ().mute);
		Assert.True (Obj ("bg_music").GetComponent<AudioSource> ().isPlaying);
		Run ("click backToMenu");
		Assert.True (Obj ("button_click").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void Menu_camera_drifts_inside_its_band_looking_at_the_plane_and_a_swipe_turns_it ()
	{
		Start ();
		ToMenu ();
		Transform camera = Obj ("Main Camera").transform;
		float min = 1000, max = 0;
		// 1500 frames of 0.02 s, 30 s of drift, bound the camera's x to about 283 to 307.
		for (int i = 0; i < 1500; i++) {
			Run ("wait 0.02");
			min = Math.Min (min, camera.position.x);
			max = Math.Max (max, camera.position.x);
		}
		Assert.InRange (min, 282f, 284f);
		Assert.InRange (max, 306f, 308f);
		Assert.True (Faces (camera, Obj ("static_plane").transform));
		// A 40-pixel swipe to the left moves the camera toward larger x over the next 0.5 s, one
		// to the right toward smaller x.
		Run ("touch 640 300 Began 0", "wait 0.02", "touch 600 300 Moved 0", "wait 0.02", "touch 600 300 Ended 0", "wait 0.02");
		float x = camera.position.x;
		Run ("wait 0.5");
		Assert.True (camera.position.x > x);
		Run ("touch 640 300 Began 0", "wait 0.02", "touch 680 300 Moved 0", "wait 0.02", "touch 680 300 Ended 0", "wait 0.02");
		x = camera.position.x;
		Run ("wait 0.5");
		Assert.True (camera.position.x < x);
	}

	[Fact]
	public void Blinking_sprite_toggles_every_027_seconds ()
	{
		Start ();
		ToMenu ();
		SpriteRenderer sprite = Obj ("blink").GetComponent<SpriteRenderer> ();
		bool shown = sprite.enabled;
		// Waits for one toggle, then counts frames to the next: 13 or 14 frames of 0.02 s is 0.26
		// to 0.28 s.
		while (sprite.enabled == shown)
			Run ("wait 0.02");
		int frames = 0;
		for (; sprite.enabled != shown; frames++)
			Run ("wait 0.02");
		Assert.InRange (frames, 13, 14);
	}

	[Fact]
	public void Auto_hiding_panel_hides_after_four_seconds_on_escape_or_through_sdk_113 ()
	{
		Start ();
		ToMenu ();
		GameObject panel = Obj ("Loading_temp");
		panel.SetActive (true);
		// The panel is still up at 3.9 s and hidden by 4.04 s; Escape hides it early, and with sdk
		// 113 replying 1, showing it calls sdk 113 and hides it a frame later.
		Run ("wait 3.9");
		Assert.True (panel.activeSelf);
		Run ("wait 0.14");
		Assert.False (panel.activeSelf);
		panel.SetActive (true);
		Run ("wait 0.5", "key Escape", "wait 0.02");
		Assert.False (panel.activeSelf);
		Start ("sdk 113 1");
		ToMenu ();
		Obj ("Loading_temp").SetActive (true);
		Assert.True (Called ("113"));
		Run ("wait 0.02");
		Assert.False (Obj ("Loading_temp").activeSelf);
	}
}
