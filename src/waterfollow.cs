using UnityEngine;

/// <summary>
/// Scrolls the water texture, keeps the water 20 units behind the player on x, and moves it back on
/// restart.
/// </summary>
public class waterfollow : MonoBehaviour {

	public static Transform target;
	private bool detectedplayer=false;


	// Use this for initialization
	void Start () {
		GameObject player = GameObject.FindWithTag("Player");
		if (player)
			waterfollow.target = player.transform;
						}
	
	// Update is called once per frame
	void Update () {
	
		// Scroll offset comes from total game time, so pausing (timeScale 0) stops it.
		float acumulator =Time.time * 0.05f;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(-acumulator,0));

		if (TunnelControl.restarting==true)
		{
		Vector3 position = transform.position;
		position.x=-5.304519f;
		transform.position = position;
		position = transform.position;
		position.y=-0.6870533f;
		transform.position = position;
		position = transform.position;
		position.z=-8.457302f;
		transform.position = position;
		}

		// The flag follows whether a player is in the scene; while alive and seen, target is looked
		// up again every frame.
		if (GameObject.FindWithTag("Player") != null)
				detectedplayer=true;
		else detectedplayer=false;
	
		
		if (CharacterControl.died==false && detectedplayer==true)
		{
			waterfollow.target = GameObject.FindWithTag("Player").transform;
			detectedplayer=true;
		}
	
	}
	void LateUpdate () {
		if (CharacterControl.died==false && waterfollow.target)
		{
		Vector3 position = transform.position;
		// Uses the last target reference; skipped while it is unset or the player was destroyed.
		position.x = waterfollow.target.position.x-20;
		transform.position = position;

		}
		
	}
}
