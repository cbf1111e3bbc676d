/*
 * Shows the end-of-level screen that matches JControlledCar.sceen: 1 for level fail, 2 for level
 * complete, 3 for game win. Start scales every child GUITexture to the screen. It then slides the
 * chosen page's strips, panel, buttons and star badge in with staggered iTween moves, and
 * schedules an ad. For level complete, Start also rates the run by time, adds the level score to
 * the saved total and raises the saved unlock count. OnGUI then fades in the score text, and
 * Update sends each click to clickcontrol, which loads the menu or a replay or opens the sharing,
 * achievement and leaderboard views.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelFinal : MonoBehaviour {
    GUIStyle textStyle = new GUIStyle();
    /// <summary>
    /// Intermediate results of buttoncalculations, handed between its helper methods through
    /// fields, so each helper must run after the one that writes its input; resolutionIndependent
    /// reads ydashval and zval right after each call.
    /// </summary>
    float xval,xdashval,ydashval,zval;
    
    public Camera cam;

    public GameObject levelfailpage;
    public GameObject levelcompletepage;
    public GameObject gamewinpage;
    private GUITexture[] allscreens,levelfailTextures,levelcompleteTextures,gamewinTextures;
    GameObject pagesmainposs,pagesleftposs,pagesrightposs;
    /// <summary>
    /// Static so the values outlive this scene; Start sets nextlevel to the finished level and
    /// unlocklevel to one more, and the Next button increments nextlevel.
    /// </summary>
    public static int nextlevel=0;
    public static int unlocklevel=0;
    int ScoreTOTAL,levelscore;
    /// <summary>
    /// Set true only on the level-complete path and never reset in this class, so it stays true in
    /// later scenes.
    /// </summary>
    public static bool levelcomplete=false;
    public static int maxunlocked=0;
	bool scoreDelay = false;
	
	public Font scoreFont;
	private float _totalSecs;
	/// <summary>
	/// Alpha of the score text; OnGUI adds 0.0025 per call until it reaches 1, so the fade takes
	/// 400 OnGUI calls, and Start resets it to 0 each time the screen opens.
	/// </summary>
	float a = 0;
    #region Ratings
	/// <summary>
	/// showRating sets exactly one of these flags, and Start reads them on both rating paths to
	/// pick which badge to show.
	/// </summary>
	bool draw2Stars = false;
	bool draw3Stars = false;
	bool draw1Stars = false;
	GUITexture onestar,twostar,threestar;
    #endregion

#region levelfail-positions
    public GameObject levelfailmainpos;
    public GameObject levelfailrightpos;
    public GameObject levelfailbuttonsmainpos;
    public GameObject levelfailbuttonsdownpos;
    public GameObject levelfaildownstripmainpos;
    public GameObject levelfaildownstripdownpos;
    public GameObject levelfailupstripmainpos;
    public GameObject levelfailupstripuppos;
#endregion
#region levelcomplete-positions
    public GameObject lcmainposforlevels;
    public GameObject lcrightposforlevels;
    public GameObject lcdownstripmainpos;
    public GameObject lcdownstripdownpos;
    public GameObject lcupstripmainpos;
    public GameObject lcupstripuppos;
    public GameObject lcbuttonsmainpos;
    public GameObject lcbuttonsdownpos;
    public GameObject lcstarsmainpos;
    public GameObject lcstarsleftpos;
#endregion
#region gamewin-positions
    public GameObject gwdownstripmainpos;
    public GameObject gwdownstripdownpos;
    public GameObject gwupstripmainpos;
    public GameObject gwupstripuppos;
    public GameObject mainposforgamewin;
    public GameObject rightposforgamewin;
    public GameObject gamewinbuttonsmainpos;
    public GameObject gamewinbuttonsdownpos;
    public GameObject gamewinstarsmainpos;
    public GameObject gamewinstarsleftpos;
#endregion
GameObject levelfailsounds,levelcompletesounds;
	
    void Start () {               
        a = 0;
        GSConfig.checkAchievments();
        print("levels startttttttttttttttt");

        // Both sound objects are looked up by name and stopped first, so only the clip for the
        // current result plays below.
        levelfailsounds = GameObject.Find("levelfailsounds");
        levelcompletesounds = GameObject.Find("levelcompletesounds");
       
        levelfailsounds.audio.Stop();
        levelcompletesounds.audio.Stop();
//guitexture for all screens..................
        allscreens=transform.GetComponentsInChildren<GUITexture>();
//guitexture for levelfail page.................
        levelfailTextures=levelfailpage.transform.GetComponentsInChildren<GUITexture>();
//guitexture for levelcomplete page...............
        levelcompleteTextures=levelcompletepage.transform.GetComponentsInChildren<GUITexture>();
//guitexture for gamewin page...................
        gamewinTextures=gamewinpage.transform.GetComponentsInChildren<GUITexture>();

        // Must run after allscreens is filled; insets that Start sets later, such as the stars',
        // replace what it computes for those textures.
        resolutionIndependent();
        pagesmainposs=GameObject.Find("pagesmainposs");
        pagesleftposs=GameObject.Find("pagesleftposs");
        pagesrightposs=GameObject.Find("pagesrightposs");
//when sceen==1(ied we are in levelfail)...............
        
        if(JControlledCar.sceen==1){
            // The ad is delayed 1.7 s so that it appears after the page has slid in and the first
            // button tween has finished.
            StartCoroutine("foradlvlfail");

            levelfailsounds.audio.Play();
            // The strips move first, with 0.01 s and 0.05 s delays, then the page at 0.5 s, then
            // the buttons one after another from 1 s; each target position comes from the matching
            // position marker object in the scene.
            iTween.MoveTo(GameObject.Find("upstrip_lf"), iTween.Hash("y",levelfailupstripmainpos.transform.position.y,"time",.7f,"delay",.01f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("forlevelfail"), iTween.Hash("x",levelfailmainpos.transform.position.x,"time",1f,"delay",.5f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("replay_lf"), iTween.Hash ("y",levelfailbuttonsmainpos.transform.position.y,"time",.6f,"delay",1f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("homebtn_lf"), iTween.Hash ("y",levelfailbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.2f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("moregamesbtn_lf"), iTween.Hash ("y",levelfailbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.5f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("downstrip_lf"), iTween.Hash("y",levelfaildownstripmainpos.transform.position.y,"time",.7f,"delay",.05f, "easetype", "easeOutExpo"));
        }
//when sceen==2 (ued we are in levelcomplete)...........................
        if(JControlledCar.sceen==2){
            
            StartCoroutine("foradlvlcomplete");
            
            levelcompletesounds.audio.Play();
            iTween.MoveTo(GameObject.Find("upstrip_lc"), iTween.Hash("y",lcupstripmainpos.transform.position.y,"time",.7f,"delay",.01f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("forlevelcomplete"), iTween.Hash("x",lcmainposforlevels.transform.position.x,"time",1f,"delay",.5f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("replay_lc"), iTween.Hash ("y",lcbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.2f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("homebtn_lc"), iTween.Hash ("y",lcbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.4f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("nextbtn_lc"), iTween.Hash ("y",lcbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.6f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("moregamesbtn_lc"), iTween.Hash ("y",lcbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.8f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("downstrip_lc"), iTween.Hash("y",lcdownstripmainpos.transform.position.y,"time",.7f,"delay",.05f, "easetype", "easeOutExpo"));
            
            levelcomplete=true;
            // Example: finishing level 3 gives nextlevel 3 and unlocklevel 4.
            nextlevel=JControlledCar.currentlevel;
            unlocklevel=nextlevel;
            unlocklevel++;
            
//::::::::-frating
            
            
            onestar=GameObject.Find("1stars").guiTexture;
            // Screen.width is an int, so the first two terms use integer division: at 1280x720 the
            // inset is (-128, -36, 266.67, 81.08).
            onestar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
            
            // All three badges are hidden first, so only the one chosen by showRating becomes
            // visible.
            onestar.gameObject.SetActive(false);
            twostar=GameObject.Find("2stars").guiTexture;
            twostar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
            
            twostar.gameObject.SetActive(false);
            threestar=GameObject.Find("3stars").guiTexture;
            threestar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
            
            threestar.gameObject.SetActive(false);
            
            
                    // Because showRating sets exactly one flag, this else-if chain always shows
                    // exactly one badge, sliding in 2 s after Start.
                    showRating();
            if(draw1Stars){      
                onestar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
                onestar.gameObject.SetActive(true);
                iTween.MoveTo(GameObject.Find("1stars"), iTween.Hash("x",lcstarsmainpos.transform.position.x,"time",.6f,"delay",2.0f, "easetype", "easeOutExpo"));
            }
            else if(draw2Stars){
                twostar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
                twostar.gameObject.SetActive(true);
                iTween.MoveTo(GameObject.Find("2stars"), iTween.Hash("x",lcstarsmainpos.transform.position.x,"time",.6f,"delay",2.0f, "easetype", "easeOutExpo"));
            }
            else if(draw3Stars){
                threestar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
                threestar.gameObject.SetActive(true);
                iTween.MoveTo(GameObject.Find("3stars"), iTween.Hash("x",lcstarsmainpos.transform.position.x,"time",.6f,"delay",2.0f, "easetype", "easeOutExpo"));
            }
 
            // The levelscore from showRating is added to the saved total, so every completion,
            // including a replay, adds its score again.
            PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score)+levelscore);
           
            // The saved unlock count only grows: finishing level 3 with 5 stored keeps 5, and with
            // 2 stored writes 4.
            if(unlocklevel>PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)){
                PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
            }
            print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
        }
//when sceen==3 (ie we are in gamewin)
        if(JControlledCar.sceen==3){

            // Game win reuses the level-complete sound and schedules no ad; showRating still sets
            // levelscore here, but it is not added to the saved total.
            levelcompletesounds.audio.Play();
            iTween.MoveTo(GameObject.Find("upstrip"), iTween.Hash("y",gwupstripmainpos.transform.position.y,"time",.7f,"delay",.01f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("forgamewin"), iTween.Hash("x",mainposforgamewin.transform.position.x,"time",1f,"delay",.5f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("home_gw"), iTween.Hash ("y",gamewinbuttonsmainpos.transform.position.y,"time",.6f,"delay",1f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("moregames-gw"), iTween.Hash ("y",gamewinbuttonsmainpos.transform.position.y,"time",.6f,"delay",1.2f, "easetype", "easeOutExpo"));
            iTween.MoveTo(GameObject.Find("downstrip"), iTween.Hash("y",gwdownstripmainpos.transform.position.y,"time",.7f,"delay",.05f, "easetype", "easeOutExpo"));
//:::::::::-frating
            onestar=GameObject.Find("stars1").guiTexture;
            twostar=GameObject.Find("stars2").guiTexture;
            threestar=GameObject.Find("stars3").guiTexture;
            // These badges are not hidden beforehand, and the chosen one slides in 1.2 s after
            // Start.
            showRating();
            if(draw1Stars){
                onestar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
                onestar.gameObject.SetActive(true);
                iTween.MoveTo(GameObject.Find("stars1"), iTween.Hash("x",gamewinstarsmainpos.transform.position.x,"time",.6f,"delay",1.2f, "easetype", "easeOutExpo"));
            }

            else if(draw2Stars){
                twostar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
                twostar.gameObject.SetActive(true);
                iTween.MoveTo(GameObject.Find("stars2"), iTween.Hash("x",gamewinstarsmainpos.transform.position.x,"time",.6f,"delay",1.2f, "easetype", "easeOutExpo"));
            }

            else if(draw3Stars){
                threestar.pixelInset=new Rect(-Screen.width/10,-Screen.width/35,Screen.width/4.8f,Screen.height/8.88f);
                threestar.gameObject.SetActive(true);
                iTween.MoveTo(GameObject.Find("stars3"), iTween.Hash("x",gamewinstarsmainpos.transform.position.x,"time",.6f,"delay",1.2f, "easetype", "easeOutExpo"));
            }

        }

        print("kaya");
        // This runs for every result type, so the saved total is sent to the leaderboard even
        // after a failed level.
        ScoreTOTAL=PlayerPrefs.GetInt(gameEnum.Score);
        Debug.Log(PlayerPrefs.GetInt(gameEnum.Score)+"ne bondha");
        print("Score"+ScoreTOTAL);
        BribeviaAdsManager.Instance.SubmitScore(AdIDs.LeaderBoardID,ScoreTOTAL);
    }

/// <summary>
/// Rates the run from the absolute value of JControlledCar.timeseconds: up to 40 s gives 3 stars
/// and 500 points, over 40 up to 130 s gives 2 stars and 200, and over 130 s gives 1 star and 100.
/// For example, 95 s sets draw2Stars and levelscore 200. The three ranges cover every non-negative
/// time, so one call sets exactly one flag, and the flags are never cleared.
/// </summary>
void showRating(){
        print("On ShowRating Fun");
        
                _totalSecs =Mathf.Abs(JControlledCar.timeseconds);
            print("time"+_totalSecs);
        if(_totalSecs> 40 && _totalSecs<=130){
            draw2Stars = true;
            levelscore=200;
        }
        else if(_totalSecs>130){
            draw1Stars = true;
            levelscore=100;
        }
        else if(_totalSecs<= 40){
            print("GREAT.....SHOW 5 STARS");
            draw3Stars = true;
            levelscore=500;
        }
    }


    #region adds
IEnumerator foradlvlfail()
{
        yield return new WaitForSeconds(1.7f);
        BribeviaAdsManager.Instance.ShowAd(GameState.LevelFail);
        StopCoroutine("foradlvlfail");
    }
    /// <summary>
    /// Works like foradlvlfail with a 2 s wait, matching the delay of the level-complete star
    /// badge.
    /// </summary>
    IEnumerator foradlvlcomplete()
    {
        yield return new WaitForSeconds(2.0f);
        BribeviaAdsManager.Instance.ShowAd(GameState.LevelComplete);
        StopCoroutine("foradlvlcomplete");
    }
#endregion    	
	
	/// <summary>
	/// The font size scales with screen width, 40 px at 1280. The labels draw only on the complete
	/// page: the saved total, which already includes this run, on the right and this run's
	/// levelscore on the left.
	/// </summary>
	void OnGUI() {
        textStyle.fontSize = Screen.width/32;
	    if(a<1.0f)
	{
		a+=0.0025f;
	}
	textStyle.normal.textColor = new Color(1, 1, 1, a);
	          textStyle.font=scoreFont;
              if(JControlledCar.sceen==2){
	        GUI.Label(new Rect(Screen.width/1.55f,Screen.height/2.4f,200,100),PlayerPrefs.GetInt(gameEnum.Score).ToString(),textStyle);

	        GUI.Label(new Rect(Screen.width/3.325f,Screen.height/2.4f,200,100),levelscore.ToString(),textStyle);
              }
	
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){  
            // Clicks are ignored while the ads manager reports a webview on screen, so a tap on
            // the webview does not also press a button behind it.
            if(!BribeviaAdsManager.Instance.IsShowingWebview){
                clickcontrol(Input.mousePosition);
            }
		}
	}
 
    /// <summary>
    /// Tests the click against the buttons of all three pages, looking each one up by name on every
    /// click, and does not stop at the first hit. GUITexture screen rects and Input.mousePosition
    /// both measure pixels from the bottom-left corner.
    /// </summary>
    void clickcontrol(Vector2 position){
//for levelfail...........................            
       if(GameObject.Find("homebtn_lf").guiTexture.GetScreenRect().Contains(position)){
                // MenuFinal.check tells the menu scene how it was reached: 3 from level fail and
                // game win, 2 from level complete, 1 from Next.
                MenuFinal.check=3;
                Application.LoadLevel("nMenu");
            }
            if(GameObject.Find("replay_lf").guiTexture.GetScreenRect().Contains(position)){
                // Replay goes through the loading scene, which loads the scene named in
                // LoadingFinal.levelName, for example LEVEL4 for level 4; waypoints.islanded is
                // cleared before each such load.
                LoadingFinal.levelName="LEVEL"+JControlledCar.currentlevel;
                waypoints.islanded=false;
                Application.LoadLevel("LoadingFinal");
            }
//for levelcomplete................................            
              if(GameObject.Find("homebtn_lc").guiTexture.GetScreenRect().Contains(position)){
                MenuFinal.check=2;
                Application.LoadLevel("nMenu");
       }

             if(GameObject.Find("replay_lc").guiTexture.GetScreenRect().Contains(position)){
                LoadingFinal.levelName="LEVEL"+JControlledCar.currentlevel;
                waypoints.islanded=false;
                Application.LoadLevel("LoadingFinal");

             }

              // Next raises the static nextlevel and sets cameFromLevelCompeter, then loads the
              // menu scene through the loading screen rather than loading a level directly.
              if(GameObject.Find("nextbtn_lc").guiTexture.GetScreenRect().Contains(position)){
                nextlevel++;
                SelectedBikeDataFinal.cameFromLevelCompeter = true;
                waypoints.islanded=false;
                MenuFinal.check=1;

                LoadingFinal.levelName="nMenu";
                    waypoints.islanded=false;
                    Application.LoadLevel("LoadingFinal");                    
              }
        
        // Both share buttons call the same ads manager share method; the achievement and
        // leaderboard buttons also come in pairs, one for each of two pages.
        if(GameObject.Find("fbbtn_lc").guiTexture.GetScreenRect().Contains(position)){
            BribeviaAdsManager.Instance.FBShare();
           
        }
        if(GameObject.Find("fbbtn_gclc").guiTexture.GetScreenRect().Contains(position)){
            BribeviaAdsManager.Instance.FBShare();
           
        }                
        
       if(GameObject.Find("achievement_lc").guiTexture.GetScreenRect().Contains(position)){
            BribeviaAdsManager.Instance.ShowAchievements();
        }
       if(GameObject.Find("leaderboard_lc").guiTexture.GetScreenRect().Contains(position)){
            BribeviaAdsManager.Instance.ShowLeaderBoard(AdIDs.LeaderBoardID);
        
        }
        if(GameObject.Find("achievement_gc").guiTexture.GetScreenRect().Contains(position)){
            BribeviaAdsManager.Instance.ShowAchievements();
        }
       if(GameObject.Find("leaderboard_gc").guiTexture.GetScreenRect().Contains(position)){
            BribeviaAdsManager.Instance.ShowLeaderBoard(AdIDs.LeaderBoardID);
        
        }


//...............for game win.................
           if(GameObject.Find("home_gw").guiTexture.GetScreenRect().Contains(position)){
                MenuFinal.check=3;
                Application.LoadLevel("nMenu");
            }       
	}
//--resolutionIndependency for all pages..........
    void resolutionIndependent(){
        // Textures tagged bg fill the whole screen. Every other texture is scaled to its current
        // inset size times Screen.width/1280 and centred on its position by the negative half
        // offsets.
        foreach(GUITexture gt in allscreens){
            if(gt.gameObject.tag!="bg"){
            // Example: a 256x128 inset at Screen.width 640 gives ydashval 5 and zval 10, so the
            // new inset is (-64, -32, 128, 64); the height also scales with width, which keeps the
            // aspect ratio.
            buttoncalculations(gt.pixelInset.width,gt.pixelInset.height,1280,480);
            gt.pixelInset=new Rect(-(Screen.width/ydashval)/2,-(Screen.width/zval)/2,Screen.width/ydashval,Screen.width/zval);
        }
            else{
            gt.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
            }
        }
    }
//........buttonresolutionindependency..................
    void xfun(float buttonwidth,float buttonheight){
        xval=buttonwidth/buttonheight;
    }
    void xdashfun(float buttonwidth,float pageres,float minscreen){
        xdashval=(buttonwidth*minscreen)/pageres;   
    }
    void ydashfun(float minscreen,float xdashval){
        ydashval=minscreen/xdashval;
    }
    void zfun(){
        zval=xval*ydashval;
    }
    /// <summary>
    /// Computes xval = w/h, xdashval = w*minscreen/pageres, ydashval = pageres/w and zval =
    /// pageres/h. minscreen cancels out, so the result depends only on pageres and the inset size.
    /// The calls must stay in this order because each helper reads fields written by the one before
    /// it.
    /// </summary>
    void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
    {  
        xfun(buttonwidth,buttonheight);
        xdashfun(buttonwidth,pageres,minscreen);
        ydashfun(minscreen,xdashval);
        zfun();
    }
//--end resolutionIndependency for all pages..........
}
