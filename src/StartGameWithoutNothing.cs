using UnityEngine;

public class StartGameWithoutNothing : MonoBehaviour {

	// Use this for initialization
	void Awake ()
	{
	

	}

	void  Start ()
	{
		
		// Sends SDK code "500" on start and again before loading.
		UnityCallSDK.U3dCallSDK ("500", "500");
	}



	
	// Update is called once per frame
	void  Update ()
	{
	
	}




	public void LoadSplash()
	{

		UnityCallSDK.U3dCallSDK ("500", "500");
		Debug.Log ("UnityCallSDK.U3dCallSDK(500, new string[] { 500 });");

		// Loads scene build index 1.
		Application.LoadLevel(1);

	}




	public void SendSDKMessage()
	{
	}
}
