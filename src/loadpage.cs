/*
 * Scales every GUITexture under this object to the current screen. Textures tagged bg fill the
 * screen. All others keep their authored size relative to a 1280 pixel wide layout and are centred
 * on their position.
 */
using UnityEngine;


public class loadpage : MonoBehaviour {
	
	float xval,xdashval,ydashval,zval;
	public GameObject pagload;
	private GUITexture[] loadtextures;
	private GUITexture[] allscreens;
	// Use this for initialization
	void Start () {
		loadtextures=pagload.transform.GetComponentsInChildren<GUITexture>();
		allscreens=transform.GetComponentsInChildren<GUITexture>();
		
		resolutionIndependent();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void resolutionIndependent()
	{
		foreach(GUITexture guiObject in allscreens){
			if(guiObject.gameObject.tag!="bg"){
				// The chain cancels out the 480: the width becomes Screen.width*w/1280 and the
				// height Screen.width*h/1280, so a 128 by 64 button on a 1920 wide screen becomes
				// 192 by 96.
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
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen) {
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	
}
