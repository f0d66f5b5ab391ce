using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At")]
public class Smooth_Look_At : MonoBehaviour {	
		
	public Transform target;
	public Transform[] target2;
	Transform plane_target;
	public float OrbitDegrees;


	public float damping = 6.0f;
	public bool smooth = true;	

	/// <summary>
	/// plane_number 0..6 picks the orbit target. Other values leave plane_target null, and a short
	/// array throws.
	/// </summary>
	void Start () {
		switch (Store_Manager.plane_number) {
		case 0:
			plane_target = target2 [0];
			break;
		case 1:
			plane_target  = target2 [1];
			break;		
		case 2:
			plane_target  = target2 [2];
			break;				
		case 3:
			plane_target  = target2 [3];
			break;				
		case 4:
			plane_target  = target2 [4];
			break;				
		case 5:
			plane_target  = target2 [5];
			break;
		case 6:
			plane_target  = target2 [6];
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

		} else if (plane_target) {
			// Orbits 100 times slower than the target path, then faces plane_target.
			transform.RotateAround(plane_target.position, Vector3.up, OrbitDegrees * Time.timeScale/100);
			transform.LookAt (plane_target);

		}
	}
}
