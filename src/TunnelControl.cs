/*
 * Runs the game around the player. OnGUI shows the menu with the highscore, the play or retry
 * button, the score label and a pause toggle. Update spawns the player and keeps generating track
 * sectors ahead, and LateUpdate moves this object behind the target like a follow camera. The
 * button calls Restartgame, which raises the static restarting flag for 0.1 s so other scripts
 * reset or remove themselves. Gamerestarted then clears counters, coins and died and sets
 * firsttime, and the next Update instantiates a new player.
 */
using UnityEngine;

public class TunnelControl : MonoBehaviour {

	/// <summary>
	/// True at the start of each run; it forces a batch of five sectors, the first two of which use
	/// sector index 2.
	/// </summary>
	public static bool firsttime=true;
	int count = 0;
	
	public Transform player;
	public Transform camera;
	public GUISkin customSkin;
	public Transform turnleft;
	public Transform stone01;
	public Transform tronco;

	public Transform tilt_plate;
	public Transform jump_plate;
	public Transform coin;
	public Transform agua;

	/// <summary>
	/// Random.Range(0,8) on ints picks indices 0 to 7, so this array needs at least eight entries.
	/// </summary>
	public Transform[] setores; 
	public static int direction = 0;

	int totaltocreate =2;
	int totalsofar=0;

	int random = 2;
	int random_decoration = 1;
	/// <summary>
	/// Sectors are placed count*10 apart, at 0, 10, 20 and so on; this holds the x of the next one.
	/// </summary>
	float last_created_xposition=0;
	float last_created_xposition_water=0;

	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	
	
	public Texture logo;
	public static bool showmenu = true;
	public static bool show_tutorial=true;
	public Texture paused;
	public Texture controls_info;
	bool show_jump=false;
	bool show_tilt=false;
	
	
	private Transform prefabToInstantiate;
	

	
	public static bool restarting=false;

	public bool created_banner=false;
	
	public static Transform target;
	
	public static bool is_paused=false;
	bool is_mainmenu=true; 
	string play_game_text;
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	void OnGUI() {
		
		GUI.skin =customSkin;
		
		
	
		
			if (is_mainmenu==false)
		GUI.Label(new Rect(0, (Screen.height- 30), Screen.width,32), "Your Score: "+CharacterControl.score+"");
		
		
		
		if (is_mainmenu){
		
				GUI.Box (new Rect ((Screen.width/2)-100, (Screen.height/2)+100, 200,120),"Controls:\n Tilt to move left or right, Tap to Jump.");

			play_game_text="Play Game";
		}
		else play_game_text="Try Again";

		// Raised by CharacterControl.PlayerisDead, so the menu returns after each death.
		if (showmenu==true)
		{
		
			audio.mute=true;
			GUI.DrawTexture(new Rect((Screen.width/2)-150,(Screen.height/2)-200,300,138),logo,ScaleMode.ScaleToFit);

			GUI.Label (new Rect (0,(Screen.height/2)-60, Screen.width,32), "HighScore: "+PlayerPrefs.GetInt("highscore",0)+"");
		
			if (GUI.Button (new Rect ((Screen.width/2)-100,(Screen.height/2), 200,50),play_game_text)){
				
				// Music is started only from the main menu; later runs are unmuted by
				// Gamerestarted.
				if (is_mainmenu == true){
					audio.Play();
				}
				
				
				is_mainmenu=false;

				Restartgame();
				showmenu = false;
				
				}
				
			if (GUI.Button (new Rect ((Screen.width/2)-100,(Screen.height/2)+60, 200,50),"More Games")){
				PlayHavenManager.instance.ShowCrossPromotionWidget();
				
			}
			
		}
		
		else
		{
			
			if (is_paused==true)GUI.DrawTexture(new Rect((Screen.width/2)-(136),(Screen.height/2)+0,272,52),paused,ScaleMode.ScaleToFit);	
					
		 // Pausing sets Time.timeScale to 0, which makes deltaTime 0 and freezes movement, while
		 // OnGUI keeps running so the same button can resume.
		 if (GUI.Button (new Rect (Screen.width-60,Screen.height-90,50,50),"II"))
				{
					if (is_paused==false)
					{
					audio.mute=true;
					Time.timeScale=0f;
					is_paused=true;
					}else{
						audio.mute=false;
						Time.timeScale=1f;
						is_paused=false;
					}

				}
			
		};
		
		
		
	}
	
	
	
	// Update is called once per frame
	
	void Update () {

				// The banner is created once, on the first Update.
				if(!created_banner)
				{
						 AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		
						 AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, 0, 0);
						 created_banner=true;
				}
	
				// Generation and spawning stop while the player is dead.
				if(CharacterControl.died==false){
					if (firsttime==true)
						{
							// The player is spawned only after the menu is dismissed; firsttime is
							// cleared within the same frame, so only one player is made per run.
							if (showmenu==false){
									Instantiate (player, new Vector3(0,0.24f,0.0f),transform.rotation);
									CharacterControl.died=false;
								
						
									TunnelControl.target = GameObject.FindWithTag("Player").transform;
							}
							totaltocreate=5;
						}
				
					else totaltocreate=2;

					// Each pass adds a sector while the next one would be less than 40 units ahead
					// of this object. Example: at x 100 with the next slot at 130, a sector is
					// created and the slot moves to 140, and 40 is not below 40, so the loop
					// stops.
					for(int x=0;x<totaltocreate;x++)
					if ((last_created_xposition-transform.position.x < 40) || firsttime==true)
					{
					
					count+=1;
					random=Random.Range(0,8);
					// This gives a value from 1 to 14, and only values 1 to 4 add a stone or log,
					// so about 4 in 14 sectors get one.
					random_decoration=Random.Range(1,15);

					if (totalsofar<2 && firsttime==true)
						random=2;
					
					Instantiate (setores[random],new Vector3(last_created_xposition,0,0), new Quaternion(0,0,0,0));
					

					if (random_decoration==1)Instantiate (stone01,new Vector3(last_created_xposition,0,Random.Range(6,4)), Quaternion.Euler(0,Random.Range(0,180),0));
					if (random_decoration==2)Instantiate (stone01,new Vector3(last_created_xposition,0,Random.Range(-4,-10)), Quaternion.Euler(0,Random.Range(0,180),0));
					
					if (random_decoration==3)Instantiate (tronco,new Vector3(last_created_xposition,-0.82f,0), transform.rotation);
					if (random_decoration==4)Instantiate (tronco,new Vector3(last_created_xposition,-0.82f,0), Quaternion.Euler(0,-90,0));


					// Every sector gets its own water piece at the same x.
					Instantiate (agua,new Vector3(last_created_xposition,-0.4991389f,0), new Quaternion(0,0,0,0));


					last_created_xposition=count*10;

					

					totalsofar+=1;
					// The fifth sector ends the first-time batch.
					if (totalsofar>4)firsttime=false;

					}
			}

	}
	
	
	// Update is called once per frame
	

	void LateUpdate () {
		// Example of the damping: rotationDamping 3 with deltaTime 0.02 closes 6% of the remaining
		// yaw gap each frame.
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
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
	}
	
	/// <summary>
	/// Invoke uses scaled time, so this delay waits longer if timeScale is reduced.
	/// </summary>
	void Restartgame () {
		restarting=true;
		Debug.Log("Restarting the game");
		Invoke("Gamerestarted",0.1f);		
	}
	void Gamerestarted () {
		audio.mute=false;
		restarting=false;
		count=0;
		totalsofar=0;
		CharacterControl.died=false;
		last_created_xposition=0;
		CoinsControl.coins=0;
		firsttime=true;

		//revert position
		Vector3 position = transform.position;
		position.x=-5.003858f;
		transform.position = position;
		position = transform.position;
		position.y=-1.46132e-08f;
		transform.position = position;
		position = transform.position;
		position.y=1.340943f;
		transform.position = position;
	}


	void CreateCoins (object setor) {
	}
	void RemoveInfo()
	{
		show_jump=false;
		CharacterControl.player_speed=10f;
	}
}
