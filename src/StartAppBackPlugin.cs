/*
 * Loads an ad at Start and quits when Escape is released and the wrapper's onBackPressed returns
 * false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{

		void Start ()
		{
				StartApp.StartAppWrapper.loadAd ();
		}

		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name))
				{
					exit();
				}
		}

	void exit()
	{
		Application.Quit();
		
	}

}
