/*
 * Runs the main menu scene: the main menu, store, level selection and settings panels, and moves
 * between them by playing a clip backward and then swapping objects one second later with Invoke.
 * Level progress lives in the PlayerPrefs keys "level_Unlocked" and "level_played". Awake reads
 * them, and watch_video writes them when a level is bought for 50000 of Store_Manager's
 * health_val. Each of the six level buttons sets level_number, refreshes the panel, types out the
 * objective text with a coroutine and enables or disables the start button. load_level then shows
 * loading and, two seconds later, passes level N to sliderMgr as slider N + 1. Escape is read in
 * Update and steps back one panel, or reaches play_quit from the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Menu_Manager : MonoBehaviour {
	
	/// <summary>
	/// Set in Start, not Awake, so it stays null until this object's Start has run.
	/// </summary>
	public static Menu_Manager instance;
	
		//BOOLS
	bool isSound = true;
	/// <summary>
	/// isSound and isMusic are flipped only by sound() and music(), which swap the icons; they
	/// start true and are not loaded from MyAudioSettings.
	/// </summary>
	bool isMusic = true;
	/// <summary>
	/// Toggled by each accepted Escape press. The main-menu branch leaves it true, so the next
	/// Escape goes to play_quit.
	/// </summary>
	bool isEscape;
	public GameObject store_manager_;
	public GameObject player;
	public GameObject static_plane;
	public GameObject menu;
	
		//level Selection
	public GameObject levelsDialogue;
	
		//level Selection comp
	public GameObject[] levels_buttons;
	public GameObject[] levels_disable_buttons;
	public Text missions_Text;
	public GameObject[] plane_images;
	
public	GameObject settingDialogue;
	
		//Sound and Music
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject musicOn;
	public GameObject musicOff;
	
		//Store Animation Camera
	public GameObject store_obj;
	public GameObject bg_Menu_Sprite;
	public GameObject bg_Store_Sprite;
	
		//EXTRAS
	public bool deletePrefs;
	public bool unlock_All_levels;
	
		//INTs
	int level_number = 1;
	int levelUnlocked;
	/// <summary>
	/// Static so other scripts can read it. It is true while the store or level flow is shown, and
	/// false again after backToMenu, levelToMenu or storeToMenu.
	/// </summary>
	public static bool isPlay;
	/// <summary>
	/// Highest unlocked level, cached from "level_Unlocked". The level buttons compare it against
	/// level_number, the selected level from 1 to 6.
	/// </summary>
	int level_unlocked = 1;
	
		//Start Button
	public GameObject start;
	public GameObject start_disable;
	
		//locked levels
	public GameObject locked_levels;
	
		//loading
	public GameObject loading;
	public GameObject temploading;
	
		//Level Number Text
	public Text level_Number_Text;
	
		//animations
	Animation menu_ani;
	Animation store_ani;
	Animation level_ani;
	Animation setting_ani;
	
		//slider
	public GameObject container_Slider;
	
		//Dialogues Life & Cash
	public GameObject health_dialogue;
	public GameObject inapp_cash_dialogue;
	public GameObject ad_life_dialogue;
	
		//MISSIONS
	public string[] all_objective_text;
	string[] obj_text;
	string[] empty_array;
	public Text[] mission;
	
		//Bools
	bool anim_played =true;
	/// <summary>
	/// Mirrors "level_played". Level N shows the price and checks health only when this equals N -
	/// 1.
	/// </summary>
	int level_played;
	
		//Video show once
	public GameObject video_panel;
	public static bool is_videoForlevel;
	public static bool show_Admob_Once = true;
	
		//Damping
	public float letterPause = 0.2f;
	
	
		//telephone
	public GameObject telephone;
	
		//alert
	public GameObject alert_cash;
	public GameObject cash_not_dialogue;
	public GameObject cash_not_enough;
	//Awake called before Start
	void Awake ()
	{
		//Store default level unlocked value
		if (!PlayerPrefs.HasKey ("AdStatus"))
		{
			PlayerPrefs.SetString ("AdStatus", "true");
			
		}
		if (!PlayerPrefs.HasKey ("level_Unlocked"))
		{
			PlayerPrefs.SetInt ("level_Unlocked", 1);
		}
		
		//in case you want to unlock all levels
		if (unlock_All_levels)
		{
			// While the flag is set, this overwrites stored progress on every launch. 6 is above
			// 3, so level_unlocked_refresh also hides locked_levels.
			PlayerPrefs.SetInt ("level_Unlocked", 6);
		}
		
		//LEVEL PLAYED; JUST LIKE SELECTED= selected/played became one variable name level_played
		if (!PlayerPrefs.HasKey ("level_played"))
		{
			// level_played is still 0 here, so a first launch stores 0. load_level and
			// level_selection_panel read 0 as "level 1 is the one being played".
			PlayerPrefs.SetInt ("level_played", level_played);
		}
		level_played = PlayerPrefs.GetInt ("level_played");
		
		level_unlocked_refresh ();
		
		store_ani = store_obj.GetComponent<Animation> ();
		level_ani = levelsDialogue.GetComponent<Animation> ();
		setting_ani = settingDialogue.GetComponent<Animation> ();
		menu_ani = menu.GetComponent<Animation> ();
		// Assigns the same array by reference, not a copy, so print_text reads the inspector's
		// objective texts.
		obj_text = all_objective_text;
	}
	
	/// <summary>
	/// Reloads level_unlocked from prefs and resets the level label to "1". locked_levels is hidden
	/// only above 3: with 3 unlocked it stays shown, with 4 it hides.
	/// </summary>
	public void level_unlocked_refresh ()
	{
		if (PlayerPrefs.HasKey ("level_Unlocked"))
		{
			level_unlocked = PlayerPrefs.GetInt ("level_Unlocked");
			level_Number_Text.text = "1";
			
			
			if (level_unlocked > 3)
			{
				locked_levels.SetActive (false);
			}
		}
	}
	// Use this for initialization
	void Start ()
	{
		// Only the first comma-separated field of the SDK reply is checked: "2" or "3" shows
		// telephone, and any other value hides it.
		string[] strArray = UnityCallSDK.U3dCallSDKReturnString ("100", "100").Split(',');
		if ((strArray[0] == "2") || (strArray[0] == "3")) {
			telephone.SetActive(true);
		} else {
			telephone.SetActive(false);
		}
		
		instance = this;
		//Time scale resume as soon as you come to start screen
		Time.timeScale = 1;
		
		level_number = 1;
		
		isEscape = false;
		
		isPlay = false;
		
		is_videoForlevel = false;
		
		// The icons follow the persisted flags (1 on, 0 off). Any other value leaves both icons as
		// they were placed in the scene.
		if (MyAudioSettings.background == 1)
		{
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		}
		
		else if (MyAudioSettings.background == 0)
		{
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}
		
		if (MyAudioSettings.soundEffects == 1)
		{
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}
		
		else if (MyAudioSettings.soundEffects == 0)
		{
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
		
		// When returning from a level with isLevel_Continue set, the menu is skipped and the store
		// opens directly, like play() but without the menu animation.
		if (Game_Manager.isLevel_Continue)
		{
			menu.SetActive (false);
			store_obj.SetActive (true);
			
			isPlay = true;
			
			static_plane.SetActive (false);
			Store_Manager.instance.plane_price_refresh ();
			Invoke ("activate_container_Slider", 1.01f);
		}
		
		else
		{
			level_selection_panel ();
		}
		
		// Runs right after the Invoke above, so the slider stays hidden until
		// activate_container_Slider fires 1.01 s later.
		container_Slider.SetActive (false);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		hideAdmobInt ();
		//hide Interstitial Ad if Out-side Video-Ad shown
		Invoke ("hideAdmobInt", 0.5f);
		showAdmobBanner ();
	}
	
	void showAdmobBanner(){
	}
	
	void hideAdmobBanner(){
	}
	void hideAdmobInt(){
	}
	
	void showAdmobInterstitial(){
		if (PlayerPrefs.GetString("AdStatus").Equals("true"))
		{
		}
	}
	
	void show_Mediation(){
		if (PlayerPrefs.GetString("AdStatus").Equals("true"))
		{
		}
	}
	

	
	// Update is called once per frame
	void Update()
	{
		// While this inspector flag is on, every frame wipes all PlayerPrefs, including unlock
		// progress and audio settings.
		if (deletePrefs)
		{
			PlayerPrefs.DeleteAll();//_ Player preferences are deleted
		}
		
		// anim_played blocks more Escape presses until anim_played_set runs two seconds later,
		// which lets the reversed clips and their one-second Invokes finish first.
		if (Input.GetKeyDown(KeyCode.Escape) && anim_played)
		{
			// Every branch below except the main-menu one flips isEscape back. From any inner
			// panel, the next Escape therefore steps back again instead of quitting.
			isEscape = !isEscape;
			
			anim_played = false;
						
			if (isEscape)
			{
				if (menu.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
				{
					ad_life_dialogue.SetActive (false);
					inapp_cash_dialogue.SetActive (false);
					
					menu_ani ["menu_anim"].speed = -1;
					menu_ani ["menu_anim"].time = menu_ani ["menu_anim"].length;
					
					menu_ani.Play ("menu_anim");
					Invoke ("play_click_anim_active", 1);
					
					showAdmobBanner ();
				}
				
				else if (levelsDialogue.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
				{
					isEscape = !isEscape;
					
					// From level selection, Escape first closes the purchase panel if it is open;
					// otherwise it returns to the store through level_2_menu.
					if (video_panel.activeSelf)
					{
						close_videoPanel ();
					} 
					
					else
					{	level_2_menu ();
						ad_life_dialogue.SetActive (false);
						inapp_cash_dialogue.SetActive (false);
					}
					
				}
				
				else if (store_obj.activeInHierarchy && !inapp_cash_dialogue.activeSelf && !ad_life_dialogue.activeSelf && !temploading.activeSelf)
				{
					isEscape = !isEscape;
					storeToMenu_anim_play ();
					inapp_cash_dialogue.SetActive (false);
					ad_life_dialogue.SetActive (false);
				}
				
				else if (settingDialogue.activeInHierarchy)
				{
					isEscape = !isEscape;
					back_2_menu ();
				}
				
				else if (inapp_cash_dialogue.activeSelf)
				{
					isEscape = !isEscape;
					inapp_cash_dialogue.SetActive (false);
				}
				
				else if (temploading.activeSelf)
				{
					isEscape = !isEscape;
					temploading.SetActive (false);
				}
				
				// This check sits outside the else-if chain. If the settings, cash-dialogue or
				// temploading branch has already flipped isEscape and this dialogue is also open,
				// the second flip leaves isEscape true.
				if (ad_life_dialogue.activeSelf)
				{
					isEscape = !isEscape;
					ad_life_dialogue.SetActive (false);
				}
				
			}
			
			else //QUIT GAME
			{
				play_quit ();
			}
			
			Invoke ("anim_played_set", 2);
		}
	}
	
	void play_click_anim_active()
	{
		
	}
	//show applovin version
	void show_applovinVid(){
		if (PlayerPrefs.GetString("AdStatus").Equals("true"))
		{
			
		}
	}
	
	void anim_played_set()
	{
		anim_played = true;
	}
	
	//quit
	void play_quit()
	{
		
	}
	
	//quit dialogue anim reverse
	void quit_reverse_anim ()
	{
	
	}

	/// <summary>
	/// Timeline from the tap: the menu clip reverses at once, the interstitial is called at 1.2 s,
	/// delay_play swaps the menu for the store at 1 s, temploading covers 1 s to 3 s, and the
	/// slider appears at 2.01 s. Escape stays locked for 4 s.
	/// </summary>
	public void play()
	{
		click_sound ();
		
		isPlay = true;
		
		anim_played = false;
		Invoke ("anim_played_set", 4);
		
		static_plane.SetActive (false);
		Store_Manager.instance.plane_price_refresh ();
		
		play_click_anim ();
		
		Invoke ("activate_container_Slider", 2.01f);
		
		Invoke ("activate_temploading", 1);
		Invoke ("deactivate_temploading", 3);
		
		Invoke ("showAdmobInterstitial",1.2f);
	}
	
	void activate_container_Slider ()
	{
		container_Slider.SetActive (true);
	}
	
	/// <summary>
	/// Schedules delay_play, then plays the menu clip backward from its end. delay_play restores
	/// speed 1 so a later forward play runs normally.
	/// </summary>
	void play_click_anim ()
	{
		Invoke ("delay_play", 1);
		menu_ani ["menu_anim"].speed = -1;
		menu_ani ["menu_anim"].time = menu_ani ["menu_anim"].length;
		menu_ani.Play ("menu_anim");
	}
	
	void delay_play ()
	{
		
		menu.SetActive (false);
		
		store_obj.SetActive (true);
		
		menu_ani ["menu_anim"].speed = 1;
	}
	
	//play button when tapped
	public void select_level_dialogue()
	{
		click_sound ();
		
		// Swaps the store for level selection with no animation; level_2_menu later reverses this
		// with one.
		store_obj.SetActive (false);
		levelsDialogue.SetActive (true);
		Store_Manager.instance.active_plane_acessaries();
	}
	
	public void more ()
	{
		click_sound ();
	}

	public void share ()
	{
		click_sound ();
	}

	public void fbShare ()
	{
		click_sound ();
	}

	public void link_modrenGalaxy ()
	{
		click_sound ();
	}
	
	public void link_VrXracer ()
	{
		click_sound ();
	}
	
	public void setting ()
	{
		click_sound ();
		
		menu.SetActive (false);
		settingDialogue.SetActive (true);
		
		showAdmobBanner ();
	}
	
	/// <summary>
	/// Follows the same menu-to-store path as play(), but also swaps the background sprites, skips
	/// temploading and the interstitial, and locks Escape for only two seconds.
	/// </summary>
	public void store_View()
	{
		click_sound ();
		
		isPlay = true;
		
		anim_played = false;
		Invoke ("anim_played_set", 2);

		play_click_anim ();
		bg_Store_Sprite.SetActive(true);
		bg_Menu_Sprite.SetActive(false);
		Store_Manager.instance.plane_price_refresh ();

		Invoke ("activate_container_Slider", 2.01f);
	}
	
	
	public void backToMenu()
	{
		click_sound ();
		
		// Reset so that the next Escape starts from the non-quit state.
		isEscape = false;
		
		back_2_menu ();
		static_plane.SetActive (true);
		
		isPlay = false;
	
	}
	
	/// <summary>
	/// Reverses "setting_anim 1". One second later, back_2_menu_anim shows the menu, hides both the
	/// levels and settings panels, and restores speed 1.
	/// </summary>
	void back_2_menu ()
	{
		setting_ani ["setting_anim 1"].speed = -1;
		setting_ani ["setting_anim 1"].time = setting_ani ["setting_anim 1"].length;
		
		setting_ani.Play ("setting_anim 1");
	
		Invoke ("back_2_menu_anim", 1);
	}
	
	void back_2_menu_anim ()
	{
		menu.SetActive(true);
		
		levelsDialogue.SetActive(false);
		settingDialogue.SetActive(false);
		
		setting_ani ["setting_anim 1"].speed = 1;
	}
	
	public void levelToMenu()
	{
		click_sound ();
		
		isEscape = false;
		
		level_2_menu ();
		static_plane.SetActive (true);
		
		isPlay = false;
	}
	
	/// <summary>
	/// Returns from level selection to store_obj: the clip plays backward, and
	/// level_2_menu_activation swaps the panels after one second.
	/// </summary>
	void level_2_menu ()
	{
		level_ani ["levels_anim"].speed = -1;
		level_ani ["levels_anim"].time = level_ani ["levels_anim"].length;
		
		level_ani.Play ("levels_anim");
		
		Invoke ("level_2_menu_activation", 1);
	}
	
	void level_2_menu_activation ()
	{
		levelsDialogue.SetActive (false);
		store_obj.SetActive (true);

		level_ani ["levels_anim"].speed = 1;
	}
	
	public void storeToMenu()
	{
		click_sound ();
		
		storeToMenu_anim_play ();
		bg_Store_Sprite.SetActive(false);
		bg_Menu_Sprite.SetActive(true);
		
		static_plane.SetActive (true);
		// Runs while the store clip is still reversing; store_2_menu swaps the store for the menu
		// a second later.
		Store_Manager.instance.enable_plane_OnBack ();
		
		isPlay = false;
	}
	
	void storeToMenu_anim_play ()
	{
		// The Invoke is scheduled before the clip starts. Both use the same one-second length, so
		// the panel swap lands as the reversed clip ends.
		Invoke ("store_2_menu", 1);
		
		store_ani ["store_anim"].speed = -1;
		store_ani ["store_anim"].time = store_ani ["store_anim"].length;
		
		store_ani.Play ("store_anim");
	}
	
	void store_2_menu ()
	{
		store_obj.SetActive (false);
		
		menu.SetActive (true);

		store_ani ["store_anim"].speed = 1;
	}
	
	public void noButton()
	{
		click_sound ();
		// Cleared so the next Escape starts a fresh back-or-quit cycle.
		isEscape = false;
		
		play_quit ();
	}
	
	
	public void yesButton()
	{
		click_sound ();
		
		Application.Quit();
	}
	
	public void startLevel()
	{
		// Requires an active object named "SliderMgr" with a sliderMgr component. Slider 1 comes
		// before the level sliders, which level1 to level6 map to 2 to 7.
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
	}
	
	
	public void sound()
	{
		// Only swaps the icons; unlike MenuSound_click, it touches neither MyAudioSettings nor
		// prefs.
		isSound = !isSound;
		if (isSound)
		{
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}
		
		else
		{
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
	}
	
	public void music()
	{
		isMusic = !isMusic;
		
		if (isMusic)
		{
			musicOff.SetActive (false);
			musicOn.SetActive (true);
		}
		
		else
		{
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}
	}
	
	public void MenuSound_click (bool status)
	{
		soundOff.SetActive (!status);
		soundOn.SetActive (status);
		
		if (status)
		{
			// The value set first is the opposite of the wanted one, because the toggle stores 1
			// minus it. With status true: 0 is set, 1 is stored in "SFX" and returned, so
			// soundEffects ends at 1.
			MyAudioSettings.soundEffects = 0;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings ();
		}
		
		else
		{
			MyAudioSettings.soundEffects = 1;
			MyAudioSettings.soundEffects = MyAudioSettings.ToggleSaveSoundEffectsSettings ();
		}
		
		PlaySound.instance.PlaneSoundCheck ();
		PlaySound.instance.flySoundCheck ();
	}
	
	public void MenuMusic_click (bool status)
	{
		musicOff.SetActive (!status);
		musicOn.SetActive (status);
		
		if (status)
		{
			// Same inversion as MenuSound_click: status true sets 0, and "BackgroundSound" is
			// saved and returned as 1.
			MyAudioSettings.background = 0;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings ();
		}
		
		else
		{
			MyAudioSettings.background = 1;
			MyAudioSettings.background = MyAudioSettings.ToggleSaveBackgroundSoundSettings ();
		}
		
		PlaySound.instance.BgMusicCheck ();
	}
	
	//comp_CHOOSE LEVEL AND PLANE BUTTONS
	public void level1_Button ()
	{
		level_number = 1;
		
		level_Number_Text.text = level_number + string.Empty;
		
		level_selection_panel ();
		
		obj_text = empty_array;
		obj_text = all_objective_text;
		// Stops any text still typing for a previously tapped level, so only one objective types
		// at a time.
		StopAllCoroutines ();
		StartCoroutine (print_text ());
		
		
		if (level_unlocked >= 1)
		{
			start.SetActive (true);
			start_disable.SetActive (false);
		}
		
		click_sound ();
	}
	
	public void level2_Button ()
	{
		level_number = 2;
		
		level_Number_Text.text = level_number + string.Empty;
		
		level_selection_panel ();
		
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());
		
		
		// Pattern shared by the level buttons: start is enabled once level_unlocked reaches N.
		// Otherwise start is disabled, and the purchase panel opens only when N is the very next
		// level. For example, with 1 unlocked, level 2 opens the panel while level 3 just stays
		// locked.
		if (level_unlocked >= 2)
		{
			start.SetActive (true);
			start_disable.SetActive (false);
		} 
		else 
		{
			start.SetActive (false);
			start_disable.SetActive (true);
			
				if (level_unlocked == 1)
				{
					video_panel.SetActive (true);
				}
		}
		
		click_sound ();
		
	}
	
	public void level3_Button ()
	{
		level_number = 3;
		
		level_Number_Text.text = level_number + string.Empty;
		
		level_selection_panel ();
		
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());
		
		if (level_unlocked >= 3)
		{
			start.SetActive (true);
			start_disable.SetActive (false);

			// Level 3 also hides locked_levels once it is reached, on top of
			// level_unlocked_refresh's rule for counts above 3.
			locked_levels.SetActive (false);
		} 
		else 
		{
			start.SetActive (false);
			start_disable.SetActive (true);
			
				if (level_unlocked == 2)
				{
					video_panel.SetActive (true);
				}
		}
		
		click_sound ();
		
	}
	
	public void level4_Button ()
	{
		level_number = 4;
		
		level_Number_Text.text = level_number + string.Empty;
		
		level_selection_panel ();
		
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());
		
		if (level_unlocked >= 4)
		{
			start.SetActive (true);
			start_disable.SetActive (false);
		} 
		else 
		{
			start.SetActive (false);
			start_disable.SetActive (true);
			
				if (level_unlocked == 3)
				{
					video_panel.SetActive (true);
				}
		}
		
		
		click_sound ();
	}
	
	public void level5_Button ()
	{
		level_number = 5;
		
		level_Number_Text.text = level_number + string.Empty;
		
		level_selection_panel ();
		
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());
		
		
		if (level_unlocked >= 5)
		{
			start.SetActive (true);
			start_disable.SetActive (false);
		} 
		else 
		{
			start.SetActive (false);
			start_disable.SetActive (true);
			
				if (level_unlocked == 4)
				{
					video_panel.SetActive (true);
				}
		}
		
		click_sound ();
	}
	
	public void level6_Button ()
	{
		level_number = 6;
		
		level_Number_Text.text = level_number + string.Empty;
		
		level_selection_panel ();
		
		obj_text = empty_array;
		obj_text = all_objective_text;
		StopAllCoroutines ();
		StartCoroutine (print_text ());
		
		if (level_unlocked >= 6)
		{
			start.SetActive (true);
			start_disable.SetActive (false);
		} 
		else 
		{
			start.SetActive (false);
			start_disable.SetActive (true);
			
				if (level_unlocked == 5)
				{
					video_panel.SetActive (true);
				}
		}
		
		click_sound ();
	}
	
	
	/// <summary>
	/// Types obj_text[level_number - 1] into mission[level_number - 1] one letter at a time. Each
	/// letter waits one frame plus letterPause, so 20 letters at 0.2 s take a little over 4 s. Both
	/// arrays need at least level_number entries.
	/// </summary>
	IEnumerator print_text ()
	{
		// All texts are blanked first so the previously selected level's text does not stay on
		// screen.
		foreach (Text mission_text in mission)
		{
			mission_text.text = string.Empty;	
		}
		
		switch (level_number)
		{
		case 1:
			
			mission [0].gameObject.SetActive (true);
			mission [0].enabled = true;
			
			disable_text ();
			
			// While levelsDialogue is hidden, letters are skipped rather than queued, but the loop
			// keeps waiting. When the panel returns, typing resumes partway through the string.
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission [0].text += letter;
				}
				
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 2:
			mission [1].gameObject.SetActive (true);
			mission [1].enabled = true;
			
			disable_text ();
			
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission [1].text += letter;
				}
				
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 3:
			mission [2].gameObject.SetActive (true);
			mission [2].enabled = true;
			
			disable_text ();
			
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission [2].text += letter;
				}
				
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 4:
			mission [3].gameObject.SetActive (true);
			mission [3].enabled = true;
			
			disable_text ();
			
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission [3].text += letter;
				}
				
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 5:
			mission [4].gameObject.SetActive (true);
			mission [4].enabled = true;
			
			disable_text ();
			
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission [4].text += letter;
				}
				
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		case 6:
			mission [5].gameObject.SetActive (true);
			mission [5].enabled = true;
			
			disable_text ();
			
			foreach (char letter in obj_text[level_number - 1].ToCharArray())
			{
				if (levelsDialogue.activeInHierarchy)
				{
					mission [5].text += letter;
				}
				
				yield return 0;
				yield return new WaitForSeconds(letterPause);
			}
			break;
		}
	}
	
	/// <summary>
	/// Turns off only the Text component of every other mission entry; their GameObjects stay
	/// active.
	/// </summary>
	void disable_text ()
	{
		foreach (Text dis_obj in mission)
		{
			if (dis_obj != mission [level_number - 1])
			{
				dis_obj.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Buttons come in two groups of three: levels 1 to 3 toggle indices 0 to 2, and levels 4 to 6
	/// toggle indices 3 to 5, leaving the other group unchanged. plane_images changes only in case
	/// 1. missions_Text shows the 50000 price only when level_played is N - 1.
	/// </summary>
	void level_selection_panel ()
	{
		switch (level_number)
		{
		case 1:
			levels_buttons [0].SetActive (true);
			levels_buttons [1].SetActive (false);
			levels_buttons [2].SetActive (false);
			
			levels_disable_buttons [0].SetActive (false);
			levels_disable_buttons [1].SetActive (true);
			levels_disable_buttons [2].SetActive (true);
			
			plane_images [0].SetActive (true);
			plane_images [1].SetActive (false);
			plane_images [2].SetActive (false);
			
			if (level_played == 0)
			{		
				missions_Text.text = "关卡价格 : 50000";
			} 
			else 
			{
				missions_Text.text = string.Empty;
			}
			break;
			
		case 2:
			levels_buttons [0].SetActive (false);
			levels_buttons [1].SetActive (true);
			levels_buttons [2].SetActive (false);
			
			levels_disable_buttons [0].SetActive (true);
			levels_disable_buttons [1].SetActive (false);
			levels_disable_buttons [2].SetActive (true);
			
			if (level_played == 1)
			{		
				missions_Text.text = "关卡价格 : 50000";
			} 
			else 
			{
				missions_Text.text = string.Empty;
			}
			break;
			
		case 3:
			levels_buttons [0].SetActive (false);
			levels_buttons [1].SetActive (false);
			levels_buttons [2].SetActive (true);
			
			levels_disable_buttons [0].SetActive (true);
			levels_disable_buttons [1].SetActive (true);
			levels_disable_buttons [2].SetActive (false);
			
			if (level_played == 2)
			{		
				missions_Text.text = "关卡价格 : 50000";
			} 
			else 
			{
				missions_Text.text = string.Empty;
			}
			break;
			
		case 4:
			levels_buttons [3].SetActive (true);
			levels_buttons [4].SetActive (false);
			levels_buttons [5].SetActive (false);
			
			levels_disable_buttons [3].SetActive (false);
			levels_disable_buttons [4].SetActive (true);
			levels_disable_buttons [5].SetActive (true);
			
			if (level_played == 3)
			{		
				missions_Text.text = "关卡价格 : 50000";
			} 
			else 
			{
				missions_Text.text = string.Empty;
			}
			break;
			
		case 5:
			levels_buttons [3].SetActive (false);
			levels_buttons [4].SetActive (true);
			levels_buttons [5].SetActive (false);
			
			levels_disable_buttons [3].SetActive (true);
			levels_disable_buttons [4].SetActive (false);
			levels_disable_buttons [5].SetActive (true);
			
			if (level_played == 4)
			{		
				missions_Text.text = "关卡价格 : 50000";
			} 
			else 
			{
				missions_Text.text = string.Empty;
			}
			break;
			
		case 6:
			levels_buttons [3].SetActive (false);
			levels_buttons [4].SetActive (false);
			levels_buttons [5].SetActive (true);
			
			levels_disable_buttons [3].SetActive (true);
			levels_disable_buttons [4].SetActive (true);
			levels_disable_buttons [5].SetActive (false);
			
			if (level_played == 5)
			{		
				missions_Text.text = "关卡价格 : 50000";
			} 
			else 
			{
				missions_Text.text = string.Empty;
			}
			break;
		}
	}

	/// <summary>
	/// For the next level to buy (level_played == N - 1), it first requires "health_Index" &gt;= 0
	/// and otherwise opens ad_life_dialogue; any other level loads directly. GetInt returns 0 for a
	/// missing key, which passes the check. Loading shows at once, and levelN runs two seconds
	/// later.
	/// </summary>
	public void load_level ()
	{
		
		switch (level_number)
		{
		case 1:
			if (level_played == 0)
			{
				if (PlayerPrefs.GetInt ("health_Index") >= 0)
				{
					activate_loading ();
					Invoke ("level1", 2);
				}
				
				else 
				{
					ad_life_dialogue.SetActive (true);
				}
			} 
			
			else 
			{
				activate_loading ();
				Invoke ("level1", 2);
			}
			break;
		case 2:
			
			if (level_played == 1)
			{
				if (PlayerPrefs.GetInt ("health_Index") >= 0)
				{
					activate_loading ();
					
					Invoke ("level2", 2);
				}
				
				else 
				{
					ad_life_dialogue.SetActive (true);
				}
			} 
			
			else 
			{
				activate_loading ();
				Invoke ("level2", 2);
			}
			break;
		case 3:
			
			if (level_played == 2)
			{
				if (PlayerPrefs.GetInt ("health_Index") >= 0)
				{
					activate_loading ();
					Invoke ("level3", 2);
				}
				
				else 
				{
					ad_life_dialogue.SetActive (true);
				}
			} 
			
			else 
			{
				activate_loading ();
				Invoke ("level3", 2);
			}
			break;
		case 4:
			
			if (level_played == 3)
			{
				if (PlayerPrefs.GetInt ("health_Index") >= 0)
				{
					activate_loading ();
					
					Invoke ("level4", 2);
				}
				
				else 
				{
					ad_life_dialogue.SetActive (true);
				}
			} 
			
			else 
			{
				activate_loading ();
				Invoke ("level4", 2);
			}
			break;
		case 5:
			
			if (level_played == 4)
			{
				if (PlayerPrefs.GetInt ("health_Index") >= 0)
				{
					activate_loading ();
					
					Invoke ("level5", 2);
				}
				
				else 
				{
					ad_life_dialogue.SetActive (true);
				}
			} 
			
			else 
			{
				activate_loading ();
				Invoke ("level5", 2);
			}
			break;
		case 6:
			
			if (level_played == 5)
			{
				if (PlayerPrefs.GetInt ("health_Index") >= 0)
				{
					activate_loading ();
					Invoke ("level6", 2);
				}
				
				else 
				{
					ad_life_dialogue.SetActive (true);
				}
			} 
			
			else 
			{
				activate_loading ();
				Invoke ("level6", 2);
			}
			break;
		}
		
		click_sound ();
	}
	
	void activate_loading ()
	{
		loading.SetActive (true);
	}
	
	void activate_temploading ()
	{
		temploading.SetActive (true);
	}
	
	void deactivate_temploading ()
	{
		temploading.SetActive (false);
	}

	/// <summary>
	/// Level N hands slider N + 1 to sliderMgr; for example, level3 calls enableSlider(4).
	/// </summary>
	public void level1 ()
	{
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(2);
	}

	public void level2 ()
	{
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(3);
	}
	
	public void level3 ()
	{
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(4);
	}
	
	public void level4 ()
	{
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(5);
	}
	
	public void level5 ()
	{
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(6);
	}
	
	public void level6 ()
	{
		GameObject.Find ("SliderMgr").GetComponent<sliderMgr>().enableSlider(7);
	}
	
	/// <summary>
	/// Buys the selected level for 50000 of Store_Manager.health_val, deducted through Update_Life
	/// with a negative amount. On success it unlocks the level and enables start without reloading
	/// the panel.
	/// </summary>
	public void watch_video ()
	{
		if (Store_Manager.instance.health_val >= 50000)
		{
			Store_Manager.instance.Update_Life (-50000);//扣錢 
			

			// This moves both the played and unlocked keys to the bought level, so
			// level_selection_panel's price check now matches the next level.
			PlayerPrefs.SetInt ("level_played", level_number);
			PlayerPrefs.SetInt ("level_Unlocked", level_number);
			
			level_unlocked = level_number;
			level_played = level_number;
			
			video_panel.SetActive (false);
			start.SetActive (true);
			start_disable.SetActive (false);
		} 
		
		else 
		{
			// When funds are short, the first field of the SDK reply picks the response: "2" or
			// "3" shows alert_cash, and "0" or "1" flashes cash_not_dialogue for 0.5 s. Any other
			// value shows nothing.
			string[] strArray = UnityCallSDK.U3dCallSDKReturnString ("2", "2").Split(',');
			if ((strArray[0] == "2") || (strArray[0] == "3")) {
				alert_cash.SetActive(true);
			}
			if ((strArray[0] == "0") || (strArray[0] == "1")) {
				cash_not_dialogue.SetActive(true);
				cash_not_enough.GetComponent<Text>().text= "游戏币不足 !";
				Invoke ("disable_Alert", 0.5f);
			}
		}
	}
	
	public void close_videoPanel ()
	{
		is_videoForlevel = false;
		video_panel.SetActive (false);
	}

	/// <summary>
	/// Hides the short-funds notice and sets its text back to the same string watch_video writes.
	/// </summary>
	void disable_Alert() {
		cash_not_dialogue.SetActive(false);
		cash_not_enough.GetComponent<Text>().text= "游戏币不足 !";
	}
	/// <summary>
	/// Requires PlaySound.instance to exist; every button handler here routes through this call.
	/// </summary>
	void click_sound () {
		PlaySound.instance.PlayButtonSound();
	}
}
