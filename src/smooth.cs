/*
 * A second camera rig with its own clock. Start selects mode 1, makes the camera ease slowly for
 * the first 5 s and restarts the clock. FixedUpdate places the camera from the JControlledCar
 * driver pose and the player transform. OnGUI draws countDownSeconds minus the time since
 * startTime as mm:ss. This class's static startTime and ResetTimer are separate from those in
 * newsmoothfollow.
 */
using UnityEngine;
using System.Collections;

public class smooth : MonoBehaviour
{
	
	public Transform player;
	public float smooth1 =6.0f;
	public Vector3 relCameraPos;
	
	private float relCameraPosMag;
	private Vector3 newPos;
	public static bool isnotReset =true;
	int camviewvalue;
	Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;
	void Start()
	{
		camviewvalue = 1;
		
		StartCoroutine(wait(5.0f));
		
		ResetTimer();
	}
	/// <summary>
	/// smooth1 is 1.2 for the first 5 s, so camera moves and turns ease slowly, and 6 afterwards.
	/// </summary>
	IEnumerator wait(float sec)//used in order to decrease lag
	{
		smooth1= 1.2f;
		yield return new WaitForSeconds(sec);
		smooth1= 6.0f;
	}
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed step. Each lerp fraction here is
	/// therefore per physics step: with a 0.02 s step, 6 * 0.02 closes 12% of the gap.
	/// </summary>
	void FixedUpdate()
	{
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		
		//following is used for cameraview selection
		
		if(camviewvalue == 1)
		{
			// In mode 1 the camera eases toward the driver position, taken as an offset from the player.
			camview1 = driverposition - player.position;
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
			
		}
		else if(camviewvalue == 2)
		{
			// Mode 2 eases the offset toward (5, 32, 45) in world axes, so the camera keeps the
			// same direction from the player whichever way the player faces.
			camview1 = new Vector3 (5,32,45);
			
			relCameraPos = Vector3.Lerp(relCameraPos, camview1, 0.5f*Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1*Time.deltaTime);
			SmoothLookAt();
			
		}
		else
		{
			camview1 = new Vector3 (5,16,45);
			// Any other mode snaps straight to the driver pose with no easing.
			transform.position = driverposition;
			transform.rotation = driverot;
		}    
		
		
		
		// main camera code
		
		
		Vector3 checkPos = player.position + relCameraPos; 
		Vector3 checkPos1 = player.position + Vector3.up * relCameraPosMag;
		
		Vector3[] checkPoints = new Vector3[5]; 
		checkPoints[0] = checkPos; 
		checkPoints[1] = Vector3.Lerp(checkPos, checkPos1, 0.25f);
		checkPoints[2] = Vector3.Lerp(checkPos, checkPos1, 0.5f);
		checkPoints[3] = Vector3.Lerp(checkPos, checkPos1, 0.75f);
		
		checkPoints[4] = checkPos1;
		
		// ViewingPosCheck returns true, so the first point is taken and newPos becomes
		// player.position + relCameraPos. Modes 1 and 2 ease toward it on the next step.
		for (int i = 0; i < checkPoints.Length; i++) 
		{
			// If the ViewingPosCheck returns true, exit from function. 
			if (ViewingPosCheck(checkPoints[i])) 
				break; 
		}
		
	}
	
	
	bool ViewingPosCheck(Vector3 checkPos)
	{	
		
		newPos = checkPos;
		
		return true;
	}
	
	void SmoothLookAt()
	{
		Vector3 relPlayerPos = player.position - transform.position;
		
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPos, Vector3.up);
		
		transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth1*Time.deltaTime);
	}
	
	public static float startTime; 
	public static float restSeconds; 
	public static int roundedRestSeconds; 
	int displaySeconds,displayMinutes;
	int countDownSeconds;
	
	string text;
	public Font myFont ;
	private GUIStyle myStyle = new GUIStyle();
	void OnGUI()
	{
		myStyle.font = myFont;
		myStyle.normal.textColor = Color.white;
		
		myStyle.fontSize = 20;
		float t = Time.time - startTime;
		
		restSeconds =  countDownSeconds- t;
		
		if(restSeconds ==60)
		{
			Debug.Log("One Minute Left");
		}
		if(restSeconds == 0)
		{
		}
		// CeilToInt rounds up, so 59.2 seconds left shows as "01:00" and 0.4 shows as "00:01".
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		
		displaySeconds = System.Math.Abs(roundedRestSeconds %60);
		displayMinutes = System.Math.Abs(roundedRestSeconds/60);
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		
		// This draws a fixed 100 x 50 rect just left of the screen center.
		GUI.Label(new Rect(Screen.width/2-100, Screen.height/20 , 100, 50 ), text,myStyle);
		
		
		
	}
	public static void ResetTimer() 
	{
		startTime = Time.time;
	}
}
