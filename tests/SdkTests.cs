/*
 * Exercises the SDK bridge through the Play helpers: each test starts with scripted SDK settings,
 * drives clicks, waits and callbacks, then checks PlayerPrefs, UI text, panels and Time.timeScale.
 * The tests cover the timed ad, package grants, resuming on callbacks, the video cooldown and the
 * single-instance rule for UnityCallSDK and VideoAd.
 */
using com.obritra.sdk;
using UnityEngine;
using Xunit;
using static Play;

public class SdkTests
{
	[Fact]
	public void Timed_ad_pauses_after_its_interval_until_callback_106 ()
	{
		// Waiting 49.9 seconds stays short of the interval, so 106 is not yet called and play
		// still runs.
		Start ("sdk 106 1,0", "wait 49.9");
		Assert.False (Called ("106"));
		Assert.Equal (1, Time.timeScale);
		int frames = 0;
		// Steps 0.02 seconds at a time, at most 20 times, so the test fails instead of looping if
		// 106 never fires.
		while (!Called ("106") && frames++ < 20)
			Run ("wait 0.02");
		Assert.True (Called ("106"));
		Assert.Equal (0, Time.timeScale);
		// One more step must restore timeScale 1, so the pause lasts only until the callback.
		Run ("wait 0.02");
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData ("3,20", true, 20)]
	[InlineData ("", false, 0)]
	public void Timed_ad_setting_follows_the_query_106_reply (string reply, bool on, int seconds)
	{
		Start ("sdk 106 " + reply, "wait 0.02");
		// Reply "3,20" turns the timer on at 20 seconds; an empty reply leaves it off at 0.
		Assert.Equal ((on, seconds), (UnityCallSDK.Instance.ad50bool, UnityCallSDK.Instance.ad50timer));
	}

	[Fact]
	public void Package_callbacks_grant_once_and_hide_their_panel ()
	{
		Start ();
		ToMenu ();
		Callback ("1");
		Assert.Equal (50000, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal ("50000", Text ("health_Text"));
		Assert.False (Active ("LoginPackage"));
		Callback ("3");
		Assert.Equal (100000, PlayerPrefs.GetInt ("health_Index"));
		Assert.Equal (100000, PlayerPrefs.GetInt ("cash_Index"));
		Assert.False (Obj ("DaoJu").activeSelf);
		ToLevels ();
		Run ("click level1_Button", "click load_level", "wait 2.3");
		// Forcing a pause checks that callback 2 also resumes play.
		Time.timeScale = 0;
		Callback ("2");
		Assert.Equal (300000, PlayerPrefs.GetInt ("cash_Index"));
		Assert.False (Active ("LuckyPackage"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Callbacks_106_and_115_resume_play_and_102_shows_109_when_asked ()
	{
		Start ("sdk 109 0");
		ToMenu ();
		foreach (string callback in new[] { "106", "115" }) {
			Time.timeScale = 0;
			Callback (callback);
			Assert.Equal (1, Time.timeScale);
		}
		Callback ("102");
		Assert.True (Called ("109"));
		Start ("sdk 109 2");
		ToMenu ();
		Callback ("102");
		Assert.False (Called ("109"));
	}

	[Fact]
	public void Watch_video_button_asks_for_video_51_and_shows_its_cooldown ()
	{
		Start ("sdk 51 1");
		ToMenu ();
		Run ("click WatchVideo", "wait 0.02");
		Assert.True (Called ("51"));
		// The grant totals 10000 across health and cash; the button then locks behind a countdown.
		Assert.Equal (10000, PlayerPrefs.GetInt ("health_Index") + PlayerPrefs.GetInt ("cash_Index"));
		Assert.Equal ("04:59", Text ("Time"));
		Assert.False (Obj ("WatchVideo").GetComponent<UnityEngine.UI.Button> ().interactable);
		Run ("click WatchVideo", "wait 0.02");
		Assert.Equal (10000, PlayerPrefs.GetInt ("health_Index") + PlayerPrefs.GetInt ("cash_Index"));
		Run ("wait 300");
		Assert.True (Obj ("WatchVideo").GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Equal ("00:00", Text ("Time"));
		Start ("sdk 51 2");
		ToMenu ();
		Assert.False (Active ("WatchVideo"));
	}

	[Fact]
	public void A_second_bridge_or_video_ad_removes_itself ()
	{
		Start ();
		ToMenu ();
		GameObject bridge = new GameObject ("bridge");
		bridge.AddComponent<UnityCallSDK> ();
		GameObject video = new GameObject ("video");
		video.AddComponent<VideoAd> ();
		Run ("wait 0.02");
		// The duplicate bridge loses only its component and keeps its GameObject, while the
		// duplicate VideoAd loses its whole object.
		Assert.False (bridge.GetComponent<UnityCallSDK> ());
		Assert.Equal ("bridge", bridge.name);
		Assert.Same (UnityCallSDK.Instance, Obj ("UnityCallSDK").GetComponent<UnityCallSDK> ());
		Assert.False (video);
		Assert.True (VideoAd.instance);
	}
}
