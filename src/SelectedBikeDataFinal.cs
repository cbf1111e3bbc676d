/*
 * Drives a pick screen of five rows with three variant objects each. Start finds the variants,
 * hides the second and third of each row, sizes GUI textures from the screen width, and writes
 * unlock flags to PlayerPrefs from the LevelsUnlocked count. On each mouse press, clickcontrol
 * first switches which variant is active per row through three on-screen buttons. A raycast from
 * cam then picks an allowed object, stores its name in the static selectedbike and loads a scene.
 * The same press refreshes the name and detail panels for the row given by Rotate.clickcount and
 * shows lock notices for rows 3 to 5 while those rows are locked.
 */
using UnityEngine;

public class SelectedBikeDataFinal : MonoBehaviour {

	/// <summary>
	/// Static, so the chosen hit object's name stays readable after a new scene loads.
	/// </summary>
	public static string selectedbike;
	/// <summary>
	/// Reused on each click; Physics.Raycast writes a new result into hit.
	/// </summary>
	private RaycastHit hit=new RaycastHit();
	Ray ray=new Ray();
	
	/// <summary>
	/// Row 1 variants, found in Start by the names "flight1.1" to "flight1.3"; rows 2 to 5 follow
	/// the same pattern.
	/// </summary>
	GameObject flight11 ;
	GameObject flight12 ;
	GameObject flight13 ;
	
	GameObject flight21;
	GameObject flight22;
	GameObject flight23;
	
	GameObject flight31;
	GameObject flight32;
	GameObject flight33;
	
	GameObject flight41;
	GameObject flight42;
	GameObject flight43;
	
	GameObject flight51;
	GameObject flight52;
	GameObject flight53;
	
	/// <summary>
	/// Name and detail panels whose textures Update swaps from the Resources folder "flightnames".
	/// </summary>
	GUITexture flightname;
	GUITexture flightdetails;
	public Camera cam;
	
	GUITexture fbook;
	
	int bikesUnlocked;
	GUITexture unlockthree,unlockfour,unlockfive;
	
	/// <summary>
	/// Lock icons for rows 3, 4 and 5, shown together with the matching complete3, complete6 or
	/// complete9 notice while that row is locked.
	/// </summary>
	GUITexture lockTex3,lockTex4,lockTex5;
	GUITexture complete3,complete6,complete9;
	/// <summary>
	/// When true, a selection loads the next level directly and this flag is cleared.
	/// </summary>
	public static bool cameFromLevelCompeter;
	
	
	// Use this for initialization
	void Start () {
	// GameObject.Find only returns active objects, so all lookups must run before the
	// SetActive(false) calls below; the fields keep the references after the objects are hidden.
	flight11=GameObject.Find("flight1.1");
	flight12=GameObject.Find("flight1.2");
	flight13=GameObject.Find("flight1.3");
	
	flight21=GameObject.Find("flight2.1");
	flight22=GameObject.Find("flight2.2");
	flight23=GameObject.Find("flight2.3");
	
	flight31=GameObject.Find("flight3.1");
	flight32=GameObject.Find("flight3.2");
	flight33=GameObject.Find("flight3.3");
	
	flight41=GameObject.Find("flight4.1");
	flight42=GameObject.Find("flight4.2");
	flight43=GameObject.Find("flight4.3");
	
	flight51=GameObject.Find("flight5.1");
	flight52=GameObject.Find("flight5.2");
	flight53=GameObject.Find("flight5.3");
	
	// The first variant of each row is left as the scene has it; clickcontrol later chooses which
	// variant is active.
	flight12.SetActive(false);
	flight13.SetActive(false);
	
	flight22.SetActive(false);
	flight23.SetActive(false);
	
	
	flight32.SetActive(false);
	flight33.SetActive(false);
	
	flight42.SetActive(false);
	flight43.SetActive(false);
	
	flight52.SetActive(false);
	flight53.SetActive(false);
	
	flightname=GameObject.Find("flightname").guiTexture;
	// Screen.width/24 is integer division: a screen 1100 pixels wide gives a 200 by 45 rectangle.
	flightname.pixelInset=new Rect(0,0,Screen.width/5.5f,Screen.width/24);
	
	flightdetails=GameObject.Find("flightdetails").guiTexture;
	flightdetails.pixelInset=new Rect(0,0,Screen.width/5.5f,Screen.width/6.5f);
	
	// The panels start with the row 1 textures.
	flightname.texture=Resources.Load("flightnames/f11name")as Texture2D;
	flightdetails.texture=Resources.Load("flightnames/f11details")as Texture2D;

	
	fbook=GameObject.Find("fbshare").guiTexture;
	// Both sizes use integer division, so fractions of a pixel are dropped.
	fbook.pixelInset=new Rect(0,0,Screen.width/10,Screen.height/4);
	fbook.gameObject.SetActive(false);
	
	
	// These are looked up before being hidden, for the same reason as the variants above.
	lockTex3=GameObject.Find("lock3").guiTexture;
	lockTex4=GameObject.Find("lock4").guiTexture;
	lockTex5=GameObject.Find("lock5").guiTexture;
	
	lockTex3.pixelInset=new Rect(0,0,Screen.width/15,Screen.width/15);
	lockTex4.pixelInset=new Rect(0,0,Screen.width/15,Screen.width/15);
	lockTex5.pixelInset=new Rect(0,0,Screen.width/15,Screen.width/15);
	lockTex3.gameObject.SetActive(false);
	lockTex4.gameObject.SetActive(false);
	lockTex5.gameObject.SetActive(false);


	
	
	
	complete3=GameObject.Find("complete3").guiTexture;
	complete6=GameObject.Find("complete6").guiTexture;
	complete9=GameObject.Find("complete9").guiTexture;
	
	complete3.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/25f);
	complete6.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/25f);
	complete9.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/25f);
	
	complete3.gameObject.SetActive(false);
	complete6.gameObject.SetActive(false);
	complete9.gameObject.SetActive(false);
	
	
	// Writes the string "true" for each row past its threshold (more than 3, 6 or 9 levels).
	// GetInt returns 0 for a missing key, so nothing is written on a first run, and nothing here
	// clears the flags.
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
	{
		PlayerPrefs.SetString(gameEnum.flight31unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight32unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight33unlocked,"true");
	}
	
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
	{
		PlayerPrefs.SetString(gameEnum.flight41unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight42unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight43unlocked,"true");
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
	{
		PlayerPrefs.SetString(gameEnum.flight51unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight52unlocked,"true");
		PlayerPrefs.SetString(gameEnum.flight53unlocked,"true");
	}
	
	checkBikesLockStatus();
	
	
	}
	/// <summary>
	/// Only hides: for each threshold passed, it deactivates that row's lock icon and notice; it
	/// never shows them.
	/// </summary>
	public void checkBikesLockStatus()
	{
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)//LevelsUnlocked -Complete3
	{
		lockTex3.gameObject.SetActive(false);
		complete3.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)//LevelsUnlocked -Complete6
	{
		lockTex4.gameObject.SetActive(false);
		complete6.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)//LevelsUnlocked -Complete9
	{
		lockTex5.gameObject.SetActive(false);
		complete9.gameObject.SetActive(false);
	}
	}
	
	/// <summary>
	/// With cameFromLevelCompeter set, loads "Level" plus LevelFinal.nextlevel (nextlevel 4 gives
	/// "Level4"). Otherwise it names nLevelselection as the target and goes through the
	/// LoadingFinal scene.
	/// </summary>
	void goToOtherLevel()
	{
		if (cameFromLevelCompeter)
		{
			Application.LoadLevel("Level"+LevelFinal.nextlevel);
			// Application.LoadLevel takes effect at the end of the frame, so this reset still
			// runs.
			cameFromLevelCompeter=false;
		}
		else{
			LoadingFinal.levelName="nLevelselection";
			Application.LoadLevel("LoadingFinal");
		}
	}
	
	// Update is called once per frame
	void Update () {
	print("upgradeflightcount in selectedbikedata"+Rotate.clickcount);
	// Everything below runs only on the frame the left button goes down.
	if(Input.GetMouseButtonDown(0)) {
    // Runs before the raycast and the panel refresh, so a button press changes activeInHierarchy
    // before those checks read it.
    clickcontrol(Input.mousePosition);
		// The ray goes from cam through the pointer and reaches 100 units. The hit object's name
		// decides the choice, not the variant fields.
		ray=cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (ray, out hit, 100))
		{
			// Rows 1 and 2 are always selectable. The checks are separate ifs, but a name can
			// match only one, so at most one scene load starts.
			if(hit.transform.name=="flight11")
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name=="flight12")
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();

			}
			if(hit.transform.name=="flight13")
			{
							selectedbike=hit.transform.name;
							
							goToOtherLevel();
			}
			
			if(hit.transform.name=="flight21")
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name=="flight22")
			{
							selectedbike=hit.transform.name;
							goToOtherLevel();
            }
            if(hit.transform.name=="flight23")
            {
            	selectedbike=hit.transform.name;
            	
            	goToOtherLevel();
            }
			
			// Rows 3, 4 and 5 need LevelsUnlocked above 3, 6 and 9; a hit on a locked row does
			// nothing.
			if(hit.transform.name=="flight31" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name == "flight32" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name == "flight33" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
			{
				selectedbike=hit.transform.name;
				
				goToOtherLevel();
			}
			
			if(hit.transform.name == "flight41" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
				}
			if(hit.transform.name == "flight42" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name == "flight43" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
			{
				selectedbike=hit.transform.name;
				
				goToOtherLevel();
			}
			
			if(hit.transform.name == "flight51" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name == "flight52" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
			{
				selectedbike=hit.transform.name;
				goToOtherLevel();
			}
			if(hit.transform.name == "flight53" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
			{
				selectedbike=hit.transform.name;
				
				goToOtherLevel();
			}
		}
			            
			
			//===========================================
			
			
			
			//UI Details controller Starts here

			

			if(flight11.activeInHierarchy == true && Rotate.clickcount==0)
			{
				// Rotate.clickcount 0 to 4 picks the row whose panels are refreshed. Any active
				// variant in that row loads the same two row textures, and only the name panel is
				// resized. "as Texture2D" yields null if the asset is missing or of another type.
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f11name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f11details")as Texture2D;
			}
			else if(flight12.activeInHierarchy == true && Rotate.clickcount==0)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f11name")as Texture2D;	
				
				flightdetails.texture=Resources.Load("flightnames/f11details")as Texture2D;
			}
			else if(flight13.activeInHierarchy == true && Rotate.clickcount==0)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f11name")as Texture2D;	

				flightdetails.texture=Resources.Load("flightnames/f11details")as Texture2D;
			}
			
			
			if(flight21.activeInHierarchy == true && Rotate.clickcount==1)
			{
				// Row 2's first variant uses Screen.width/10 for the name width; the other
				// variants use /9.
				flightname.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f21name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f21details")as Texture2D;
			}
				
					
			else if(flight22.activeInHierarchy == true && Rotate.clickcount==1)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f21name")as Texture2D;
					
				flightdetails.texture=Resources.Load("flightnames/f21details")as Texture2D;
			}
				
					
			else if(flight23.activeInHierarchy == true && Rotate.clickcount==1)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f21name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f21details")as Texture2D;
			}
			

			
			// Row 3's panels refresh from its active variant whether or not the row is unlocked;
			// locking only affects the raycast pick and the notices below.
			if(flight31.activeInHierarchy == true && Rotate.clickcount==2)
			{
				flightname.pixelInset=new Rect(0,0,Screen.width/9f,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f31name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f31details")as Texture2D;
			}
			else if(flight32.activeInHierarchy == true && Rotate.clickcount==2)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9f,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f31name")as Texture2D;	
				
				flightdetails.texture=Resources.Load("flightnames/f31details")as Texture2D;
			}
			else if(flight33.activeInHierarchy == true && Rotate.clickcount==2)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9f,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f31name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f31details")as Texture2D;
			}
			
			
			if(flight41.activeInHierarchy == true && Rotate.clickcount==3)
			{
				flightname.pixelInset=new Rect(0,0,Screen.width/9f,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f41name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f41details")as Texture2D;
			}
			else if(flight42.activeInHierarchy == true && Rotate.clickcount==3)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f41name")as Texture2D;	
					
				flightdetails.texture=Resources.Load("flightnames/f41details")as Texture2D;
			}
			else if(flight43.activeInHierarchy == true && Rotate.clickcount==3)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f41name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f41details")as Texture2D;
			}
			
			
			if(flight51.activeInHierarchy == true && Rotate.clickcount==4)
			{
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f51name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f51details")as Texture2D;
			}
			else if(flight52.activeInHierarchy == true && Rotate.clickcount==4)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f51name")as Texture2D;	
				
				flightdetails.texture=Resources.Load("flightnames/f51details")as Texture2D;
			}
			else if(flight53.activeInHierarchy == true && Rotate.clickcount==4)
			{
				
				flightname.pixelInset=new Rect(0,0,Screen.width/9,Screen.width/40);
				flightname.texture=Resources.Load("flightnames/f51name")as Texture2D;
				
				flightdetails.texture=Resources.Load("flightnames/f51details")as Texture2D;
			}
			
			                                                   

			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)<3 && Rotate.clickcount==1)
			{
				// Example: LevelsUnlocked 2 with row 2 shown activates the share button; at 3 or
				// more, the else branch runs.
				fbook.gameObject.SetActive(true);
				
			}
			else
			{
				// The row 3 check below runs later in the same press and sets these same objects
				// again, so its result is the one that remains.
				complete3.gameObject.SetActive(false);
				lockTex3.gameObject.SetActive(false);
			}
			
			
			// Lock notices show up to 3, 6 and 9 levels, as unlocking needs more than 3, 6 and 9.
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)<=3 && Rotate.clickcount==2)
			{
				// Both sizes shrink from their Start values on a 1120-pixel screen: the notice
				// height goes from 44.8 to 40, and the icon goes from 74 to 65 in integer
				// division.
				complete3.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/28f);
				complete3.gameObject.SetActive(true);
				
				lockTex3.pixelInset=new Rect(0,0,Screen.width/17,Screen.width/17);
				lockTex3.gameObject.SetActive(true);
				
				
				
			}
			else
			{
				// Any other row, or more than 3 levels unlocked, hides the row 3 lock objects.
				complete3.gameObject.SetActive(false);
				lockTex3.gameObject.SetActive(false);
			}
			
			// Example: LevelsUnlocked 6 with clickcount 3 shows the notice; 7 hides it, in step
			// with the unlock test above 6.
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)<=6 && Rotate.clickcount==3)
			{
				complete6.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/28f);
				complete6.gameObject.SetActive(true);
				
				lockTex4.pixelInset=new Rect(0,0,Screen.width/17,Screen.width/17);
				lockTex4.gameObject.SetActive(true);
			}
			else
			{
				complete6.gameObject.SetActive(false);
				lockTex4.gameObject.SetActive(false);
			}
			
			// Row 5's notice stays until LevelsUnlocked reaches 10.
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)<=9 && Rotate.clickcount==4)
			{
				complete9.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/28f);
				complete9.gameObject.SetActive(true);
				lockTex5.pixelInset=new Rect(0,0,Screen.width/17,Screen.width/17);
				lockTex5.gameObject.SetActive(true);
			}
			else
			{
				complete9.gameObject.SetActive(false);
				lockTex5.gameObject.SetActive(false);
			}
			
		//UI Details controller Ends here
		}
	}
	
	
	 /// <summary>
	 /// Tests the pointer against three screen buttons, f11, f12 and f13, found by name on every
	 /// call. Each button activates one variant index in every row, but rows 3 to 5 change only
	 /// once unlocked, so locked rows keep their current variant.
	 /// </summary>
	 void clickcontrol(Vector3 position)
	 {
	 // GetScreenRect and Input.mousePosition both measure pixels from the bottom left, so Contains
	 // can compare them directly.
	 if(GameObject.Find("f11").guiTexture.GetScreenRect().Contains(position))//11
	 {
		flight11.SetActive(true);
		flight12.SetActive(false);
		flight13.SetActive(false);
		
		flight21.SetActive(true);
		flight22.SetActive(false);
		flight23.SetActive(false);
		
		// A locked row is left as it is, so its current variant stays active.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
		{
			flight31.SetActive(true);
			flight32.SetActive(false);
			flight33.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
		{
			flight41.SetActive(true);
			flight42.SetActive(false);
			flight43.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
		{
			flight51.SetActive(true);
			flight52.SetActive(false);
			flight53.SetActive(false);
		}
		
		
	 }
	 
	 // Button f12 activates the third variant in every row it may change.
	 if(GameObject.Find("f12").guiTexture.GetScreenRect().Contains(position))
	 {
		flight11.SetActive(false);
		flight12.SetActive(false);
		flight13.SetActive(true);
		
		flight21.SetActive(false);
		flight22.SetActive(true);
		flight23.SetActive(false);
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
		{
			flight31.SetActive(false);
			flight32.SetActive(false);
			flight33.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
		{
			flight41.SetActive(false);
			flight42.SetActive(false);
			flight43.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
		{
			flight51.SetActive(false);
			flight52.SetActive(false);
			flight53.SetActive(true);
		}
		
		
	 }
	 
	 // Button f13 activates the second variant. The three tests are separate, so if the button
	 // rectangles overlap, the last match wins.
	 if(GameObject.Find("f13").guiTexture.GetScreenRect().Contains(position))
	 {
		flight11.SetActive(false);
		flight12.SetActive(true);
		flight13.SetActive(false);
		
		flight21.SetActive(false);
		flight22.SetActive(false);
		flight23.SetActive(true);
		
		
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
		{
			flight31.SetActive(false);
			flight32.SetActive(true);
			flight33.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>6)
		{
			flight41.SetActive(false);
			flight42.SetActive(true);
			flight43.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>9)
		{
			flight51.SetActive(false);
			flight52.SetActive(true);
			flight53.SetActive(false);
		}
		
		
	 }
	 
	 
	 }
}
