/*
 * Drives the gameplay camera and a mm:ss clock. Awake spawns the selected vehicle prefab at the
 * Playerpos marker and schedules a delayed camera switch for level 80. Each frame, Update reads
 * the camera mode, driver pose and landing flags from static JControlledCar fields and picks one
 * of four camera behaviours, mostly through Cam, a damped follow around Player1. Once
 * waypoints.islanded is set, OnGUI counts from the static startTime that ResetTimer records.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour {
	public static int totalLoadCount;
	public Transform Player1;
	private float distance = 32f;
	private float height = 10.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	private GUIStyle myStyle = new GUIStyle();
	
	public Vector3 relCameraPos;
	private float relCameraPosMag;	
	private Vector3 newPos;
	public float smooth1 =6.0f;
	int camviewvalue;
	Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;
	public static bool isnotReset =true;
	
	GUITexture drivertex;
	GameObject truck; 
	string selectedtruck;
	GameObject playerpos;
	public string[] loads;
	public static float angle=176.0f;
	
	void Awake()
	{
		string levelname = Application.loadedLevelName;
		// The scene name must be a five-character prefix followed by an integer; for example,
		// "stage12" gives 12. Any other name makes int.Parse throw.
		string trimmedlevel=levelname.Substring(5);
		if(int.Parse(trimmedlevel) != 80)
		{
				StartCoroutine(wait(1.0f));
		}
		else if(int.Parse(trimmedlevel)==80)
		{
				// Level 80 starts with the buttons hidden. After 7 s, wait1 sets
				// JControlledCar.camview to 4 and shows them.
				showbtns=false;
				StartCoroutine(wait1(7.0f));
		}
			
		ResetTimer();
		
		
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0.0f,0.0f,Screen.width,Screen.height);
		
		drivertex.gameObject.SetActive(false);
		
		playerpos = GameObject.Find("Playerpos");

		selectedtruck = SelectedBikeDataFinal.selectedbike;
		// If no selection has been recorded, the prefab named "flight12" is loaded instead.
		if(selectedtruck == null)
			selectedtruck = "flight12";
		
		
		Debug.Log("truck"+selectedtruck);
		
		// Resources.Load needs a prefab with exactly this name under a Resources folder. If none
		// exists, the cast yields null and the next line throws.
		truck = Instantiate(Resources.Load(selectedtruck)) as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		// Player1 is looked up by the object name "truck" rather than taken from the instance just
		// created, so the camera follows whichever scene object carries that name.
		Player1 = GameObject.Find("truck").transform;
		
		myFont= Resources.Load("Freshman") as Font;

		// angle is static, so it is reset here to clear any rotation left from an earlier level in
		// the same run.
		angle=176.0f;
		
	}
	
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);		
	}	
	
	IEnumerator waitToRemoveHelp()
		{
				yield return new WaitForSeconds(3);
				iTween.FadeTo(JControlledCar.HelpPop,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype", "easeincubic"));
		}
	
	IEnumerator wait1(float sec)
	{
		yield return new WaitForSeconds(sec);
		JControlledCar.camview = 4;
		showbtns = true;
	
	}
	void Update()
	{
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		
		
		if(JControlledCar.skip == false)
		{
			
			// Until skip turns true the camera eases slowly at 1.2; after landing, smooth1 returns
			// to 6.
			smooth1=1.2f;	
			
		}
		
		else if(JControlledCar.skip == true)
		{
			if(JControlledCar.HelpPop)
			{
				iTween.FadeTo(JControlledCar.HelpPop,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype", "easeincubic"));
				StartCoroutine(waitToRemoveHelp());
			}
			waypoints.islanded = true;
			// JControlledCar clears skip once landed, so this runs once and the clock starts here.
			ResetTimer();
			showbtns = true;
			JControlledCar.camview = 4;
			smooth1=6.0f;

		}
		if(JControlledCar.lvlcomplete == true)
		{
			print("angle value:::"+angle);
			camviewvalue = 1;
			print("lvlcomplete");
		}

		// Mode 1 is a slow drift. camview1.x scales with frame time, about 1.7 at 60 fps.
		// relCameraPos closes 0.5 * deltaTime of its gap each frame, about 0.8% at 60 fps. In
		// level 80, before the buttons show, angle grows by one degree per frame, so Cam circles
		// the camera around Player1.
		if(camviewvalue == 1)
		{
						
			if( JControlledCar.currentlevel == 80 && !showbtns)
			{
				Cam();
				angle++;
				
			}
			camview1 = new Vector3(100*Time.deltaTime, 10, -60);
			
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60;
			
			// The position eases toward newPos only while waypoints.camerachange is set; otherwise
			// only the rotation follows.
			if(waypoints.camerachange == true)
			{
				transform.position = Vector3.Lerp (transform.position, newPos, smooth1*Time.deltaTime);
			}
		}
		
		else if(camviewvalue == 2)
		{
			// Mode 2 is a driver view. Cam's LookAt rotation is kept, but its position is replaced
			// by the driver position, the full-screen driver overlay is shown and the field of
			// view widens to 70.
			Cam();
			drivertex.gameObject.SetActive(true);
			
			camview1 = driverposition;
			transform.position = driverposition;
			camera.fieldOfView = 70;
			angle = 176.0f;

		}
		else if(camviewvalue == 4)
		{
			angle = 176.0f;
			// Mode 4 follows 25 units above Player1; the fallback mode uses 13.
			height = 25.0f;
			Cam();
		}
		else
		{
			height = 13.0f;
			Cam();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60;
			
		}
		
		// ViewingPosCheck returns true, so the loop stops at checkPoints[0]. newPos therefore
		// becomes Player1.position + relCameraPos, the point mode 1 eases toward.
		Vector3 checkPos = Player1.position + relCameraPos; 
		Vector3 checkPos1 = Player1.position + Vector3.up * relCameraPosMag;
		
		Vector3[] checkPoints = new Vector3[5]; 
		checkPoints[0] = checkPos; 
		checkPoints[1] = Vector3.Lerp(checkPos, checkPos1, 0.25f);
		checkPoints[2] = Vector3.Lerp(checkPos, checkPos1, 0.5f);
		checkPoints[3] = Vector3.Lerp(checkPos, checkPos1, 0.75f);
		
		checkPoints[4] = checkPos1;
		
		for (int i = 0; i < checkPoints.Length; i++) 
		{
			// If the ViewingPosCheck returns true, exit from function. 
			if (ViewingPosCheck(checkPoints[i])) 
				break; 
		}
		
		if(JControlledCar.skip == false)
		{
			camviewvalue = 4;
		}
		
	}
	
	bool ViewingPosCheck(Vector3 checkPos)
	{	
		
		newPos = checkPos;
		
		return true;
	}
	
	void SmoothLookAt()
	{
		Vector3 relPlayerPos = Player1.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPos, Vector3.up);
		transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth1*Time.deltaTime);
	}
	
	private Font myFont ;
	void OnGUI()
	{	
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		
		myStyle.fontSize = 20;

		if(waypoints.islanded == true)		
		{
			// As an example, a restSeconds of -125.3 ceils to -125. In C#, -125 % 60 is -5 and
			// -125 / 60 is -2, so after Abs the label reads "02:05".
			float t = Time.time - startTime;
		
			restSeconds =  countDownSeconds- t;
		
		if(restSeconds ==60)
		{
			Debug.Log("One Minute Left");
		}
		if(restSeconds == 0)
		{
			
		}
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		
		displaySeconds = System.Math.Abs(roundedRestSeconds %60);
		displayMinutes = System.Math.Abs(roundedRestSeconds/60);
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		
		GUI.Label(new Rect(Screen.width/2, Screen.height/20 , Screen.width/3, Screen.height/3 ), text,myStyle);
		}
	}
	/// <summary>
	/// Static, so code in other classes can restart the clock. It only records Time.time, and the
	/// next OnGUI measures from it.
	/// </summary>
	public static void ResetTimer() 
	{
		startTime = Time.time;
	}
	
	public static float startTime; 
	public static float restSeconds; 
	public static int roundedRestSeconds; 
	int displaySeconds,displayMinutes;
	int countDownSeconds;
	
	string text;
	
	private float waittime;
	
	public static bool showbtns;
	
	bool timerstart;
	bool timerstop;
	
	
	/// <summary>
	/// Yaw and height ease toward their targets at rotationDamping and heightDamping per second.
	/// The camera is then placed distance (32) units from Player1 along the eased yaw and turned to
	/// face it. With angle at 176 the yaw is nearly reversed, so the camera sits about 32 units out
	/// on Player1's forward side, looking back. LerpAngle takes the short way round, so 350° to 10°
	/// passes through 0°.
	/// </summary>
	void Cam()
	{
		// Unity's bool test on a Transform is false both for null and for destroyed objects.
		if (!Player1) return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the Player1
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the Player1
		transform.LookAt (Player1);
	}
		
}
