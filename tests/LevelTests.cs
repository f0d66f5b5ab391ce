/*
 * Runs level 1 with a chosen plane and checks what the level does: button messages, the countdown
 * in the Score text, the seagull and cameras, and the fuel and health a finished video gives.
 * Tests set statics of Store_Manager, Game_Manager, Menu_Manager and plane_activator directly and
 * send onMediaFinished to the VideoAd object themselves.
 */
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// Counts the two messages the level's buttons send, so the test can tell which plane received
	/// them.
	/// </summary>
	public class Receiver : MonoBehaviour
	{
		public int gear, camera;
		void landingDownGear () { gear++; }
		void switchCamera () { camera++; }
	}

	[Fact]
	public void Level_turns_on_the_chosen_plane_and_its_cameras_and_seagull_follow_it ()
	{
		Start ();
		Store_Manager.plane_number = 3;
		// A health_Index of 1 lets level 1 start.
		PlayerPrefs.SetInt ("health_Index", 1);
		ToLevel ();
		Assert.True (Active ("plane3"));
		Assert.False (Active ("plane0"));
		Assert.True (Active ("conves"));
		Assert.True (Active ("environment"));
		Assert.Equal ("时间 : 60 秒", Text ("Score"));
		Receiver chosen = Obj ("plane3").AddComponent<Receiver> ();
		Receiver other = Obj ("plane0").AddComponent<Receiver> ();
		Run ("click landing_DownGear", "click switch_camera");
		Assert.Equal ((1, 1), (chosen.gear, chosen.camera));
		Assert.Equal ((0, 0), (other.gear, other.camera));

		Transform plane = Obj ("plane3").transform, seagull = Obj ("seagull").transform, look = Obj ("Look Camera").transform;
		// plane0 is moved away, so cameras following it rather than plane3 would fail the checks
		// below.
		Obj ("plane0").transform.position = new Vector3 (50, 10, 100);
		float look_distance = (plane.position - look.position).x;
		Vector3 flown_from = seagull.position;
		// In 1 s the seagull covers 5 units, rising 1 for every 10 forward, and the countdown
		// drops to 59.
		Run ("wait 1");
		Assert.Equal ("时间 : 59 秒", Text ("Score"));
		Vector3 flown = seagull.position - flown_from;
		Assert.Equal (5, System.MathF.Sqrt (flown.x * flown.x + flown.y * flown.y + flown.z * flown.z), 2);
		Assert.Equal (flown.y * 10, flown.z, 2);
		Vector3 follow = Obj ("Follow Camera").transform.position;
		Assert.Equal ((0f, 90f), (follow.x, follow.z));
		Assert.InRange (follow.y, 10, 15);
		Assert.NotEqual (look_distance, (plane.position - look.position).x);
		Assert.True (Faces (look, plane));
	}

	[Fact]
	public void Mission_countdown_fails_below_zero_but_not_while_paused_or_out_of_fuel ()
	{
		Start ();
		ToLevel ();
		// With the fuel ended the countdown holds at 60; callback 52 refills fuel to 200 and it
		// runs again, and a 0.1 s mission time fails only once the pause is lifted.
		Game_Manager.end_fuel_once = true;
		Run ("wait 1");
		Assert.Equal ("时间 : 60 秒", Text ("Score"));
		Callback ("52");
		Assert.Equal (200, Game_Manager.instance.fuel);
		Run ("wait 1");
		Assert.Equal ("时间 : 59 秒", Text ("Score"));
		plane_activator.instance.missionTime = 0.1f;
		Game_Manager.isPause = true;
		Run ("wait 0.2");
		Assert.False (Game_Manager.isFailed);
		Assert.False (Active ("time_end_text"));
		Game_Manager.isPause = false;
		Run ("wait 0.02");
		Assert.True (Game_Manager.isFailed);
		Assert.True (plane_activator.is_missionTimeOver);
		Assert.True (Active ("time_end_text"));
	}

	[Fact]
	public void A_completed_video_gives_a_life_in_the_menu_and_fuel_in_a_level ()
	{
		Start ();
		ToMenu ();
		// A false result gives nothing; a true one in the menu sets health_Index to 10000 and
		// saves DoneWatching, and in a level sets fuel to 150.
		Obj ("VideoAd").SendMessage ("onMediaFinished", false);
		Assert.False (PlayerPrefs.HasKey ("DoneWatching"));
		Obj ("VideoAd").SendMessage ("onMediaFinished", true);
		Assert.Equal (10000, PlayerPrefs.GetInt ("health_Index"));
		Assert.True (PlayerPrefs.HasKey ("DoneWatching"));
		ToLevels ();
		Run ("click level1_Button", "click load_level", "wait 2.3");
		Obj ("VideoAd").SendMessage ("onMediaFinished", true);
		Assert.Equal (150, Game_Manager.instance.fuel);
	}

	[Fact]
	public void Video_rewards_coins_a_level_or_health_when_asked ()
	{
		Start ();
		ToMenu ();
		// Each flag picks its reward: coin_reward gives 10000 cash, is_videoForlevel unlocks the
		// selected level 2 leaving health_Index at 0, and ad_bonus_health raises health and fuel
		// to 100 and clears itself.
		Store_Manager.coin_reward = true;
		Obj ("VideoAd").SendMessage ("onMediaFinished", true);
		Assert.Equal (10000, PlayerPrefs.GetInt ("cash_Index"));
		Store_Manager.coin_reward = false;
		ToLevels ();
		Run ("click level2_Button");
		Menu_Manager.is_videoForlevel = true;
		Obj ("VideoAd").SendMessage ("onMediaFinished", true);
		Assert.Equal (2, PlayerPrefs.GetInt ("level_Unlocked"));
		Assert.False (Active ("video_panel"));
		Assert.True (Active ("load_level"));
		Assert.Equal (0, PlayerPrefs.GetInt ("health_Index"));
		Run ("click load_level", "wait 2.3");
		Assert.Equal ("Level2", Application.loadedLevelName);
		Game_Manager.instance.health = 10;
		Game_Manager.ad_bonus_health = true;
		Obj ("VideoAd").SendMessage ("onMediaFinished", true);
		Assert.Equal (100, Game_Manager.instance.health);
		Assert.Equal (100, Game_Manager.instance.fuel);
		Assert.False (Game_Manager.ad_bonus_health);
	}
}
