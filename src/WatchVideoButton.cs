/*
 * Shows the button only when the Java side's reply starts with "1" or "3". Each frame it shows
 * UnityCallSDK.timer as mm:ss and makes the button clickable only while no cooldown runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideoButton : MonoBehaviour {

	// Use this for initialization
	void  Start ()
	{
	
		string[] s = UnityCallSDK.U3dCallSDKReturnString("51","51").Split(',');
		if(s[0]=="1"||s[0]=="3")
		{
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void  Update ()
	{
	
		// Example: timer 125.7 becomes 125, shown as 02:05.
		transform.Find("Time").GetComponent<Text>().text = string.Format("{0:d2}:{1:d2}",(int)UnityCallSDK.timer/60, (int)UnityCallSDK.timer%60);



		if (UnityCallSDK.starttimer) {
			GetComponent<Button> ().interactable = true;
		} else {
			GetComponent<Button> ().interactable = false;	
		}

	}


	public  void  WatchVideo ()
	{
	UnityCallSDK.U3dCallSDK("51","51");
	
	
	}
}
