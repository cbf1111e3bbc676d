/*
 * Builds the main menu scene. Start finds each GUITexture by its scene object name and sizes it
 * from the screen width. It then queues iTween fades and moves that bring the pieces in on
 * staggered delays. Update passes each new left-button press to MovementControl, which hit-tests
 * the buttons and either loads a scene or opens leaderboards and achievements. Sign-in state lives
 * in the static GSConfig.isSignG: checklogin reads it, and authenticationSucceededEvent sets it.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {

	private GUITexture menuBg;
	private GUITexture title;
	private GUITexture playBtn;
	private GUITexture settingsBtn;
	private GUITexture rateUsBtn;
	private GUITexture lBoard;
	private GUITexture achivements;
	private GUITexture google;
	private GUITexture parking;
	private GUITexture dlogo;
	private GUITexture store;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	private GUITexture moregames;
	private GUITexture box;

	private bool mgamesclicked;
	private bool rateUsclicked;

	private float y;

	public Color selectedOverColor;
	
	public  GUIStyle mgames;
	
	private GameObject tweenObject;
	
	/// <summary>
	/// Each position is a viewport fraction, where 0 is the left or bottom edge and 1 is the right
	/// or top. The tweens in Start read only the x and y parts.
	/// </summary>
	private Vector3 _playPos = new Vector3(0.4f,0.34f,2.0f);
	private Vector3 _titlePos = new Vector3(0.15f,0.65f,1.0f);
	private Vector3 _parkPos = new Vector3(0.145875f,0.7f,1.0f);
	private Vector3 _dlogPos = new Vector3(0.145875f,0.8f,1.0f);
	
	private Vector3 _settingsPos = new Vector3(0.4f,0.16f,0.0f);//settings pos
	private Vector3 _mGamesPos = new Vector3(0.4f,0.07f,0.0f); // More Games
	
	private Vector3 _achivementsPos = new Vector3(0.74f,0.05f,1.0f); //Achivements
	private Vector3 _lBoardsPos = new Vector3(0.82f,0.05f,1.0f);//Leaderboards
	
	private Vector3 _googlePos = new Vector3(0.71f,0.17f,1.0f);// google
	private Vector3 _storePos = new Vector3(0.4f,0.25f,1.0f);
	private Vector3 _noadPos = new Vector3(0.88f,0.88f,1.0f);
	
	private Vector3 _boxpos = new Vector3(0.4f,0.05f,0.0f);

	/// <summary>
	/// This field is static, so it survives scene loads and counts every menu start in this run.
	/// </summary>
	public static int showedtimes = 0;

	void Start ()
	{
		showedtimes++;

		// Each GameObject.Find must match a scene object name exactly. If it finds nothing, the
		// .guiTexture access throws and the rest of Start does not run.
		menuBg = GameObject.Find("MenuBg").guiTexture;
		menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		playBtn = GameObject.Find("PlayBtn").guiTexture;
		// pixelInset is in pixels, so it is derived from Screen.width to keep the same proportions
		// at any resolution. On a 1920-wide screen this button is 1920/4.75 ≈ 404 by 1920/15 = 128
		// pixels.
		playBtn.pixelInset = new Rect(0, 0,Screen.width/4.75f, Screen.width/15);
		

		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
		settingsBtn.pixelInset = new Rect(0, 0,Screen.width/4.75f, Screen.width/15);

		rateUsBtn = GameObject.Find("rateUs").guiTexture;
		rateUsBtn.pixelInset = new Rect(0, 0,Screen.width/4.75f, Screen.width/15);

		store = GameObject.Find("store").guiTexture;
		store.pixelInset = new Rect(0, 0,Screen.width/4.75f, Screen.width/15);

		title = GameObject.Find("Title").guiTexture;
		title.pixelInset = new Rect(0, 0, Screen.width/2.25f,Screen.width/8);

		lBoard = GameObject.Find("lBoard").guiTexture;
		lBoard.pixelInset = new Rect(0, 0, Screen.width/16,Screen.width/16);

		achivements = GameObject.Find("Achivements").guiTexture;
		achivements.pixelInset = new Rect(0, 0, Screen.width/16,Screen.width/16);

		google = GameObject.Find("Google").guiTexture;
		google.pixelInset = new Rect(0, 0, Screen.width/5f,Screen.width/23);

		moregames = GameObject.Find("mgames").guiTexture;
		moregames.pixelInset = new Rect(0, 0, Screen.width/4.6f,Screen.width/15);

		box = GameObject.Find("box").guiTexture;
		box.pixelInset = new Rect(0, 0, Screen.width/4.25f,Screen.width/4);

		// The delays stagger the entrance: the background fades over 0.5 s, the title fades from
		// 0.2 s, the main buttons move at 1 s, the Google button at 1.5 s and the score buttons at
		// 1.8 s.
		iTween.FadeTo(menuBg.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype", "easeincubic"));
		
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype", "easeincubic"));
		
			iTween.ScaleTo(title.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",1,"delay",0.0,"easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y ,"time",1,"delay",0.0,"easetype", "easeOutElastic"));
		
		iTween.MoveTo(playBtn.gameObject,iTween.Hash("y",_playPos.y ,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		
		iTween.MoveTo(settingsBtn.gameObject,iTween.Hash("y",_settingsPos.y ,"time",1.5,"delay",1,"easetype", "easeOutQuint"));
		
		// The rate button travels to the y of _noadPos, 0.88, near the top of the screen rather
		// than into the button column.
		iTween.MoveTo(rateUsBtn.gameObject,iTween.Hash("y",_noadPos.y ,"time",0.8,"delay",1,"easetype", "EaseInOutElastic"));
		
		iTween.MoveTo(lBoard.gameObject,iTween.Hash("x",_lBoardsPos.x ,"y",_lBoardsPos.y ,"time",1.0,"delay",1.8,"easetype", "EaseInOutElastic"));
		iTween.MoveTo(achivements.gameObject,iTween.Hash("x",_achivementsPos.x ,"y",_achivementsPos.y,"time",1.2,"delay",1.8,"easetype", "EaseInOutElastic"));
		
		iTween.MoveTo(google.gameObject,iTween.Hash("x",_googlePos.x ,"y",_googlePos.y ,"time",0.5,"delay",1.5,"easetype", "easeOutBack"));

		iTween.FadeTo(google.gameObject,iTween.Hash("alpha",1 ,"time",0.5,"delay",1.5,"easetype", "easeInOutCirc"));
		

		iTween.MoveTo(store.gameObject,iTween.Hash("y",_storePos.y ,"time",1,"delay",1,"easetype", "easeOutQuint"));
		
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",_mGamesPos.y ,"time",2,"delay",1,"easetype", "easeOutQuint"));
		
		iTween.MoveTo(box.gameObject,iTween.Hash("y",_boxpos.y ,"time",0.5,"delay",1,"easetype", "easeOutQuint"));

		checklogin();
	}
	
	
	void OnDisable()
	{
	}
	
	void checklogin()
	{
		
		// When the player is not signed in, nothing changes: the Google button keeps its scene
		// texture and the score buttons keep their scene active state.
		if(!GSConfig.isSignG)return;

		if(GSConfig.isSignG)
		{
			google.texture = GsignedIn;
			if(notSignedIn != null)
				notSignedIn.texture = GsignedIn;
			achivements.gameObject.SetActive(true);
			lBoard.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// The flag is set before checklogin runs, because checklogin returns early unless
	/// GSConfig.isSignG is true. Since the flag is static, later menu loads pick up the signed-in
	/// look in Start.
	/// </summary>
	void authenticationSucceededEvent(string param)
	{
		
		Debug.Log("authenticationSucceededEvent: " + param);
		
		google.texture = GsignedIn;
		GSConfig.isSignG = true;
		checklogin();
		
	}

	public void showChartBoost()
	{
	}

	void Update()
	{
		// Only the press fires, so a hold over a button does not repeat its action.
		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}

	/// <summary>
	/// Input.mousePosition and GetScreenRect both use screen pixels from the bottom-left, so they
	/// compare directly. Every button is tested and none returns early, and this method keeps
	/// running after a LoadLevel call.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if (playBtn.GetScreenRect().Contains(position))
		{
			// The target scene name is stored in the static LoadingFinal.levelName before the
			// Loading scene is requested, so the value is in place when that scene starts.
			LoadingFinal.levelName = "TruckSelection";
			Application.LoadLevel("Loading");

		}
		
		if (settingsBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("settingsnew");
		}
		
		if (store.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Store");
		}
		
		if (google.GetScreenRect().Contains(position))
		{
		}

		if(lBoard.GetScreenRect().Contains(position))
		{
			BribeviaAdsManager.Instance.ShowLeaderBoard(AdIDs.LeaderBoardID);
				
		}
		if(achivements.GetScreenRect().Contains(position))
		{
			BribeviaAdsManager.Instance.ShowAchievements();
		}
		
	}
	
	void OnGUI()
	{
		// OnGUI can run several times per frame, and each call starts another showBtn coroutine.
		// nowShowBtn turns true 1.5 s after the first call and then stays true.
		StartCoroutine(showBtn());
		
		if(nowShowBtn)
		{
		}
	}
	
	private bool nowShowBtn;
	private IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);

		nowShowBtn = true;
	}
}
