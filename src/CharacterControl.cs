/*
 * Drives the runner each frame: it moves forward along its local z at a speed that ramps up over
 * time, shifts sideways from device tilt inside a clamped z band, and jumps from the space key or
 * a single touch while low enough to count as grounded. It also recomputes a static score from
 * distance and coins, which TunnelControl shows. Death comes from a building hit flagged in
 * ColliderScript.died or from falling below y 0. PlayerisDead then saves the highscore, spawns a
 * ragdoll, raises TunnelControl.showmenu and destroys this object, while the static fields outlive
 * it.
 */
using System;
using UnityEngine;

public class CharacterControl : MonoBehaviour {

	/// <summary>
	/// Shared with other scripts and kept after this object is destroyed, so ResetPlayerSettings
	/// puts it back to 12 on death.
	/// </summary>
	public static float player_speed = 12.0f;
	public float speed=5.0f;
	public float walked=5f;
	public Transform target;
	
	private bool jumping = false;
	private bool canjump=true;
	private float m_playerJump = -1;
	private int m_playerYvel;
	
	
	public Transform ragdoll;
	

	public float jumpForce = 5000.0f;
	public float forwardForce = 10000.0f;


	Color rayColor;


	public float movespeed = 5;
	public float moveThreshold = 0.001f;

	float movex, iPx;
	/// <summary>
	/// Set by PlayerisDead and cleared by TunnelControl.Gamerestarted; the follow scripts stop
	/// tracking while it is true.
	/// </summary>
	public static bool died = false;

	
	public float tiltAngle;
	public float TiltSpeed=5.0f;
	public static int distance_run=0;

	public AudioClip hitwater;
	public AudioClip footsteps;
	public AudioClip colide_bloco;


	public Rect sideOfScreenRect;//criar legenda das regioes da touchscreen
	public Rect sideOfScreenRect2;//criar legenda das regioes da touchscreen

	public Vector3 filter;


	void OnTriggerEnter (Collider other)
	{

	}
	


	public static int score;
	// Use this for initialization
	void Start () {
		//create legend of buttons
		sideOfScreenRect = new Rect(0 ,100 , Screen.width, Screen.height);
		// Touch positions count from the bottom-left. The first region is everything above 100 px,
		// and the second is the bottom strip minus its rightmost 60 px, which leaves out the area
		// where TunnelControl draws the pause button.
		sideOfScreenRect2 = new Rect(0 ,0 , Screen.width-60, 100);
		//position in floor
		Vector3 position = transform.position;
		position.y=0.6249769f;
		transform.position = position;
		//reset rotation
		Quaternion rotation = transform.rotation;
		rotation.x=0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.z=0;
		transform.rotation = rotation;

		animation["walk"].speed=2.5f;
		animation["jump"].speed = 1.0f;
		}
	
	// Update is called once per frame
	void Update () {
		//score
		score=distance_run+CoinsControl.coins;
		// Example: distance 100 and 10 coins give 110*5 = 550, then 6000/100 = 60 is added, for
		// 610.
		score=score*5;
		score=score+(600*CoinsControl.coins)/100;

		//check if player hits building
		if (died==false && ColliderScript.died==true){
			// The died check keeps the death from being handled twice, and clearing
			// ColliderScript.died afterwards stops it from killing the next run at once.
			AudioSource.PlayClipAtPoint(colide_bloco, transform.position);
			PlayerisDead();
			ColliderScript.died=false;

		}
		//increase level difficulty
		player_speed += Time.deltaTime*0.05f;
		// At 0.05 per second, a speed of 12 reaches the cap of 20 after 160 seconds.
		player_speed= Mathf.Clamp((player_speed), 5.0f, 20.0f);
		//increase animation running speed
		animation["walk"].speed= Mathf.Clamp((player_speed/12)*2.5f,2.5f,10.0f);

		//increase distance_runned
		distance_run=(int)transform.position.x;

		float translation = Input.GetAxis("Horizontal") * Time.deltaTime * speed;
	
		
			//limit z floor
		if (transform.position.z <= 1.05f && transform.position.z >= -1.08f) {
			Vector3 movement = Vector3.zero;
			// Example: acceleration.y 0.5 and deltaTime 0.02 give 0.01, then 0.15 after the *15
			// scaling, applied negated.
			movement.x = Input.acceleration.y;
			if(movement.sqrMagnitude > 1) 
				movement.Normalize();
			movement *= Time.deltaTime;
			Debug.Log(transform.position.z);
			if(!TunnelControl.is_paused)
				movement.x+=0.0007f;
			
				transform.Translate(-movement*15);
			}
			
			
				// Snapping back just inside the band keeps the range check above true, so tilt
				// steering keeps working next frame.
				if (transform.position.z >= 1.05f){
					Vector3 position = transform.position;
					position.z = 1.04f;
					transform.position = position;
				}
						
				if (transform.position.z <= -1.08f){
										Vector3 position = transform.position;
										position.z = -1.07f;
										transform.position = position;
								}
	
		//horizona,, vertical, forward
		if (died==false)
			transform.Translate(translation, 0, Time.deltaTime *player_speed);
	
		if (Physics.Raycast((new Vector3(this.transform.position.x,this.transform.position.y+0.3f,this.transform.position.z)),this.transform.forward, 0.1f)){
		
		}
		
		else rayColor=Color.green;
			
		Debug.DrawRay((new Vector3(this.transform.position.x,this.transform.position.y+0.3f,this.transform.position.z)),this.transform.forward, rayColor);
		
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(transform.position, -transform.up,out hit, 2))rayColor=Color.red;
		else rayColor=Color.green;
		
		// Height alone decides grounding: below y 0.28 jumps are allowed and the walk animation
		// plays.
		if (this.transform.position.y < 0.28f){
			canjump=true;
			jumping=false;
		}
		else
			{
				jumping=true;
				canjump=false;
			}
		

		if(Input.GetKeyDown(KeyCode.Space) && canjump==true)
			this.rigidbody.AddRelativeForce(this.transform.up* jumpForce, ForceMode.Impulse);

		// Mass grows with speed: 72.4 at 12, 74 at the cap of 20.
		this.rigidbody.mass = 70 + player_speed/5;

		// Touch jumps are ignored while paused or unless exactly one finger is down.
		if(TunnelControl.is_paused || Input.touchCount != 1)
		{

		}
		else{
				if(Input.GetTouch(0).phase == TouchPhase.Began && (canjump==true))
				{
					if (sideOfScreenRect.Contains(Input.GetTouch(0).position) || sideOfScreenRect2.Contains(Input.GetTouch(0).position)){
						this.rigidbody.AddRelativeForce(this.transform.up* jumpForce, ForceMode.Impulse);
					}
				}	

		}

		if (jumping==true)
		animation.Play("jump");
		else
		animation.Play("walk");

		//if player not on ground and not on water, died because didnt know rect, died in water instead.
		if (this.transform.position.y >=0.0f || died==true){}

		else{

			// Reaching y below 0 while alive counts as a death by falling, with the water sound.
			print ("MORREU PORQUE ATRAVESSOU OBJETO");
			AudioSource.PlayClipAtPoint(hitwater, transform.position);
			PlayerisDead();
		}
	}

	
	void RestoreRun () {
		jumping = false;
	}

	void ResetPlayerSettings(){
		player_speed=12.0f;	
		animation["walk"].speed=2.5f;
	}

	/// <summary>
	/// The died flag is set first so Update does not handle this death again; Destroy takes effect
	/// at the end of the frame.
	/// </summary>
	void PlayerisDead(){
		// refresh ads

		RefreshAdmob();
		rayColor=Color.red;
		died=true;
		ResetPlayerSettings();

		// A missing key reads as 0, so any positive score is saved on the first death.
		if (PlayerPrefs.GetInt("highscore")==null || PlayerPrefs.GetInt("highscore") < score )
		{
			PlayerPrefs.SetInt("highscore", score);
		}

		Instantiate(ragdoll, transform.position,transform.rotation);

		TunnelControl.showmenu=true;

		Destroy(this.gameObject);
	}

	void RefreshAdmob(){
		
		// refresh the banner
		AdMobAndroid.refreshAd();
	}
}
