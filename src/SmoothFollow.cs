using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	/// <summary>
	/// Static, so every SmoothFollow shares one target.
	/// </summary>
	public static Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

void Start () {
		GameObject player = GameObject.FindWithTag("Player");
		// Left unset if no Player-tagged object exists when Start runs.
		if (player)
			SmoothFollow.target = player.transform;
		print("Started Again");
}



void Update () {

}


void LateUpdate () {
	// Does nothing when there is no target, for example after the player is destroyed.
	if(!target)
		return;

	// Calculate the current rotation angles
	float wantedRotationAngle = target.eulerAngles.y;
	float wantedHeight = target.position.y + height;
	
	float currentRotationAngle = transform.eulerAngles.y;
	float currentHeight = transform.position.y;

	// Damp the rotation around the y-axis
	currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

	// Damp the height
	currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

	// Convert the angle into a rotation
	Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
	// Set the position of the camera on the x-z plane to:
	// distance meters behind the target
	transform.position = target.position;
	// Placed distance units behind the target along its damped heading; the height is set apart
	// below.
	transform.position -= currentRotation * Vector3.forward * distance;

	// Set the height of the camera
	Vector3 position = transform.position;
	position.y = currentHeight;
	transform.position = position;
}
}
