using UnityEngine;

/// <summary>
/// A coin adds to the static counter, which TunnelControl resets when the game restarts.
/// </summary>
public class CoinsControl : MonoBehaviour {
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			AudioSource.PlayClipAtPoint(coinsound, transform.position);
			coins+=1;
		}

		// The coin is destroyed on any trigger contact, not only the player's.
		Destroy(this.gameObject);
	}
	// Use this for initialization
	void Start () {
	
	}
	public static int coins=0;
	// Update is called once per frame
	void Update () {
		transform.RotateAround (Vector3.up,2.0f*Time.deltaTime);
	}

	public AudioClip coinsound;
}
