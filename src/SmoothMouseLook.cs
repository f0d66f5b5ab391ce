using UnityEngine;

/// <summary>
/// Swipe camera: slides sideways inside a fixed band and keeps looking at Look_At. Without a touch
/// it drifts back and forth on its own.
/// </summary>
public class SmoothMouseLook : MonoBehaviour
{
	public Transform Look_At;

	float MoveY_new;
	float MoveX_new;
	bool left = false;
	bool right = false;
	Vector2 touchBoundary;
	Vector3 myPos;

	float scrollFactor = 0.1f;
	bool isTouch;

	[HideInInspector]
	public float
		rotationX = 0f;

	[HideInInspector]
	public float
		rotationY = 0f;

	[HideInInspector]
	public float
		inputY = 0;

	//To hold the starting rotation of the transform
	Quaternion originalRotation;
	Vector3 originalPosition;

	Transform myTransform;

	[HideInInspector]
	public float
		recoilX = 0f;

	[HideInInspector]
	public float
		recoilY = 0f;


	// Editable smooth and sensitivity
	public float sensitivity = 4f;
	public float sensitivityAmt = 4f;

	// Editable clamp values
	public float minimumX = -360F;
	public float maximumX = 360F;

	public float minimumY = -85F;
	public float maximumY = 85F;

	// Default value for the smooth (Used when not editing the variable from an external class)
	public float smoothSpeed = 0.35f;

	// Control the cursor visibility
	public bool hideCursor;

	// To pass the controls to the main script
	public static SmoothMouseLook instance;


	void OnEnable ()
	{
		// Setting the static of the main script
		instance = this;
	}

	/// <summary>
	/// Field initializer, so the screen size is read once when the component is created. The band
	/// starts at 22% of screen height and is 0.55 of screen width tall.
	/// </summary>
	Rect touchRect = new Rect(0,Screen.height*0.22f, Screen.width *1,Screen.width *0.55f);  
	Vector2 lastTouch;
	/// <summary>
	/// -1 means no finger is being tracked.
	/// </summary>
	float touchFingerId = -1;


	void Start ()
	{

		// Check if rigidbody is connected and lock its rotation
		if (GetComponent<Rigidbody> ()) {
			GetComponent<Rigidbody> ().freezeRotation = true;
		}

		// Grab the transform of the object this is attached to
		myTransform = transform;

		// Setting the original rotations
		originalRotation = myTransform.localRotation;
		originalPosition = myTransform.localPosition;


		sensitivityAmt = sensitivity;

	}

	float moveX;
	float moveY;

	void Update ()
	{
		// Does nothing while paused, so the drift freezes with the game.
		if (Time.timeScale > 0 && Time.smoothDeltaTime > 0) {

			readTouches();

			if (isTouch) {


				// Touch drift is scrollFactor * 30 per second. At 0.1 that is 3 units/s.
				moveX += scrollFactor * 3 * Time.deltaTime *10f ; 



				moveX = Mathf.Clamp (moveX, -10.2f, 15f);

				// The camera stays while originalPosition.x + moveX is inside (282, 308). Outside
				// it, MoveX_new keeps its last in-band value and the drift stops.
				if (originalPosition.x + moveX > 282f && originalPosition.x + moveX < 308f) {
					MoveX_new = moveX;
				} else {
				
					scrollFactor = 0;
				}




			} else {



				// Idle drift is scrollFactor * 22.5 per second, so 0.1 gives 2.25 units/s. At the
				// band edge it reverses, and a stopped drift restarts at +0.1.
				moveX += scrollFactor * 1.5f * Time.deltaTime * 15f;

				if (originalPosition.x + moveX > 282f && originalPosition.x + moveX < 308f) {
					MoveX_new = moveX;
				} else if ((scrollFactor > 0 && moveX > 0)) {
					scrollFactor = -scrollFactor;
				} else if (scrollFactor < 0 && moveX < 0) {
					scrollFactor = -scrollFactor;
				}  else if (scrollFactor ==0) {
					scrollFactor = scrollFactor +0.1f;
				}


			}








			// Negated, so the camera moves opposite to moveX.
			myTransform.position = originalPosition + new Vector3 (-MoveX_new, -MoveY_new, 0);

			transform.LookAt (Look_At);
		}
	}

	/// <summary>
	/// Takes the remainder of angle by 360, then clamps it. For example 400 becomes 40, then it is
	/// limited to [min, max].
	/// </summary>
	public static float ClampAngle (float angle, float min, float max)
	{
		angle = angle % 360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}
		}
		return Mathf.Clamp (angle, min, max);
	}

	void readTouches(){
		foreach(Touch touch in Input.touches) //works on multi touch.
		{           

			if(touchRect.Contains(touch.position))
			{
				// Any new touch in the band sets isTouch, but only the first finger is tracked
				// until it lifts.
				if (touch.phase == TouchPhase.Began)
				{
					isTouch = true;
					if(touchFingerId == -1){
						lastTouch = touch.position;

						touchFingerId = touch.fingerId;
					}
				}else if(touchFingerId == touch.fingerId  && touch.phase == TouchPhase.Moved ){
					Vector2 currentTouch = touch.position;
					Vector2 offset = currentTouch - lastTouch;        

					// Swipe direction sets the drift to ±0.1, so drift continues the way the last
					// swipe went.
					scrollFactor = Mathf.Sign(currentTouch.x - lastTouch.x)/10f;

					lastTouch = currentTouch;

					moveX = Mathf.Lerp(moveX, offset.x, Time.deltaTime * 1.5f);           


				}

			}           

			// Checked wherever the finger is, so lifting outside the band still releases tracking.
			if(touchFingerId == touch.fingerId) // check if this is our finger ID
			{

				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					lastTouch = Vector2.zero;
					touchFingerId = -1;

					isTouch = false;

				}
			}
		}
	}
}
