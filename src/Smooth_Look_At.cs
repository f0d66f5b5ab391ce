using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At")]
public class Smooth_Look_At : MonoBehaviour {	
		
	public Transform target;
	public Transform[] target2;
	Transform target_2;
	public float OrbitDegrees;


	public float damping = 6.0f;
	public bool smooth = true;	

	/// <summary>
	/// plane_number 0..6 picks the orbit target. Other values leave target_2 null, and a short
	/// array throws.
	/// </summary>
	void Start () {
		switch (Store_Manager.plane_number) {
		case 0:
			target_2 = target2 [0];
			break;
		case 1:
			target_2  = target2 [1];
			break;		
		case 2:
			target_2  = target2 [2];
			break;				
		case 3:
			target_2  = target2 [3];
			break;				
		case 4:
			target_2  = target2 [4];
			break;				
		case 5:
			target_2  = target2 [5];
			break;
		case 6:
			target_2  = target2 [6];
			break;
		}
	}
	
	void Update () {

	}
	
	void LateUpdate () {

		if (target) {

			if ( smooth )
			{
				// Degrees per frame, scaled by timeScale so the orbit stops when paused.
				transform.RotateAround(target.position, Vector3.up, OrbitDegrees * Time.timeScale/1.1f);

			}
			else
				transform.LookAt ( target );

		} else if (target_2) {
			// Orbits 100 times slower than the target path, then faces target_2.
			transform.RotateAround(target_2.position, Vector3.up, OrbitDegrees * Time.timeScale/100);
			transform.LookAt (target_2);

		}
	}
}
