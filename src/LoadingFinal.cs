/*
 * Loading screen that lays out its textures, fades the title, and loads the scene named by the
 * static levelName once that scene's stream progress reaches 1.
 */
using UnityEngine;
using System.Collections;

public class LoadingFinal : MonoBehaviour {
/// <summary>
/// LevelFinal sets this before loading the scene, to a level name such as LEVEL4 or to the menu.
/// </summary>
public static string levelName = string.Empty;
	
	GUITexture bgtexture,load,title,loadingtext;
	float min;
	
	float angle = 10.0f;
	Vector2 deltaPivot = Vector2.zero;
	// Use this for initialization
	void Start () {
  
        bgtexture=GameObject.Find("bg").guiTexture;
		bgtexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);

        load=GameObject.Find("loading").guiTexture;
        load.pixelInset=new Rect(0,0,Screen.width/6,Screen.height/20);
        
        title=GameObject.Find("title").guiTexture;
        title.pixelInset=new Rect(0,0,Screen.width/3,Screen.width/10);

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha",.3,"time",1.5f,"delay",0, "easetype", "easeincubic"));
    
	}
	
	// Update is called once per frame
	void Update () {
	angle += 100 * Time.deltaTime;
		float progress = Application.GetStreamProgressForLevel(levelName);

		if(min<=progress){
        min+=0.25f;
		}
		if(Application.GetStreamProgressForLevel(levelName)==1){
			StartCoroutine(wait());
		}
	}
	
	/// <summary>
	/// Waits zero seconds, which puts the load off to a later frame.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds(0);
		Application.LoadLevel(levelName);
	}
}
