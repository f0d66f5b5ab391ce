// The game's scenes, built in code as Unity would build them from its scene files: named objects, the
// game's scripts with their public fields set as the inspector would, and a Button wired to each
// handler. Objects stand for the art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Six entries, handed to the Menu's Menu_Manager as all_objective_text.
	/// </summary>
	public static readonly string[] objectives = {
		"起飞并绕机场飞行一圈", "穿过所有的圆环", "在时间结束前降落", "跟随领航飞机", "在山谷中低空飞行", "在航母上安全降落"
	};

	// build order: 0 Splash, 1 Menu, 2 to 7 the levels
	public static void Register ()
	{
		// The order of registration sets each scene's build index. All six levels share the one
		// builder, so they differ only in their index and name.
		SceneList.Add ("Splash", splash);
		SceneList.Add ("Menu", menu);
		for (int i = 1; i <= 6; i++)
			SceneList.Add ("Level" + i, level);
	}

	static GameObject obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		// The flag is set after parenting. While a scene is being built, Engine skips activation
		// calls, so this only records the flag; LoadScene then wakes only behaviours whose objects
		// are active in the hierarchy, and the others wake when first activated.
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Names are suffixed from 0: objs ("plane", 7, …) gives plane0 to plane6.
	/// </summary>
	static GameObject[] objs (string name, int count, GameObject parent, bool active = true)
	{
		return Enumerable.Range (0, count).Select (i => obj (name + i, parent, active)).ToArray ();
	}

	static Text text (string name, GameObject parent)
	{
		return obj (name, parent).AddComponent<Text> ();
	}

	/// <summary>
	/// The command "click" finds the button by this name, so the name must be unique among active
	/// objects.
	/// </summary>
	static GameObject button (string name, GameObject parent, Action click)
	{
		GameObject g = obj (name, parent);
		g.AddComponent<Button> ().onClick.AddListener (click);
		return g;
	}

	static GameObject animated (string name, GameObject parent, string clip, bool active)
	{
		GameObject g = obj (name, parent, active);
		g.AddComponent<Animation> ().AddClip (clip);
		return g;
	}

	static void splash ()
	{
		obj ("SDK").AddComponent<UnityCallSDK> ();
		obj ("VideoAd").AddComponent<VideoAd> ();
		StartGameWithoutNothing start = obj ("StartGameWithoutNothing").AddComponent<StartGameWithoutNothing> ();
		button ("LoadSplash", start.gameObject, start.LoadSplash);
		GameObject slider = obj ("Slider");
		slider.AddComponent<Slider> ();
		SplashManager splash_manager = slider.AddComponent<SplashManager> ();
		// The SplashManager sits on the same object as its Slider.
		splash_manager.splash_scene = true;
		splash_manager.delay_time = 7;
	}

	// "Canvas" holding "Loading" (a Slider and a disabled SplashManager), and "SliderMgr"
	static sliderMgr loading_canvas (out GameObject canvas)
	{
		canvas = obj ("Canvas");
		GameObject loading = obj ("Loading", canvas, false);
		loading.AddComponent<Slider> ();
		// Disabling it during the build triggers no OnDisable, because the enabled setter skips
		// lifecycle calls while Engine.building is set.
		loading.AddComponent<SplashManager> ().enabled = false;
		// SliderMgr is its own root, not under Canvas. Its loadingSlider is the Loading object,
		// which starts hidden.
		sliderMgr slider_mgr = obj ("SliderMgr").AddComponent<sliderMgr> ();
		slider_mgr.loadingSlider = loading;
		slider_mgr.loading_images = objs ("loading_image", 3, loading);
		return slider_mgr;
	}

	static void menu ()
	{
		GameObject canvas = obj ("Canvas_Menu");
		// Menu_Manager is added first, but its Awake is held until the whole builder returns, so
		// every field set below is already in place when Awake runs.
		Menu_Manager m = obj ("Menu_Manager").AddComponent<Menu_Manager> ();
		m.menu = animated ("menu", canvas, "menu_anim", true);
		m.store_obj = animated ("Store", canvas, "store_anim", false);
		m.levelsDialogue = animated ("levelsDialogue", canvas, "levels_anim", false);
		// The clip name is kept as given, space and all.
		m.settingDialogue = animated ("settingDialogue", canvas, "setting_anim 1", false);
		obj ("DaoJu", m.store_obj);
		obj ("LoginPackage", canvas);

		GameObject store_object = obj ("Store_Manager");
		Store_Manager store = store_object.AddComponent<Store_Manager> ();
		m.store_manager_ = store_object;
		store.health_Text = text ("health_Text", m.store_obj);
		store.cash_Text = text ("cash_Text", m.store_obj);
		store.price_Text = text ("price_Text", m.store_obj);
		// Seven prices for planes 0 to 6. plane_price_refresh indexes this array by
		// Store_Manager.plane_number, so the count must match store_planes and plane_acessaries.
		store.plane_prices = new[] { 0, 20000, 40000, 60000, 80000, 100000, 150000 };
		// The planes are roots that start hidden; only plane 0 is shown at first.
		store.store_planes = objs ("store_plane", 7, null, false);
		store.store_planes [0].SetActive (true);
		store.plane_acessaries = objs ("plane_acessary", 7, m.levelsDialogue, false);
		m.container_Slider = obj ("container_Slider", m.store_obj);
		button ("select_level_dialogue", m.store_obj, m.select_level_dialogue);
		button ("storeToMenu", m.store_obj, m.storeToMenu);

		m.static_plane = obj ("static_plane");
		// The static plane at (295, 0, 0) is what the menu camera at (295, 2, -10) looks at
		// through SmoothMouseLook.Look_At.
		m.static_plane.transform.position = new Vector3 (295, 0, 0);
		m.bg_Menu_Sprite = obj ("bg_Menu_Sprite");
		m.bg_Store_Sprite = obj ("bg_Store_Sprite", null, false);
		m.telephone = obj ("telephone", m.menu);
		button ("play", m.menu, m.play);
		button ("store_View", m.menu, m.store_View);
		button ("setting", m.menu, m.setting);
		button ("startLevel", m.menu, m.startLevel);
		button ("yesButton", m.menu, m.yesButton);
		button ("noButton", m.menu, m.noButton);

		GameObject levels = m.levelsDialogue;
		// These are numbered from 1, unlike objs: level1_selected to level6_selected start hidden,
		// and the matching _unselected objects start shown.
		m.levels_buttons = Enumerable.Range (1, 6).Select (i => obj ("level" + i + "_selected", levels, false)).ToArray ();
		m.levels_disable_buttons = Enumerable.Range (1, 6).Select (i => obj ("level" + i + "_unselected", levels)).ToArray ();
		m.plane_images = objs ("plane_image", 3, levels);
		m.mission = Enumerable.Range (1, 6).Select (i => text ("mission" + i, levels)).ToArray ();
		m.all_objective_text = objectives;
		m.missions_Text = text ("missions_Text", levels);
		m.level_Number_Text = text ("level_Number_Text", levels);
		// m.start is the load_level button's object, which calls m.load_level when clicked.
		m.start = button ("load_level", levels, m.load_level);
		m.start_disable = obj ("start_disable", levels);
		m.locked_levels = obj ("locked_levels", levels);
		// Index i is wired to the button named level(i+1)_Button, so level1_Button calls
		// m.level1_Button.
		Action[] level_buttons = { m.level1_Button, m.level2_Button, m.level3_Button, m.level4_Button, m.level5_Button, m.level6_Button };
		for (int i = 0; i < 6; i++)
			button ("level" + (i + 1) + "_Button", levels, level_buttons [i]);
		button ("levelToMenu", levels, m.levelToMenu);
		m.video_panel = obj ("video_panel", levels, false);
		button ("watch_video", m.video_panel, m.watch_video);
		button ("close_videoPanel", m.video_panel, m.close_videoPanel);

		GameObject settings = m.settingDialogue;
		m.soundOn = obj ("soundOn", settings);
		m.soundOff = obj ("soundOff", settings);
		m.musicOn = obj ("musicOn", settings);
		m.musicOff = obj ("musicOff", settings);
		button ("backToMenu", settings, m.backToMenu);
		button ("sound", settings, m.sound);
		button ("music", settings, m.music);
		// The names include the argument, so the command is typed as "click
		// MenuSound_click(true)".
		button ("MenuSound_click(true)", settings, () => m.MenuSound_click (true));
		button ("MenuSound_click(false)", settings, () => m.MenuSound_click (false));
		button ("MenuMusic_click(true)", settings, () => m.MenuMusic_click (true));
		button ("MenuMusic_click(false)", settings, () => m.MenuMusic_click (false));

		m.inapp_cash_dialogue = obj ("inapp_cash_dialogue", canvas, false);
		m.ad_life_dialogue = obj ("ad_life_dialogue", canvas, false);
		m.health_dialogue = obj ("health_dialogue", canvas, false);
		m.alert_cash = obj ("alert_cash", canvas, false);
		m.cash_not_dialogue = obj ("cash_not_dialogue", canvas, false);
		m.cash_not_enough = text ("cash_not_enough", m.cash_not_dialogue).gameObject;

		GameObject watch = obj ("WatchVideo", canvas);
		WatchVideoButton watch_video = watch.AddComponent<WatchVideoButton> ();
		watch.AddComponent<Button> ().onClick.AddListener (watch_video.WatchVideo);
		text ("Time", watch);

		// The levels reuse this loading canvas. The out argument returns its Canvas object, and
		// Loading_temp is added there hidden, with disable_this.
		sliderMgr slider_mgr = loading_canvas (out GameObject loading_canvas_object);
		m.loading = slider_mgr.loadingSlider;
		m.temploading = obj ("Loading_temp", loading_canvas_object, false);
		m.temploading.AddComponent<disable_this> ();

		PlaySound sounds = obj ("PlaySound").AddComponent<PlaySound> ();
		// The four sources are children of the PlaySound object, and PlaySound.Start applies the
		// audio settings to them.
		sounds.button_click = obj ("button_click", sounds.gameObject).AddComponent<AudioSource> ();
		sounds.bg_music = obj ("bg_music", sounds.gameObject).AddComponent<AudioSource> ();
		sounds.plane_sound = obj ("plane_sound", sounds.gameObject).AddComponent<AudioSource> ();
		sounds.fly_sound = obj ("fly_sound", sounds.gameObject).AddComponent<AudioSource> ();
		obj ("MyAudioSettings").AddComponent<MyAudioSettings> ();
		obj ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
		obj ("callUnityad").AddComponent<callUnityad> ();

		GameObject camera = obj ("Main Camera");
		camera.transform.position = new Vector3 (295, 2, -10);
		camera.AddComponent<SmoothMouseLook> ().Look_At = m.static_plane.transform;
		obj ("blink").AddComponent<SpriteRenderer> ().gameObject.AddComponent<blink> ();
	}

	static void level ()
	{
		obj ("Game_Manager").AddComponent<Game_Manager> ();
		GameObject store_object = obj ("Store_Manager");
		Store_Manager store = store_object.AddComponent<Store_Manager> ();
		store.health_Text = text ("health_Text", store_object);
		store.cash_Text = text ("cash_Text", store_object);

		// Seven planes, all active roots at (0, 10, 100). targets keeps their order, so entry i in
		// each camera's and the seagull's target array is plane i.
		GameObject[] planes = objs ("plane", 7, null);
		foreach (GameObject plane in planes)
			plane.transform.position = new Vector3 (0, 10, 100);
		Transform[] targets = planes.Select (p => p.transform).ToArray ();
		plane_activator activator = obj ("plane_activator").AddComponent<plane_activator> ();
		activator.players = planes;
		activator.conves = obj ("conves", null, false);
		activator.Score = text ("Score", activator.conves).gameObject;
		activator.time_end_text = obj ("time_end_text", activator.conves, false);
		activator.environment_Enable = obj ("environment", null, false);
		// Every level is built as time-based.
		activator.isTime_Based = true;
		button ("landing_DownGear", activator.conves, activator.landing_DownGear);
		button ("switch_camera", activator.conves, activator.switch_camera);

		obj ("Follow Camera").AddComponent<SmoothFollowCSharp> ().all_target = targets;
		GameObject look = obj ("Look Camera");
		look.transform.position = new Vector3 (0, 20, 60);
		Smooth_Look_At look_at = look.AddComponent<Smooth_Look_At> ();
		look_at.target2 = targets;
		look_at.OrbitDegrees = 10;
		obj ("seagull").AddComponent<segal_mov> ().target_obj = targets;

		sliderMgr slider_mgr = loading_canvas (out GameObject canvas);
		obj ("LuckyPackage", canvas);
		// The 1 is the Menu's build index, taken from the order in Register.
		button ("back_to_menu", canvas, () => slider_mgr.enableSlider (1));
	}
}
