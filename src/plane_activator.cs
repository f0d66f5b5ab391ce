/*
 * Sets up the level for the chosen plane: Awake enables only players[Store_Manager.plane_number]
 * and, in time-based missions, shows a countdown. Update counts missionTime down until it goes
 * negative; then, if the game is not complete, failed or paused, it marks the mission failed and
 * shows time_end_text. The static instance and is_missionTimeOver let other scripts reach this
 * state, and pressed and notpressed track a held UI button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class plane_activator : MonoBehaviour {
	public static plane_activator instance = null;

	public GameObject[] players;
	public GameObject conves;
	public bool isTime_Based;
	public float missionTime = 60f;
	public GameObject Score;
	int index;

	public static bool is_missionTimeOver;
	int score_Index;
	Text score_Text;

	public GameObject environment_Enable;

	// Use this for initialization
	void Awake ()
	{
		instance = this;
		environment_Enable.SetActive (true);

		buttonHold = false;
		is_missionTimeOver = false;
		// The chosen entry is matched by reference; other non-null entries are disabled and null
		// ones are skipped.
		foreach (GameObject player in players) {
			if (player ==players[Store_Manager.plane_number])
			{
				player.SetActive(true);
				conves.SetActive (true);

				//score

				if (isTime_Based) {
					Score.SetActive(true);

					score_Index = Store_Manager.plane_number;
				}

			} else if (player)
			{
				player.SetActive(false);
				
			}		
		}
		//score

		if (isTime_Based) {
			score_Text = Score.GetComponent<Text>();
			score_Text.fontSize =30;
			score_Text.text = "Time Left : ";
		}else
		{
			Score.SetActive(false);
		}


	
	
	}

	public bool buttonHold;
	public GameObject time_end_text;

	public void pressed(BaseEventData eventData)
	{
		buttonHold = true;
	}

	public void notpressed(BaseEventData eventData)
	{
		buttonHold = false;
	}



	void  Start ()
	{
	
	}
	
	// Update is called once per frame
	void  Update ()
	{
		if (isTime_Based && !Game_Manager.end_fuel_once) {
			time_Calculation ();
		}
	
	}

	void time_Calculation()
	{
		// It decrements only while missionTime is at least 0, so the value stops just below zero;
		// the failure branch then sets isFailed, which stops it from running again.
		if (missionTime >= 0) {
	
		missionTime -= Time.deltaTime;
		score_Text.text = "时间 : " + Mathf.Round(missionTime) + " 秒"; 
		} else 
		{
			if(!Game_Manager.isComplete && !Game_Manager.isFailed && !Game_Manager.isPause )
			{
			is_missionTimeOver = true;
			time_end_text.SetActive(true);
				Game_Manager.isFailed = true;
			}
		}
	}



	public void landing_DownGear()
	{

		// DontRequireReceiver lets the broadcast go through the plane's hierarchy without error
		// when no component defines the method.
		players [Store_Manager.plane_number].transform.BroadcastMessage ("landingDownGear", SendMessageOptions.DontRequireReceiver);

	}

	public void switch_camera()
	{
		players [Store_Manager.plane_number].transform.BroadcastMessage ("switchCamera", SendMessageOptions.DontRequireReceiver);
	}

}
