/*
 * Runs the pause panel. Start lays out five GUITexture buttons from the screen size. While the
 * left button is held and no ad web view is open, Update passes its position to MovementControl.
 * Retry reloads the current scene, close hides the panel and home loads the menu. Each of these
 * clears JControlledCar.paused, sets Time.timeScale back to 1 and restores AudioListener.volume
 * from mute.mute1.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	
	private GUITexture menuBg;
	private GUITexture audioBtn;
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	
	private GUITexture mGamesBtn;
	
	private GUITexture closeBtn;
	public string levelName;
	private bool mgamesclicked;
	public Color selectedOverColor;

	void Start ()
	{
		levelName = Application.loadedLevelName;
		
		resetBtn = GameObject.Find("retry").guiTexture;
		// The four row buttons share y = height/3.75 and a width of one tenth of the screen, with
		// x running from width/3.45 to width/1.7. The close button sits higher and further right
		// at half that size.
		resetBtn.pixelInset = new Rect(Screen.width/3.45f,Screen.height/3.75f, Screen.width/10,Screen.width/12);
		
		audioBtn = GameObject.Find("mute").guiTexture;
		audioBtn.pixelInset = new Rect(Screen.width/2.55f,Screen.height/3.75f, Screen.width/10,Screen.width/12);
		
		homeBtn = GameObject.Find("home").guiTexture;
		homeBtn.pixelInset = new Rect(Screen.width/2.05f,Screen.height/3.75f, Screen.width/10,Screen.width/12);
		
		mGamesBtn = GameObject.Find("mgames").guiTexture;
		mGamesBtn.pixelInset = new Rect(Screen.width/1.7f,Screen.height/3.75f, Screen.width/10,Screen.width/12);
		
		closeBtn = GameObject.Find("close").guiTexture;
		closeBtn.pixelInset = new Rect(Screen.width/1.4f,Screen.height/1.65f, Screen.width/20,Screen.width/20);
		
	}
	
	void Update()
	{
		if(Input.GetMouseButton(0) && !BribeviaAdsManager.Instance.IsShowingWebview)
		{
			MovementControl(Input.mousePosition);
		}
	}
	void MovementControl(Vector2 position)
	{
		if(resetBtn.GetScreenRect().Contains(position))
		{

			Application.LoadLevel(Application.loadedLevel);
			waypoints.islanded = false;
			// Time.timeScale persists across scene loads, so it is set back to 1 here; otherwise
			// the reloaded scene would run at whatever scale was last set.
			Time.timeScale = 1;
			JControlledCar.paused = false;//Show the HUD buttons


			if(mute.mute1 == false)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		if(closeBtn.GetScreenRect().Contains(position))
		{
			JControlledCar.paused = false;
			Time.timeScale = 1;
			// Deactivating the panel stops its future Updates, but this call still runs to the
			// end, so the volume below is still restored.
			gameObject.SetActive(false);

			if(mute.mute1 == false)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		if(homeBtn.GetScreenRect().Contains(position))
		{
			JControlledCar.paused = false;
			Time.timeScale = 1;
			// MenuFinal.check is set before the menu scene is requested, so the value is already
			// in place when that scene starts.
			MenuFinal.check = 2;
			Application.LoadLevel("nMenu");
			if(mute.mute1 == false)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
		}
		
		if(audioBtn.GetScreenRect().Contains(position))
		{
		}
		
	}

}
