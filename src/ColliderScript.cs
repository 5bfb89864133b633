using UnityEngine;

/// <summary>
/// Hit box that follows the player and raises the static died flag when it enters a building.
/// </summary>
public class ColliderScript : MonoBehaviour {

	void OnTriggerEnter (Collider other)
	{
	
		
		if (other.gameObject.tag == "Buildings") {
			print ("MORREU PORQUE COLIDIU");
			died=true;
			}
	}
	// Use this for initialization
	
	public static bool died = false;
	void Start () {
	
	}

	public Transform ragdoll;
	private bool detectedplayer=false;

	// Update is called once per frame
	void LateUpdate () {



		// The flag follows whether a player is in the scene, so the following waits for each
		// spawn.
		if (GameObject.FindWithTag("Player") != null)
			detectedplayer=true;
		else detectedplayer=false;

		if (CharacterControl.died==false && detectedplayer==true)
		{
			ColliderScript.target = GameObject.FindWithTag("Player").transform;

		Vector3 position = transform.position;
		position.x = ColliderScript.target.position.x;
		transform.position = position;
		position = transform.position;
		position.z = ColliderScript.target.position.z;
		transform.position = position;
		position = transform.position;
		// Held 0.5 above the player's position so the building check sits at body height.
		position.y = ColliderScript.target.position.y + 0.5f;
		transform.position = position;
	}
	}
	
	public static Transform target;
}
