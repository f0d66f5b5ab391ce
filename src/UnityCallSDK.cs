/*
 * Connects Unity to an Android Java class. The static helpers pass up to two arguments as strings
 * to a static Java method, and SDKCallU3D receives string codes back and grants life or cash,
 * hides panels or resets Time.timeScale. A single persistent instance, set up in Awake, reads a
 * reply string that decides whether Update pauses the game at a fixed interval and calls the Java
 * side. The static timer and starttimer form a cooldown: SDKCallU3D starts it, Update counts it
 * down, and WatchVideoButton reads both.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnityCallSDK : MonoBehaviour
{
	//android class name
	private const string SDK_JAVA_CLASS = "com.obritra.sdk.U3dPlugin";

	/// <summary>
	/// Seconds left on the cooldown; Update counts it down only while starttimer is false.
	/// </summary>
	public static float timer=0;
	public float time=0;
	public bool getTime = false;
	public static UnityCallSDK Instance;
	public int levelindex;
	float ADTimer;

	/// <summary>
	/// True when no cooldown runs; code "51" in SDKCallU3D sets it false and timer to 300.
	/// </summary>
	public static bool starttimer = true;


	public bool SetTimer;

	public float ad50time;
	public bool ad50bool;
	public int ad50timer;
	private static AndroidJavaClass U3dPlugin;

	private static Dictionary<string, int> ce;

	void  Awake ()
	{
		// A later copy destroys only this component, not its GameObject, and the first Instance
		// stays.
		if (Instance != null) {
			Destroy (this);
			return;
		}

		Instance = this;
		DontDestroyOnLoad (gameObject);

		// A fixed name lets messages that are sent to this object by name reach SDKCallU3D.
		gameObject.name = "UnityCallSDK";

		// The reply is split on commas: if the first field is "1" or "3", the pause interval is
		// the second field in seconds, with "0" meaning 50.
		string[] s = U3dCallSDKReturnString("106","106").Split(',');
		if(s[0]=="1"||s[0]=="3")
		{
			ad50bool=true;
			if(s[1]=="0")
			{
				ad50timer=50;
			}else{
				ad50timer=int.Parse(s[1]);
			}
		}
		else{ad50bool=false;}
	}

	void Start ()
	{	
			}
	
	// Update is called once per frame
	void Update ()
	{


		// This is skipped while timeScale is 0, so only unpaused time counts; on reaching
		// ad50timer the game pauses and the Java side is called, and callback "106" later sets
		// timeScale back to 1.
		if(ad50bool&&Time.timeScale !=0)
		{
			ad50time += Time.deltaTime;
			if(ad50time>=ad50timer)
			{
				Time.timeScale=0;

				UnityCallSDK.U3dCallSDK("106","106");
				ad50time = 0;

			}

		}
		
		
		// Uses unscaledDeltaTime so the cooldown keeps running while the game is paused.
		if (!starttimer) {		
			if (timer >0) {		
				timer -= Time.unscaledDeltaTime;
			}		
		}
		// When timer reaches 0 or less, starttimer returns to true; at startup it is already true
		// because timer starts at 0.
		if (timer <= 0) {		
			starttimer = true;		
		}

	}





	/// <summary>
	/// unity 3d call sdk（无表需要返回结果的方法）
	/// </summary>
	/// <param name="funcName">function name.</param>
	/// <param name="obj">Parameters.</param>
	public static void U3dCallSDK (string funcName, params object[] obj)
	{
		try {
			string value = string.Empty;
			// Builds a log line only; for example ("500","500") logs "500:500,500,".
			if (obj != null && obj.Length > 0) {
				for (int i = 0; i < obj.Length; i++) {
					value += obj [i].ToString () + ",";
				}
			}

			Debug.Log (funcName + ":" + value);

			// The Java class handle is created once and cached in the static U3dPlugin, which all
			// three helpers share.
			if (U3dPlugin == null) {
				U3dPlugin = new AndroidJavaClass (SDK_JAVA_CLASS);
			}
			
			if (U3dPlugin == null) {
				Debug.Log ("not find java classcom.obritra.sdk.U3dPlugin");
				return;
			}
			string par1 = "strNull";
			string par2 = "strNull";
			// Only one or two arguments are passed on; with none or more than two, both parameters
			// stay "strNull".
			if (obj != null && obj.Length == 1) {
				par1 = obj [0].ToString ();
			} else if (obj != null && obj.Length == 2) {
				par1 = obj [0].ToString ();
				par2 = obj [1].ToString ();
			}
			U3dPlugin.CallStatic ("U3dCallIOS", funcName, par1, par2);
		} catch (System.Exception e) {
			// Any exception from creating the class or making the call is logged and swallowed, so
			// callers never see it.
			Debug.Log ("not find func" + e);
		}
	}
	
	/// <summary>
	/// unity 3d call sdk（初始化调用）
	/// </summary>
	/// <param name="funcName">function name.</param>
	/// <param name="obj">Parameters.</param>
	public static void U3dInitCallSDK (string funcName, params object[] obj)
	{
		try {
			string value = string.Empty;
			if (obj != null && obj.Length > 0) {
				for (int i = 0; i < obj.Length; i++) {
					value += obj [i].ToString () + ",";
				}
			}

			Debug.Log (funcName + ":" + value);

			if (U3dPlugin == null) {
				U3dPlugin = new AndroidJavaClass (SDK_JAVA_CLASS);
			}
			
			if (U3dPlugin == null) {
				Debug.Log ("not find java classcom.obritra.sdk.U3dPlugin");
				return;
			}
			string par1 = "strNull";
			string par2 = "strNull";
			if (obj != null && obj.Length == 1) {
				par1 = obj [0].ToString ();
			} else if (obj != null && obj.Length == 2) {
				par1 = obj [0].ToString ();
				par2 = obj [1].ToString ();
			}
			// Same argument handling as U3dCallSDK, but it calls a different static Java method.
			U3dPlugin.CallStatic ("U3dInitCallBack", funcName, par1, par2);
		} catch (System.Exception e) {
			Debug.Log ("not find func" + e);
		}
	}

		/// <summary>
		/// 需要返回结果的方法
		/// </summary>
		/// <param name="funcName">Func name.</param>
		/// <param name="obj">Parameters.</param>
		public static string U3dCallSDKReturnString(string funcName,  params object[] obj)
	{
		try {
			Debug.Log (funcName);

			if (U3dPlugin == null) {
				U3dPlugin = new AndroidJavaClass (SDK_JAVA_CLASS);
			}

			string par1 = "strNull";
			string par2 = "strNull";
			if (obj != null && obj.Length == 1) {
				par1 = obj [0].ToString ();
			} else if (obj != null && obj.Length == 2) {
				par1 = obj [0].ToString ();
				par2 = obj [1].ToString ();
			}
			// Returns the Java method's string result; on any exception it returns string.Empty
			// instead.
			return U3dPlugin.CallStatic<string> ("U3dCallIOSBackString", funcName, par1, par2);
		} catch (System.Exception) {
			Debug.Log ("not find func");
			return string.Empty;
		}
	}




	/// <summary>
	/// 接受SDK回调函数
	/// </summary>
	/// <param name="s"></param>
	public void SDKCallU3D(string s)
	{


		Debug.Log ("收到返回信息");
		// Each code has its own switch or if, so s is tested against every code in turn and only
		// the matching block runs.
		switch (s) 
		{
		case "1":

			Store_Manager.instance.Update_Life(50000);
			
			// Assumes an active Canvas_Menu with a LoginPackage child exists in the loaded scene.
			GameObject.Find("Canvas_Menu").transform.Find("LoginPackage").gameObject.SetActive(false);
			
			break;
		}
		
		switch (s) 
		{
		case "2":
			
			Store_Manager.instance.Update_Cash(200000);
			
			GameObject.Find("Canvas").transform.Find("LuckyPackage").gameObject.SetActive(false);
			
			
			Time.timeScale=1;
			
			
			
			break;
		}
		
		switch (s) {
		case "3":
			Store_Manager.instance.Update_Life(50000);
			Store_Manager.instance.Update_Cash(100000);
			GameObject.Find ("Canvas_Menu").transform.Find ("Store").transform.Find ("DaoJu").gameObject.SetActive (false);
			break;
		}


		switch (s) {
		case "51":
			// Random.Range with ints excludes the maximum, so pick is 0 or 1 with equal chance of
			// cash or life; then a 300-second cooldown starts.
			int pick = Random.Range (0, 2);
			if (pick == 0) {
				Store_Manager.instance.Update_Cash (10000);
			} else {
				Store_Manager.instance.Update_Life (10000);
			}
			starttimer = false;
			timer = 300;
			break;
		}

		switch (s) {
		case "52":
			Game_Manager.instance. bonus_fuel_granted(Store_Manager.fuel_amount);

			break;
		}
		
		switch(s){
		case"113":

			Time.timeScale =1;

			// In Menu a visible Loading_temp is hidden; otherwise, in any scene, a visible Loading
			// panel gets its SplashManager enabled.
			if (Application.loadedLevelName == "Menu") {
				
				if(GameObject.Find("Canvas").transform.Find("Loading_temp").gameObject.activeInHierarchy)
				{
					GameObject.Find("Canvas").transform.Find("Loading_temp").gameObject.SetActive(false);
					
				}else{
					if(GameObject.Find("Canvas").transform.Find("Loading").gameObject.activeInHierarchy)
					{
						GameObject.Find("SliderMgr").GetComponent<sliderMgr>().loadingSlider.GetComponent<SplashManager>().enabled=true;
							Debug.Log ("U3D接受113");
					}
				}
				
			}else{
				if(GameObject.Find("Canvas").transform.Find("Loading").gameObject.activeInHierarchy)
				{
					GameObject.Find("SliderMgr").GetComponent<sliderMgr>().loadingSlider.GetComponent<SplashManager>().enabled=true;
					
						Debug.Log ("U3D接受113");
				}
			}
			break;
		}
		
		
		
		
		if (s == "102") {
			
			
			// Asks the Java side for a status string and makes the call only when its first field
			// is "0" or "1".
			string[] ss = U3dCallSDKReturnString("109","109").Split(',');
			if(ss[0]=="0"||ss[0]=="1")
			{
				UnityCallSDK.U3dCallSDK("109","109");
			}
			
		}
		
		
		
		
		if (s == "106") {
			Time.timeScale = 1;
		}
		
		if(s=="115")
		{
			//转盘领取
			Time.timeScale = 1;
			
		}
	}


}
