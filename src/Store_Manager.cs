using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store, in the Menu and in each level: the player's life/coins and cash, saved in PlayerPrefs,
/// and the plane chosen in the store.
/// </summary>
public class Store_Manager : MonoBehaviour {

	public static Store_Manager instance;

	// the plane chosen, 0..6
	public static int plane_number;
	// the next rewarded video pays coins
	public static bool coin_reward;
	// the fuel a fuel reward gives
	public static int fuel_amount = 100;

	public int health_val;
	public int cash_val;

	public Text health_Text;
	public Text cash_Text;
	public Text price_Text;

	// one each a plane
	public int[] plane_prices;
	public GameObject[] plane_acessaries;
	public GameObject[] store_planes;

	void Awake ()
	{
		instance = this;
		health_val = PlayerPrefs.GetInt ("health_Index");
		cash_val = PlayerPrefs.GetInt ("cash_Index");
	}

	// a negative amount takes
	public void Update_Life (int amount)
	{
		health_val += amount;
		PlayerPrefs.SetInt ("health_Index", health_val);
		PlayerPrefs.Save ();
		health_Text.text = health_val + string.Empty;
	}

	public void Update_Cash (int amount)
	{
		cash_val += amount;
		PlayerPrefs.SetInt ("cash_Index", cash_val);
		PlayerPrefs.Save ();
		cash_Text.text = cash_val + string.Empty;
	}

	public void reward_life ()
	{
		Update_Life (10000);
	}

	public void plane_price_refresh ()
	{
		price_Text.text = plane_prices [plane_number] + string.Empty;
		health_Text.text = health_val + string.Empty;
		cash_Text.text = cash_val + string.Empty;
	}

	public void active_plane_acessaries ()
	{
		show_only (plane_acessaries);
	}

	public void enable_plane_OnBack ()
	{
		show_only (store_planes);
	}

	void show_only (GameObject[] planes)
	{
		for (int i = 0; i < planes.Length; i++)
		{
			planes [i].SetActive (i == plane_number);
		}
	}
}
