using System;
using UnityEngine;
using System.Collections;

public class JControlledCar : JCar {

	public bool automatic = true;
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2700;
	
	public static int sceen=0;
	private bool isaccelarate;			// Is Accelarate Applied
	private bool isbrake;				// IS Brake applied
	private float steeringangle;		// Steering Angle of Car
	private bool isreverse;				// Is the Gear in Reverse
	public static bool levelfail;		// Set true if Level is Failed
	public static bool levelcomplete;	// Set true if LevelComplete
	private string Gearvalue;			// Current Gear Value
	public static int camview=0;		// Current Camera View
	 bool ispark;			// Is the Gear set in park
	public static bool paused; // setting the game on pause
	GameObject driver;	// Pilot Position
	public static Vector3 drivepos;	// Driver Position Value
	public static Quaternion driverrotation;	// Driver Car Rotation Values.
	public static float timeseconds;	// Level Complete Seconds
	public static int currentlevel; // telling the present level being played
	string levelname; // for parsing the level name
	
	GUITexture pausebg; // Getting the pausemenu Background for ingame pause
	public static bool gamepause;
	public GUIStyle pauseStyle;
	GUITexture pausesymbol;
	Texture2D camsymbol;
	public Texture2D startBtn;
	Texture2D crotate;
	Texture2D acrotate;
	public static GameObject HelpPop;
	GameObject light1;
	GameObject light2;
	GameObject crashsound;
	GameObject backfire;
	GUITexture tap;
	public static bool skip;
	Vector3 pausePos = new Vector3(0.21f,0.3f,1);
	waypoints wayScript;
	GameObject dest;
	public static bool lvlcomplete;
	bool obsOnTruck;
	bool showStart;
	public static bool disableLoadDrag;
	bool fronthit;
	bool backhit;
	GameObject frontwheel;
	GameObject backwheel;
	
	bool started;
	GUIStyle startBtnStyle;
	Texture2D startBtnTex;
	
	void Awake(){
		BribeviaAdsManager.Instance.ShowAd(GameState.LEVEL);
		
		skip = false;
		
		crashsound = GameObject.Find("crashsound");
		crashsound.audio.Stop();
		
		tap = GameObject.Find("tap").guiTexture;
		tap.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		camview = 1;
		
		
		pausesymbol=GameObject.Find("pause").guiTexture ;
		pausesymbol.pixelInset = new Rect(0,0,Screen.width/18,Screen.width/18);
		
		pausebg = GameObject.Find ("pausescreen").guiTexture;
		pausebg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		pausebg.gameObject.SetActive (false);
		
		ispark=false;
		
		disableLoadDrag=false;
		
		paused = false;
		
		levelname = Application.loadedLevelName;
		
		
		
		//This part of the script make us identify current level
		string slevelname = levelname.Substring (5);	
		// Everything after the fifth character of the scene name must parse as an integer, or this
		// throws.
		currentlevel = int.Parse (slevelname);
		
		if(currentlevel==1){
			HelpPop = GameObject.Find("helpPop");
			HelpPop.guiTexture.pixelInset = new Rect(0,0,Screen.width/1.75f,Screen.width/7);
			iTween.MoveTo(HelpPop,iTween.Hash("y",0.6f,"time",0.5,"delay",0.1,"easetype","easeOutQuint"));
		}
		
		//For finding spotlight
		light1 = GameObject.Find ("Spotlight");
		
		// These statics survive scene loads, so each level start must clear them.
		levelcomplete = false;
		lvlcomplete = false;
		dest = GameObject.Find("Destination8");
		
		camsymbol = Resources.Load ("CAM") as Texture2D;
		crotate = Resources.Load ("ROTA _1") as Texture2D;
		acrotate = Resources.Load ("ROTA _2") as Texture2D;
		pausesymbol.texture = Resources.Load("PAUSE BTNH") as Texture2D;
		backfire = GameObject.Find ("BackFire");
		backfire.SetActive (false);

	}
	
	void Update () {
		if(Input.GetKeyDown("page up")) { ShiftUp(); }
		if(Input.GetKeyDown("page down")) { ShiftDown(); }
		if(Input.GetKeyDown("g")) { automatic = !automatic; }
		if(Input.GetKeyDown("t")) {  
			// Cycles the drive type Front, All, Back, then Front again.
			switch(wheelDrive) {
			case JWheelType.Front: wheelDrive = JWheelType.All; break;
			case JWheelType.Back: wheelDrive = JWheelType.Front; break;
			case JWheelType.All: wheelDrive = JWheelType.Back; break;
			}
			// Zeroing every wheel keeps no wheel holding torque or braking set under the previous
			// drive type.
			foreach(JCar.WheelData wheel in wheels) {
				WheelCollider WC = wheel.col;
				WC.motorTorque = 0;
				WC.brakeTorque = 0;
			}
		}
		
	   driver = GameObject.Find ("Driverposition"); // Sending Driver values
	   drivepos = driver.transform.position;
	   driverrotation = transform.rotation;
		
		//Finding variables where they are
		levelname = Application.loadedLevelName;
	
		
		// The car uses gravity only once landed; before that the waypoints script moves it.
		if(waypoints.islanded)
		{
			rigidbody.useGravity = true;
			wayScript=GetComponent<waypoints>();
			wayScript.enabled= false;
			// Clearing skip here, before it is read below, means a tap does nothing once the car
			// has landed.
			skip = false;
		}	
		
		if(!waypoints.islanded)
			rigidbody.useGravity=false;
		
		if(skip)
		{
			GameObject destination = GameObject.Find("w4");
			transform.position= destination.transform.position;
			skip = false;
		}	
		
		if(currentlevel == 3 || currentlevel == 6 || currentlevel == 7 )
		{
			light1.SetActive(true);
		}
		else
		{
			light1.SetActive(false);
		}
		
		// Level 80 forces the landed state every frame until lvlcomplete.
		if(currentlevel==80 && !lvlcomplete)
		{
			rigidbody.useGravity=true;
			waypoints.islanded = true; // keep car on ground
			
			wayScript=GetComponent<waypoints>();
			wayScript.enabled = false;
			
		}
		
		isaccelarate = multitouch.accelG;
		isbrake = multitouch.deAccelG;
		steeringangle =  steerworking.wheelAngle;
		isreverse = changetexture.swipegear;
		ispark = changetexture.park;
		
		timeseconds = -newsmoothfollow.roundedRestSeconds;
		
		
		// Accelarational / Translation Loop
		float throttle = 0;
		float torque = 0;
		
		
		if(isaccelarate){
			
			if(isreverse){
				torque = 5;
			}
			else{
				// Forward input gives negative torque and reverse positive; the automatic shifts
				// below switch between gears 0 and 1 on that sign.
				torque = -11;
			}	
			rigidbody.drag = 0.5f;
			
		}
		else if(isbrake){
			// Braking applies no brake torque, only heavier drag.
			torque = 0;
			rigidbody.drag=2;
		}
		
		
		// Acerational/Translation Loop ends here //
		
		
		
		
		// Steering Loop 
		
		throttle = -(Mathf.Clamp(steeringangle , -100, 100) / 80f);
		
		if(automatic) {
			if(CurrentGear == 1 && torque < 0) { ShiftDown(); }
			else if(CurrentGear == 0 && torque > 0) { ShiftUp(); }
			else if(MotorRPM > shiftUpRPM && torque > 0) { ShiftUp(); }
			else if(MotorRPM < shiftDownRPM && CurrentGear > 1) { ShiftDown(); }
		}
		// In gear 0 the automatic flips the sign, so reverse drives against forward.
		if(automatic && CurrentGear == 0) { torque = -torque; }
		
		// Throttle comes from steering: the angle clamped to ±100 and divided by 80 spans ±1.25,
		// so 40 gives -0.5.
		HandleMotor(throttle, torque);
		

	
		// Mouse button 0 also reports the first touch on mobile.
		if(Input.GetMouseButton(0)){
		MovementControl(Input.mousePosition);
		}
		
		if(showStart){
			rigidbody.isKinematic=true;
		}

		// Steering Loop Ends here
		
		
		
		
		// this function is suitable for detecting the impact of the 2 colliders (front and back) with the destination.
		// this is done by using a swapping mechanism (front is set to true and back boolean is set to true if in case front is executed first, and vice versa)
		// til both booleans are met the level condition will pass.
		// level complete is set true if condition met
		
		if(backcheck.isback && frontcheck.isfront)
		{
			// Level 10 returns to the menu with sceen 3 instead of 2.
			if(currentlevel != 10)
			{
				
		levelcomplete = true;
		StartCoroutine(wait(7));
		rigidbody.velocity=Vector3.zero;
		rigidbody.drag=10;
		
			}
			else if(currentlevel == 10)
			{
			levelcomplete = true;
			StartCoroutine(wait1(7));
			rigidbody.velocity=Vector3.zero;
			rigidbody.drag=10;
			}
		}
		
	
		
		//Level Complete Only here afetr the arrowheads are placed in the way points rather than the dest line (boolean)
		
		
		
		if(lvlcomplete)
		{			
			rigidbody.useGravity = false;
			waypoints.islanded = false;
			wayScript=GetComponent<waypoints>();
			wayScript.enabled= true;
			// The destination becomes a trigger so the waypoint-driven car can pass through it.
			dest.collider.isTrigger = true;
			StartCoroutine(wait1(8));
			
		}
			
		
		if(levelcomplete)
		{
			multitouch.controls.SetActive(false);
			camview = 3;
			
			if(currentlevel == 2 || currentlevel == 4)
			{
				// Levels 2 and 4 stop orbiting the camera at angle 280; others keep turning.
				if (newsmoothfollow.angle<=280)
					newsmoothfollow.angle+=1;
			}
			else
				newsmoothfollow.angle+=1;
			
		}
		
				
	}

	
	void OnCollisionEnter(Collision col){
		
		// Matching is by exact object name, spelling included; renaming a prop stops it failing
		// the level.
		if(col.gameObject.name == "obstacle" || col.gameObject.name == "HIT AERA")
		{
			crashsound.audio.Play();
			
			// The effect appears at this car's collider that made contact.
			backfire.transform.position = col.contacts[0].thisCollider.transform.position;
			backfire.SetActive (true);
			rigidbody.velocity=Vector3.zero;
			rigidbody.drag=10;
			
			StartCoroutine(wait2(2));
			
			Handheld.Vibrate();
			LevelFail();
		
		}
		
	}
	
	
	// Game Management Code Here
	
	// level Fail is used to set the levelfail boolean true
	public static void LevelFail()
	{
		// sceen is 1 on failure, 2 on normal completion and 3 on the wait1 completion.
		levelfail = true;
		sceen=1;
		print ("levelFailed");
		
		Application.LoadLevel("Levels");
			
		// LoadLevel takes effect at the end of the frame, so these resets still run.
		waypoints.islanded=false;
		
		disableLoadDrag = false;
	}
	
	
	private void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.name == "front")
		{
			fronthit = true;
			MonoBehaviour.print ("front " + fronthit);
			
		}
			if(col.gameObject.name == "back")
		{
			backhit = true;
		}		
		
	}
	
	
	// Handles touches on the pause button and the skip area.
	
	private void MovementControl(Vector2 position){
		
		if(pausesymbol.GetScreenRect().Contains(position)){
			pausebg.gameObject.SetActive(true);
			paused = true;
			// A time scale of 0 also stalls WaitForSeconds coroutines until it is restored.
			Time.timeScale = 0.0f;
			if(AudioListener.volume!=0){
				AudioListener.volume=0;
			}
			
		}
		
		// Skip is one-shot: the tap area hides after its first hit.
		if(tap.GetScreenRect().Contains(position) && tap.gameObject.activeInHierarchy){
			skip = true;
			MonoBehaviour.print ("skip" + skip);
			tap.gameObject.SetActive(false);
		}
	}
	
	// For User defined wait functions
	IEnumerator wait2(float sec){
		
		yield return new WaitForSeconds(sec);
		
	}
	
	IEnumerator wait(float sec){
		
	   yield return new WaitForSeconds(sec);
		sceen=2;
		Application.LoadLevel("Levels");
}
	
	IEnumerator wait1(float sec){
		
		yield return new WaitForSeconds(sec);
		sceen=3;
		Application.LoadLevel("Levels");
		
	}	
	
	
	void OnGUI ()
	{
	
	
		GUIStyle controlsStyle = new GUIStyle();
		controlsStyle.padding=new RectOffset(0, 0, 0, 0);
		// The button is evaluated before !paused, so it still draws and takes clicks while paused
		// but does nothing.
		if(waypoints.islanded && newsmoothfollow.showbtns && !levelcomplete && GUI.Button(new Rect(Screen.width / 90, Screen.height / 50, Screen.width / 10, Screen.height / 10),camsymbol , controlsStyle)&& !paused){
			// Views cycle 2, 3, 4, then back to 2; view 1 is only the starting view.
			if (camview < 4) {
				camview++;
			}
			else
			{
				camview = 2;
			}
		}
		
		// This runs on every GUI pass while landed and playing, repeatedly re-enabling controls and physics.
		if(waypoints.islanded && newsmoothfollow.showbtns && !levelcomplete){
			multitouch.controls.SetActive(true);
			rigidbody.isKinematic=false;
			disableLoadDrag=true;
			
			showStart= false;
			
			started=true;
		}
		
		
		
		if(camview == 3)
		{
			if(!levelcomplete || lvlcomplete)
			{
				if(GUI.RepeatButton(new Rect(Screen.width/5, Screen.width/50, Screen.width/20, Screen.width/20),crotate, controlsStyle))
				{
					newsmoothfollow.angle+=1;
				}
			
				if(GUI.RepeatButton(new Rect(Screen.width/8, Screen.width/50, Screen.width/20, Screen.width/20),acrotate, controlsStyle))
				{
					newsmoothfollow.angle-=1;
				}
			}
		}	
	}
}
