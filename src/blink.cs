/*
 * Toggles the SpriteRenderer every 0.27 seconds, starting 0.27 seconds after Start.
 */
using UnityEngine;

public class blink : MonoBehaviour {

	// Use this for initialization
		SpriteRenderer sp;
	void  Start ()
	{
	
		sp = gameObject.GetComponent<SpriteRenderer> ();
		InvokeRepeating ("blinking", 0.27f, 0.27f);
	}
	
	void blinking()
	{

		if(gameObject.activeInHierarchy)
		sp.enabled = !sp.enabled;
	}
}
