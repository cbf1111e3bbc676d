/*
 * Drives a level-select screen. On start it rescales the child GUI textures to the screen width,
 * looks up the level tiles, and puts the unlock texture on each tile up to the count saved in
 * PlayerPrefs. Mouse clicks are raycast into the scene, and a hit on an object named "nxt" or
 * "prev" tweens the Trucks strip sideways in 50-unit steps, with the static movecounts holding the
 * current step. OnGUI draws a second pair of arrow buttons while MenuFinal.check is 1.
 * goToOtherLevel hands selectedlevel to LoadingFinal and loads that scene, unless
 * cameFromLevelCompeter is set, in which case it only clears the flag.
 */
using UnityEngine;

public class Levelselection : MonoBehaviour {
	
	private RaycastHit hit=new RaycastHit();
	private Ray ray;
	public GameObject Trucks;
    /// <summary>
    /// Step index of the Trucks strip. It is static, so Update and OnGUI share it and it keeps its
    /// value when this screen is loaded again.
    /// </summary>
    public static int movecounts;
	private GameObject f1btns;
	private GameObject f2btns;
	
	/// <summary>
	/// Passed to LoadingFinal.levelName by goToOtherLevel; it is null until something assigns it.
	/// </summary>
	public static string selectedlevel = null;
	Shader shader1;
	Texture2D before;
	Texture2D after;
	GameObject level1;
	GameObject level2;
	GameObject level3;
	GameObject level4;
	GameObject level5;
	GameObject level6;
	GameObject level7;
	GameObject level8;
	GameObject level9;
	GameObject level10;
	public GUIStyle prev;
    public GUIStyle next;

    /// <summary>
    /// Scratch results of buttoncalculations, overwritten for each texture that
    /// resolutionIndependent sizes.
    /// </summary>
    float xval;
    float xdashval;
    float ydashval;
    float zval;
    GUITexture[] allscreens;
    static GameObject fbShareButton;
    GameObject fiveUnlock,sevenUnlock,eightUnlock,nineUnlock;

    private int bikesUnlocked;

    GameObject lockTex2;

    /// <summary>
    /// When true, the next goToOtherLevel call only resets it and loads nothing.
    /// </summary>
    public static bool cameFromLevelCompeter;
	
	void Start()
	{
        // Collected first because resolutionIndependent iterates this array.
        allscreens = transform.GetComponentsInChildren<GUITexture>();
        resolutionIndependent();
        Rotate.clickcount =0;
        // This is the texture checkBikesLockStatus puts on each unlocked level tile.
        after = Resources.Load("unlock") as Texture2D;
        
		level1= GameObject.Find("Level1");
		level2= GameObject.Find("Level2");
		level3= GameObject.Find("Level3");
		level4= GameObject.Find("Level4");
		level5= GameObject.Find("Level5");
		level6= GameObject.Find("Level6");
		level7= GameObject.Find("Level7");
		level8 = GameObject.Find("Level8");
		level9 = GameObject.Find("Level9");
		level10 = GameObject.Find("Level10");

        fiveUnlock = GameObject.Find("5Unlock");
        sevenUnlock = GameObject.Find("7Unlock");
        eightUnlock = GameObject.Find("8Unlock");
        nineUnlock = GameObject.Find("9Unlock");
        fbShareButton = GameObject.Find("fbshare");

        // Runs last because it needs the level objects and the texture found above.
        checkBikesLockStatus();
	}
	
	void move(Vector2 position)
	{
	}

  void resolutionIndependent() {

        // Each texture not tagged "bg" keeps its size relative to a 1280-pixel-wide layout, and
        // the chain reduces to width = Screen.width * w / 1280 and height = Screen.width * h /
        // 1280, centred on the object. For example, a 128x64 inset on a 1920-wide screen gives
        // xval 2, xdashval 48, ydashval 10 and zval 20, so the Rect is (-96, -48, 192, 96).
        foreach (GUITexture g in allscreens) {
            if (g.gameObject.tag != "bg") {
                buttoncalculations(g.pixelInset.width, g.pixelInset.height, 1280f, 480f);
                g.pixelInset = new Rect(((-Screen.width / ydashval) / 2f), (-(Screen.width / zval) / 2f), (Screen.width / ydashval), (Screen.width / zval));
            }
            else {
                // Background textures are stretched to the full screen, centred on the object's
                // position.
                g.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
            }
        }

    }
     void xfun(float buttonwidth, float buttonheight){

        xval =  buttonwidth / buttonheight;
    }
    void xdashfun(float buttonwidth, float pageres, float minscreen){

        xdashval = buttonwidth * minscreen / pageres;
    }
     void ydashfun(float minscreen, float xdashval){

        ydashval = minscreen / xdashval;
    }
     void zfun(){

        zval = xval * ydashval;
    }
     /// <summary>
     /// The four steps must run in this order, because each one reads the field the previous one
     /// wrote.
     /// </summary>
     void buttoncalculations(float buttonwidth, float buttonheight, float pageres,float minscreen) {
        
        xfun(buttonwidth, buttonheight);
        xdashfun(buttonwidth, pageres, minscreen);
        ydashfun(minscreen, xdashval);
        zfun();
    }
    /// <summary>
    /// Only a left click that hits a collider has any effect, and the name of the hit object picks
    /// the action.
    /// </summary>
    void Update() {

                if (Input.GetMouseButtonDown(0))
                {
                    move(Input.mousePosition);
                    ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ray, out hit))
                    {
                        // The count stops rising once movecounts reaches 5. A strip still at x = 0
                        // restarts the count at 1, so the first move targets x = -50 and the fifth
                        // targets -250.
                        if (hit.transform.name == "nxt" && movecounts < 5)
                        {
                            movecounts++;
                            if (Trucks.transform.position.x == 0)
                            {
                                movecounts = 1;
                            }
                            if (Trucks.transform.position.x > -300)
                            {
                                iTween.MoveTo(Trucks, iTween.Hash("x", movecounts * -50, "time", 0.1));
                            }
                            else
                            {

                            }
                        }
                        if (hit.transform.name == "prev")
                        {
                            // While the strip sits at x = 0, nothing happens. Otherwise the count
                            // drops by one: below 1 the strip tweens to movecounts * 50 (x = 0 for
                            // a count of 0), else it tweens 50 units right of its current
                            // position.
                            if (Trucks.transform.position.x != 0)
                            {
                                movecounts--;
                                if (movecounts < 1)
                                {
                                    iTween.MoveTo(Trucks, iTween.Hash("x", movecounts * 50, "time", 0.1));
                                }
                                else
                                {
                                    iTween.MoveTo(Trucks, iTween.Hash("x", Trucks.transform.position.x + 50, "time", 0.1));
                                }

                            }
                            else
                            {

                            }
                        }
                        // Logs the name of every object a click hits, not only the arrows.
                        print(hit.transform.name + "hit.transform.name");
                }
            }
    }

	/// <summary>
	/// Reads LevelsUnlocked from PlayerPrefs and swaps in the unlock texture on each tile from
	/// Level2 up to that number. Level1 is never changed, and a value of 1 or less changes no tile.
	/// For example, a saved 4 updates Level2, Level3 and Level4.
	/// </summary>
	public void checkBikesLockStatus()
	{
		
        lockTex2 = GameObject.Find("fbshare");
		GameObject lockTex1=GameObject.Find("lock3"); 
		GameObject lockTex3=GameObject.Find("lock4"); 
		GameObject lockTex4=GameObject.Find("lock5"); 

        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2) {
            level2.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3) {
            level3.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4) {
            level4.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
        {
            level5.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
        {
            level6.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
        {
            level7.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
        {
            level8.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
        {
            level9.transform.renderer.material.mainTexture = after;
        }
        if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
        {
            level10.transform.renderer.material.mainTexture = after;
        }
            print("gameenum" + PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

    /// <summary>
    /// Reads the static fbShareButton that Start stored, so Start must have run before this is
    /// called.
    /// </summary>
    public static void unlockShareBike() {
        GameObject lockTex2 = GameObject.Find("lock2");
        fbShareButton.SetActive(false);
    }
	
	/// <summary>
	/// These buttons change only movecounts, never the Trucks position. Because of the &amp;&amp;
	/// short-circuit, a button is not drawn at all once its bound is reached: next is hidden at 4
	/// or more, and prev is hidden at 0 or less.
	/// </summary>
	void OnGUI()
	{
			if(MenuFinal.check==1)
			{
                if (movecounts<4 && GUI.Button(new Rect(Screen.width / 1.125f, Screen.height / 2.375f, Screen.width / 14, Screen.width /17), "",next))
				{
					movecounts++;

				}
				
                if (movecounts > 0 && GUI.Button(new Rect(Screen.width / 9, Screen.height / 2.375f, Screen.width / 14, Screen.width / 17), "",prev))
					{
						movecounts--;
					}
			}
		
	}

    void goToOtherLevel() {
        if (cameFromLevelCompeter) {
            cameFromLevelCompeter = false;
        }
        else {
            // selectedlevel is passed on to LoadingFinal before that scene is loaded, so it must
            // be set before this call.
            LoadingFinal.levelName = selectedlevel;
            
            Application.LoadLevel("LoadingFinal");
        }
        
    }

   
}
