/*
 * Runs the level select screen. On entry it sizes the GUI to the screen, slides the strips,
 * background and buttons in, and hides the lock overlay of each level covered by the saved unlock
 * count. Clicks move between three pages of level buttons, f1 to f3, by sliding them between
 * marker objects. Other clicks return to the menu or pick a level whose number is within the
 * unlock count. A picked level is stored in the static selectedlevel and handed to LoadingFinal as
 * the scene to load. Clicks are ignored while the ads webview is showing.
 */
using UnityEngine;

public class newlevelselection : MonoBehaviour {
	/// <summary>
	/// These are the GUI textures under this object, resized once in Start.
	/// </summary>
	private GUITexture[] allscreens;
	public GameObject levelselection;
	/// <summary>
	/// These hold scratch results of buttoncalculations and are valid only for the texture being
	/// resized.
	/// </summary>
	float xval,xdashval,ydashval,zval;
	public Camera cam;
	GUITexture[] levelselectionTextures;
	GameObject f1,f2,f3;
	GUITexture prev,nxt;
	/// <summary>
	/// These are empty marker objects whose positions are the tween targets for the page groups:
	/// off to the left, on screen, off to the right, and the on screen spot that f1 returns to.
	/// </summary>
	GameObject leftpos_ls,mainpos_ls,rightpos_ls,prevmainpos;
	RaycastHit hit = new RaycastHit();
	Ray ray=new Ray();
	/// <summary>
	/// It is static, so the last pick survives the scene load that follows.
	/// </summary>
	public static string selectedlevel;
	/// <summary>
	/// The index of the page on screen, 0 to 2. It is static, so Start has to reset it.
	/// </summary>
	static int page;
	/// <summary>
	/// These are the lock overlays for levels 2 to 10; Level1 has none and is always open.
	/// </summary>
	GUITexture lock2;
GUITexture lock3;
GUITexture lock4;
GUITexture lock5;
GUITexture lock6;
GUITexture lock7;
	GUITexture lock8;
GUITexture lock9;
GUITexture lock10;
int bikesUnlocked;
	GameObject lockTex2;
	/// <summary>
	/// These markers give the on screen and off screen positions for the intro and back tweens.
	/// </summary>
	public GameObject levelselectionbgmainpos;
			public GameObject levelselectionbgrightpos;
			public GameObject  upstripmainpos;
	 public GameObject upstripupos;
	 public GameObject downstripmainpos;
	 public GameObject downstripdownpos;
	 public GameObject buttonsmainpos;
	 public GameObject buttonsdownpos;
	/// <summary>
	/// When true, the next level pick only clears this flag and loads nothing.
	/// </summary>
	public static bool cameFromLevelCompeter;
	// Use this for initialization
	void Start () {
		
		// A time of 0 hides the previous arrow at once, since page 0 has nothing before it.
		iTween.FadeTo(GameObject.Find("prevbtn_ls"), iTween.Hash("alpha",0,"time",0f,"delay",0,"easetype","easeincubic"));
		
		page=0;
		levelselectionTextures=levelselection.transform.GetComponentsInChildren<GUITexture>();
		allscreens=transform.GetComponentsInChildren<GUITexture>();
		
		// Sizes are set here once and are not recalculated if the screen changes later.
		resolutionIndependent();
		
		// Staggered delays from 0.01 to 0.4 seconds bring the pieces in one after another.
		iTween.MoveTo(GameObject.Find("upstrip"), iTween.Hash("y",upstripmainpos.transform.position.y,"time",0.7f,"delay",0.01,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x",levelselectionbgmainpos.transform.position.x,"time",0.9f,"delay",0.1,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find("backbtn_ls"), iTween.Hash("y",buttonsmainpos.transform.position.y,"time",0.7f,"delay",0.3,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find("moregamesbtn_ls"), iTween.Hash("y",buttonsmainpos.transform.position.y,"time",0.7f,"delay",0.4,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find("downstrip"), iTween.Hash("y",downstripmainpos.transform.position.y,"time",0.7f,"delay",0.05,"easetype","easeOutExpo"));
		
		leftpos_ls=GameObject.Find("leftpos");
		mainpos_ls=GameObject.Find("mainpos");
		rightpos_ls=GameObject.Find("rightpos");
		prevmainpos=GameObject.Find("prevmainpos");
		f1=GameObject.Find("f1");
		f2=GameObject.Find("f2");
		f3=GameObject.Find("f3");

		lock2 = GameObject.Find ("lock2").guiTexture ;
lock3 = GameObject.Find ("lock3").guiTexture ;
lock4 = GameObject.Find ("lock4").guiTexture ;
lock5 = GameObject.Find ("lock5").guiTexture ;
lock6 = GameObject.Find ("lock6").guiTexture ;
lock7 = GameObject.Find ("lock7").guiTexture ;
lock8 = GameObject.Find ("lock8").guiTexture ;
lock9 = GameObject.Find ("lock9").guiTexture ;
lock10 = GameObject.Find ("lock10").guiTexture ;

		// Locks are checked only once, here in Start.
		checkBikesLockStatus();
		BribeviaAdsManager.Instance.ShowAd(GameState.LevelSelection);
	}
	
	// Update is called once per frame
	void Update () {
		// The arrows fade in or out every frame to match page. Previous shows from page 1 on, next
		// shows up to page 1.
		if(page>=1){
			iTween.FadeTo(GameObject.Find("prevbtn_ls"), iTween.Hash("alpha",1,"time",1f,"delay",0,"easetype","easeincubic"));
		}
		else{
			iTween.FadeTo(GameObject.Find("prevbtn_ls"), iTween.Hash("alpha",0,"time",1f,"delay",0,"easetype","easeincubic"));
			}
		if(page<2){
			iTween.FadeTo(GameObject.Find("nextbtn_ls"), iTween.Hash("alpha",1,"time",1f,"delay",0,"easetype","easeincubic"));
		}
		else
		{
			iTween.FadeTo(GameObject.Find("nextbtn_ls"), iTween.Hash("alpha",0,"time",1f,"delay",0,"easetype","easeincubic"));
			}
		// The arrow fades above still run while the webview is up; only clicks are blocked.
		if(BribeviaAdsManager.Instance.IsShowingWebview)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);
		}
		
	}
	/// <summary>
	/// Tests the click against every button in turn, with no early exit after a hit, using GUI
	/// screen rects rather than raycasts.
	/// </summary>
	void clickcontrol (Vector2 position){
		// Back starts the outro tweens, sets nMenu as LoadingFinal's target with MenuFinal.check
		// at 1, and then loads LoadingFinal in the same call.
		if(GameObject.Find("backbtn_ls").guiTexture.GetScreenRect().Contains(position))
		{
			iTween.FadeTo(GameObject.Find("prevbtn_ls"), iTween.Hash("alpha",0,"time",0.01f,"delay",0,"easetype","easeincubic"));
			iTween.FadeTo(GameObject.Find("nextbtn_ls"), iTween.Hash("alpha",0,"time",0.01f,"delay",0,"easetype","easeincubic"));
			iTween.MoveTo(GameObject.Find("upstrip"), iTween.Hash("y",upstripupos.transform.position.y,"time",0.6f,"delay",0.4f,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x",levelselectionbgrightpos.transform.position.x,"time",0.6f,"delay",0.3f,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("backbtn_ls"), iTween.Hash("y",buttonsdownpos.transform.position.y,"time",0.6f,"delay",0.1f,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("moregamesbtn_ls"), iTween.Hash("y",buttonsdownpos.transform.position.y,"time",0.6f,"delay",0.2f,"easetype","easeInExpo"));
			iTween.MoveTo(GameObject.Find("downstrip"), iTween.Hash("y",downstripdownpos.transform.position.y,"time",0.6f,"delay",0.4f,"easetype","easeInExpo"));
			LoadingFinal.levelName = "nMenu";
			MenuFinal.check = 1;
			Application.LoadLevel("LoadingFinal");
		}
		// The next button still responds while faded out, so page stops at 2.
		if(GameObject.Find("nextbtn_ls").guiTexture.GetScreenRect().Contains(position))
		{
			print("nextbtn_ls clicked::::"+page);
			// From page 0, f1 slides off to the left and f2 slides in after a 0.5 second delay, so
			// the outgoing group starts first.
			if(page==0)
			{
				iTween.MoveTo(f1, iTween.Hash("x",leftpos_ls.transform.position.x
	,			"y",leftpos_ls.transform.position.y
	,			"time",.7f
						,	"delay",.01
		,			"easetype","easeInExpo"));
				iTween.MoveTo(f2, iTween.Hash("x",mainpos_ls.transform.position.x
	,			"y",mainpos_ls.transform.position.y
	,			"time",1.0f
						,	"delay",.5
		,			"easetype","easeOutExpo"));
				
			}
			// Page 1 does the same with f2 going out and f3 coming in.
			if(page==1)
			{
				iTween.MoveTo(f2, iTween.Hash("x",leftpos_ls.transform.position.x
	,			"y",leftpos_ls.transform.position.y
	,			"time",.7f
						,	"delay",.01
		,			"easetype","easeInExpo"));
				iTween.MoveTo(f3, iTween.Hash("x",mainpos_ls.transform.position.x
	,			"y",mainpos_ls.transform.position.y
	,			"time",1.0f
						,	"delay",.5
		,			"easetype","easeOutExpo"));
				
			}
			
			
			// If page were incremented before the checks above, one click from page 0 would also
			// run the page 1 move.
			if(page<2)
				page++;
		}
		
		
		
		if(GameObject.Find("prevbtn_ls").guiTexture.GetScreenRect().Contains(position))
		{
			print("prevebtn_ls clicked:::::");
			
			// The button stays clickable while hidden, so page stops at 0.
			if(page==1)
			{
				// Going back, f2 leaves to the right and f1 returns to prevmainpos, not to
				// mainpos.
				iTween.MoveTo(f2, iTween.Hash("x",rightpos_ls.transform.position.x
	,			"y",rightpos_ls.transform.position.y
	,			"time",.7f
						,	"delay",.01
		,			"easetype","easeInExpo"));
				iTween.MoveTo(f1, iTween.Hash("x",prevmainpos.transform.position.x
	,			"y",prevmainpos.transform.position.y
	,			"time",1.0f
						,	"delay",.5
		,			"easetype","easeOutExpo"));
				
			}
			// From page 2, f3 leaves to the right and f2 returns to mainpos.
			if(page==2)
			{
				iTween.MoveTo(f3, iTween.Hash("x",rightpos_ls.transform.position.x
	,			"y",rightpos_ls.transform.position.y
					,			"time",.7f
						,	"delay",.01
		,			"easetype","easeInExpo"));
				iTween.MoveTo(f2, iTween.Hash("x",mainpos_ls.transform.position.x
	,			"y",mainpos_ls.transform.position.y
	,			"time",1.0f
						,	"delay",.5
		,			"easetype","easeOutExpo"));
				
			}
			
			// If page were decremented before the checks above, a click on page 2 would play the
			// page 1 move instead.
			if(page>0)
				page--;
		}
		
		//if level is clicked
		
		

	if(GameObject.Find("Level1").guiTexture.GetScreenRect().Contains(position))
		{
			// Level1 needs no unlock. Level buttons are tested whatever page is showing, and
			// goToOtherLevel passes the stored string to LoadingFinal.levelName unchanged.
			selectedlevel="Level1";

			goToOtherLevel();
		}
		if(GameObject.Find("Level2").guiTexture.GetScreenRect().Contains(position))
		{
			// Level N opens only when the saved LevelsUnlocked count is at least N; a missing key
			// reads as 0, which leaves only Level1 open.
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2){
				selectedlevel="Level2";

				goToOtherLevel();
			}
		}
		if(GameObject.Find("Level3").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){
				selectedlevel="Level3";
	goToOtherLevel();
			}
		}
		if(GameObject.Find("Level4").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4){
				selectedlevel="Level4";

				goToOtherLevel();
				}
		}
		
		if(GameObject.Find("Level5").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5){
				selectedlevel="Level5";

				goToOtherLevel();
				}
		}
		
		if(GameObject.Find("Level6").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6){
				selectedlevel="LEVEL6";

				goToOtherLevel();
				}
		}
		if(GameObject.Find("Level7").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7){
				selectedlevel="Level7";
	goToOtherLevel();
				}
		}
		if(GameObject.Find("Level8").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8){
				selectedlevel="Level8";

			goToOtherLevel();
				}
		}
		
		if(GameObject.Find("Level9").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){
				
				selectedlevel="Level9";
				goToOtherLevel();
				}
		}
		if(GameObject.Find("Level10").guiTexture.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10){
				selectedlevel="Level10";	
				goToOtherLevel();
				}
		}
	}



	/// <summary>
	/// With cameFromLevelCompeter set, a pick only clears the flag, so the first pick after that
	/// does nothing and the second one loads.
	/// </summary>
	void goToOtherLevel(){
		if(cameFromLevelCompeter){
			cameFromLevelCompeter = false;
		}else{
			
		LoadingFinal.levelName = selectedlevel;
			Application.LoadLevel("LoadingFinal");}
	}
/// <summary>
/// Hides locks from 2 up to the saved count: a count of 4 hides lock2 to lock4 and leaves lock5 to
/// lock10 showing, and a count of 10 or more hides them all.
/// </summary>
public void checkBikesLockStatus()
{
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2)
	{
		lock2.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3)
	{
		lock3.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4)
	{
		lock4.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5)
	{
		lock5.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6)
	{
		lock6.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7)
	{
		lock7.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8)
	{
		lock8.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9)
	{
		lock9.gameObject.SetActive(false);
	}
	if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10)
	{
		lock10.gameObject.SetActive(false);
	}
	print ("gameenum"+PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
}
	
	public static void unlockShareBike()
	{
		GameObject lockTex2 = GameObject.Find("lock2");
	}
	/// <summary>
	/// Textures not tagged bg are rescaled from a 1280 wide layout, with negative half sizes
	/// centring them. For example, 200 by 100 stays 200 by 100 at 1280 wide and becomes 100 by 50
	/// at 640 wide. Textures tagged bg fill the screen.
	/// </summary>
	void resolutionIndependent()
	{
		foreach(GUITexture guiObject in allscreens){
			if(guiObject.gameObject.tag!="bg"){
				buttoncalculations(guiObject.pixelInset.width,guiObject.pixelInset.height,1280.0f,480.0f);
				
				guiObject.pixelInset=new Rect(-(Screen.width/ydashval)/2 ,-(Screen.width/zval)/2 ,Screen.width/ydashval ,Screen.width/zval);
			}
			else{
		 		guiObject.pixelInset=new Rect(-Screen.width/2 ,-Screen.height/2 ,Screen.width ,Screen.height);
			}
		}
	}
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight ;
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval=buttonwidth*minscreen/pageres;
	}
	void ydashfun(float minscreen,float xdashval) {
		ydashval=minscreen/xdashval;
	}
	void zfun()
	{
		zval=xval*ydashval;
	}
	/// <summary>
	/// ydashval ends up as 1280/w and zval as 1280/h, whatever minscreen is.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen) {
		// The order matters: ydashfun reads xdashval, and zfun reads xval and ydashval, from the
		// earlier steps.
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
}
