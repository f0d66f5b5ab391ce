using UnityEngine;

/// <summary>
/// A level's state: its fuel and health, and the flags the other scripts read.
/// </summary>
public class Game_Manager : MonoBehaviour {

	public static Game_Manager instance;

	// back from a level to go on with it: the Menu opens the store straight away
	public static bool isLevel_Continue;
	// the next rewarded video pays health instead of fuel
	public static bool ad_bonus_health;
	public static bool end_fuel_once;
	public static bool isComplete;
	public static bool isFailed;
	public static bool isPause;

	public int fuel = 100;
	public int health = 100;
	int start_health;

	void Awake ()
	{
		instance = this;
		// Statics outlive scenes, so the level's flags are reset on each load.
		ad_bonus_health = false;
		end_fuel_once = false;
		isComplete = false;
		isFailed = false;
		isPause = false;
		start_health = health;
	}

	// the plane and the mission countdown go on
	public void bonus_fuel_granted (int amount)
	{
		fuel += amount;
		end_fuel_once = false;
	}

	public void bonus_health_granted ()
	{
		health = start_health;
		ad_bonus_health = false;
	}
}
