/*
 * Picks one entry of target_obj by Store_Manager.plane_number at Start and, only if the saved
 * health_Index is above 0, moves toward it at 5 units per second each frame.
 */
using UnityEngine;

public class segal_mov : MonoBehaviour {

	public Transform[] target_obj;
	Transform target;
	bool mov;

	// Use this for initialization
	void  Start ()
	{
	

		switch (Store_Manager.plane_number) {
		case 0:
			target = target_obj [0];
			break;
		case 1:
			target  = target_obj [1];
			break;		
		case 2:
			target  = target_obj [2];
			break;				
		case 3:
			target  = target_obj [3];
			break;				
		case 4:
			target  = target_obj [4];
			break;				
		case 5:
			target  = target_obj [5];
			break;
		case 6:
			target  = target_obj [6];
			break;
		}

		// PlayerPrefs.GetInt returns 0 for a missing key, so without a saved value the object
		// stays still.
		if (PlayerPrefs.GetInt ("health_Index") > 0) {
		
			mov = true;
		} else {

			mov = false;
		}




	}
	
	// Update is called once per frame
	void Update ()
	{

		if (mov) {
			transform_towards_target ();

		}
	



	
	}

	void  transform_towards_target ()
	{
		transform.position = Vector3.MoveTowards (transform.position, target.position, 5 * Time.deltaTime);
	}
}
