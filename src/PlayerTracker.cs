/*
 * Keeps this object 20 units behind the player on x. Update looks up the Player-tagged object
 * every frame while alive and stores it in a static target. LateUpdate, which runs after the
 * player's movement, copies that x minus 20. During a restart the object is snapped back to fixed
 * coordinates.
 */
using UnityEngine;

public class PlayerTracker : MonoBehaviour {

	public static Transform target;
	private bool detectedplayer=false;

	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindWithTag("Player");
		// Left unset if no Player-tagged object exists when Start runs.
		if (player)
			PlayerTracker.target = player.transform;
	}

	// Update is called once per frame
	void Update () {

		if (TunnelControl.restarting==true)
		{
			Vector3 position = transform.position;
			position.x = -8.219119f;
			transform.position = position;
			position = transform.position;
			position.y = 0.5509214f;
			transform.position = position;
			position = transform.position;
			position.z = 0.0001416206f;
			transform.position = position;
		}
		if (GameObject.FindWithTag("Player") != null)
			detectedplayer=true;
		else detectedplayer=false;
	
		
		if (CharacterControl.died==false && detectedplayer==true)
		{
			PlayerTracker.target = GameObject.FindWithTag("Player").transform;
			detectedplayer=true;
		}
	}
	void LateUpdate () {
		if (CharacterControl.died==false && PlayerTracker.target)
		{
		Vector3 position = transform.position;
		// Example: a player at x 130 puts this object at x 110.
		position.x = PlayerTracker.target.position.x-20;
		transform.position = position;
		}

	}
}
