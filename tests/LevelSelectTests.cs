/*
 * Drives the level-selection dialogue: each test resets with Start, seeds PlayerPrefs before
 * ToMenu so the menu reads them when it loads, opens the dialogue with ToLevels, then checks
 * active objects, texts and saved values after clicks and timed waits. level_Unlocked and
 * level_played decide which button opens the purchase panel, and health_Index is the balance a
 * purchase draws from.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelSelectTests
{
	[Fact]
	public void Level_button_shows_its_group_price_objective_and_opens_the_purchase_panel ()
	{
		Start ();
		// Set between Start, which resets the prefs, and ToMenu, so the menu opens with 2 as the
		// highest unlocked and played level.
		PlayerPrefs.SetInt ("level_Unlocked", 2);
		PlayerPrefs.SetInt ("level_played", 2);
		ToMenu ();
		ToLevels ();
		// Level 3 comes right after the highest unlocked level, 2, so its button opens the
		// purchase panel, and start is disabled instead of load_level being shown.
		Run ("click level3_Button");
		Assert.True (Active ("level3_selected"));
		Assert.False (Active ("level1_selected"));
		Assert.False (Active ("level3_unselected"));
		Assert.Equal ("3", Text ("level_Number_Text"));
		Assert.Equal ("关卡价格 : 50000", Text ("missions_Text"));
		Assert.False (Active ("load_level"));
		Assert.True (Active ("start_disable"));
		Assert.True (Active ("video_panel"));
		// The objective appears over time: one character at once, two after 0.25 s, the full
		// Scenes.objectives[2] (level 3, the list starting at 0) after 3 s more; other levels'
		// mission texts are switched off.
		Assert.Equal ("在", Text ("mission3"));
		Assert.False (Obj ("mission1").GetComponent<UnityEngine.UI.Text> ().enabled);
		Run ("wait 0.25");
		Assert.Equal ("在时", Text ("mission3"));
		Run ("wait 3");
		Assert.Equal (Scenes.objectives [2], Text ("mission3"));
	}

	/// <summary>
	/// With the defaults only level 1 is unlocked, so level 3 stays under the cover; with 3
	/// unlocked, level 3 starts and level 4 opens the panel; with 4 unlocked the cover is off in
	/// the menu already.
	/// </summary>
	[Fact]
	public void Purchase_panel_opens_only_for_the_level_after_the_highest_unlocked_and_the_cover_hides_from_three ()
	{
		Start ();
		ToMenu ();
		ToLevels ();
		Run ("click level3_Button");
		Assert.False (Active ("video_panel"));
		Assert.True (Active ("locked_levels"));
		Run ("click level1_Button");
		Assert.True (Active ("load_level"));
		Start ();
		PlayerPrefs.SetInt ("level_Unlocked", 3);
		ToMenu ();
		ToLevels ();
		Assert.True (Active ("locked_levels"));
		Run ("click level3_Button");
		Assert.True (Active ("load_level"));
		Assert.False (Active ("locked_levels"));
		Run ("click level4_Button");
		Assert.True (Active ("video_panel"));
		Start ();
		PlayerPrefs.SetInt ("level_Unlocked", 4);
		ToMenu ();
		Assert.False (Obj ("locked_levels").activeSelf);
	}

	/// <summary>
	/// 60000 covers the 50000 price: 10000 is left, level 2 becomes unlocked and played, and the
	/// price line moves on to level 3 while an owned level shows none.
	/// </summary>
	[Fact]
	public void Buying_a_level_takes_50000_unlocks_it_and_moves_the_price_line ()
	{
		Start ();
		PlayerPrefs.SetInt ("health_Index", 60000);
		ToMenu ();
		ToLevels ();
		Run ("click level2_Button", "click watch_video");
		Assert.Equal (10000, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_played"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_Unlocked"));
		Assert.False (Active ("video_panel"));
		Assert.True (Active ("load_level"));
		Run ("click level1_Button");
		Assert.Equal ("", Text ("missions_Text"));
		Run ("click level3_Button");
		Assert.Equal ("关卡价格 : 50000", Text ("missions_Text"));
	}

	/// <summary>
	/// health_Index is one under the price, so nothing is taken; the sdk 2 reply picks the alert: 2
	/// gives alert_cash, 0 gives cash_not_dialogue, gone 0.52 s later, and an empty reply gives
	/// neither.
	/// </summary>
	[Theory]
	[InlineData ("2", "alert_cash")]
	[InlineData ("0", "cash_not_dialogue")]
	[InlineData ("", null)]
	public void Too_few_coins_show_the_alert_the_sdk_asks_for (string reply, string alert)
	{
		Start ("sdk 2 " + reply);
		PlayerPrefs.SetInt ("health_Index", 49999);
		ToMenu ();
		ToLevels ();
		Run ("click level2_Button", "click watch_video");
		Assert.Equal (49999, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (alert == "alert_cash", Active ("alert_cash"));
		Assert.Equal (alert == "cash_not_dialogue", Active ("cash_not_dialogue"));
		Assert.Equal (alert == "cash_not_dialogue" ? "游戏币不足 !" : "", Text ("cash_not_enough"));
		Run ("wait 0.52");
		Assert.False (Active ("cash_not_dialogue"));
		Run ("click close_videoPanel");
		Assert.False (Active ("video_panel"));
	}

	[Fact]
	public void Starting_a_level_shows_loading_then_loads_its_scene ()
	{
		Start ();
		ToMenu ();
		ToLevels ();
		Run ("click level1_Button", "click load_level");
		Assert.True (Active ("Loading"));
		// The three-way XOR holds when one image is shown (or all three); the next line takes the
		// first shown one.
		Assert.True (Obj ("loading_image0").activeSelf ^ Obj ("loading_image1").activeSelf ^ Obj ("loading_image2").activeSelf);
		GameObject shown = Obj ("loading_image0").activeSelf ? Obj ("loading_image0") : Obj ("loading_image1").activeSelf ? Obj ("loading_image1") : Obj ("loading_image2");
		Run ("wait 0.2");
		Assert.False (shown.activeSelf);
		Run ("wait 1.7");
		Assert.Equal ("Menu", Application.loadedLevelName);
		// Halving timeScale does not keep the level from loading by 2.3 s, and the load sets
		// timeScale back to 1.
		Time.timeScale = 0.5f;
		Run ("wait 0.4");
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		// paused, as by the timed ad: the slider still fills and speed comes back with the scene
		Time.timeScale = 0;
		Run ("click back_to_menu", "wait 0.06");
		Assert.True (Obj ("Loading").GetComponent<UnityEngine.UI.Slider> ().value > 0);
		Run ("wait 0.14");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>
	/// With sdk 113 replying 3, sdk 113 is called about 2 s after the start click and the level
	/// loads 0.2 s later.
	/// </summary>
	[Fact]
	public void Loading_goes_on_through_sdk_113_when_the_sdk_asks ()
	{
		Start ("sdk 113 3");
		ToMenu ();
		ToLevels ();
		Run ("click level1_Button", "click load_level", "wait 2.02");
		Assert.True (Called ("113"));
		Run ("wait 0.2");
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void A_negative_life_stops_only_the_level_after_the_one_played ()
	{
		// A health_Index of -1 holds level 1 behind the life dialogue with no loading screen, yet
		// level 2 still loads.
		Start ();
		PlayerPrefs.SetInt ("health_Index", -1);
		PlayerPrefs.SetInt ("level_Unlocked", 2);
		ToMenu ();
		ToLevels ();
		Run ("click level1_Button", "click load_level");
		Assert.True (Active ("ad_life_dialogue"));
		Assert.False (Active ("Loading"));
		Run ("click level2_Button", "click load_level", "wait 2.3");
		Assert.Equal ("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void Start_level_loads_the_menu ()
	{
		Start ();
		ToMenu ();
		Run ("click startLevel");
		Assert.True (Active ("Loading"));
		Run ("wait 0.2");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.False (Active ("Loading"));
	}
}
