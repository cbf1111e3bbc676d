/*
 * Turns held touches, the held left mouse button and the arrow keys into two static flags, accelG
 * and deAccelG. Update clears both each frame and sets them again only for input over the drive or
 * brake GUITexture or a matching key. As a result, each flag is true only while its input is held.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	
	public GUITexture Gbrake;
	public GUITexture GDrivee;

	private GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	
	private int BTouchCount;
	private bool Released;
	
	void MovementControl(Vector2 position)
	{
		// Touch and mouse hits count only while the static controls object is active. Start finds
		// and hides it, so the pedals ignore touches until it is activated again.
		if(controls.activeInHierarchy)
		{
			if(GDrivee.GetScreenRect().Contains(position))
			{
				accelG = true;
				print("accelaration");
			}
			if(Gbrake.GetScreenRect().Contains(position))
			{
				deAccelG = true;
				print("deaccelaration");
			}
		}
	}
	

	public static GameObject controls;
	void Start () 
	{
		gearG = false;//it is used for setting active and inactive
		
		
		GDrivee.pixelInset = new Rect(0f,0f,Screen.width/11.5f,Screen.height/3.95f);
		Gbrake.pixelInset = new Rect(Screen.width/8f,0,Screen.width/11.5f,Screen.height/5.95f);
		controls = GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
		
	}
	
	

void Update () 
	{
		
		
		accelG = false;
		deAccelG = false;


		//Multitouch mode
		Input.multiTouchEnabled = true;
		for(int i=0; (i<Input.touchCount); i++){
			MovementControl(	Input.touches[i].position);
		}


		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		} 
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG = true;
		}
		if(Input.GetKey((KeyCode.DownArrow)))
		{
			deAccelG = true;
		}
		
		
	}

void OnMouseDrag()
{
	
}
}
