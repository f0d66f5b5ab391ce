/*
 * Picks one entry of all_target by Store_Manager.plane_number at Start, then every LateUpdate
 * places the camera distance units behind that target along a damped yaw, at a damped height of
 * target y plus height, and aims at it. Only yaw and height are smoothed; the horizontal position
 * snaps to the target each frame.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour {


	public Transform[] all_target;
	Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void  Start()
	{
		// Values 0 to 6 select the matching all_target entry; any other value leaves target null,
		// so LateUpdate does nothing.
		switch (Store_Manager.plane_number) {
		case 0:
			target = all_target [0];
			break;
		case 1:
			target  = all_target [1];
			break;		
		case 2:
			target  = all_target [2];
			break;				
		case 3:
			target  = all_target [3];
			break;				
		case 4:
			target  = all_target [4];
			break;				
		case 5:
			target  = all_target [5];
			break;	
		case 6:
			target  = all_target [6];
			break;	
		}


	}

	void  LateUpdate ()
	{
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		// Both lerps move a fraction damping*deltaTime of the remaining gap: with heightDamping 2
		// at 50 fps, each frame closes 4% of the height difference.
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);	

		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);

		// The position is rebuilt from the target each frame, then moved back distance along the
		// damped yaw's forward; at yaw 0 and distance 10 that is 10 units toward -z.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		// Only y is replaced by the damped height; x and z keep the offset just computed.
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt (target);
	}
}
