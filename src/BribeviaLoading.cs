/*
 * Spins this object each frame, fades two objects, and cycles a dotted loading label every half
 * second.
 */
using UnityEngine;

public class BribeviaLoading : MonoBehaviour {

	// Use this for initialization
	public GameObject timuzlogo,plystore;
	public TextMesh loadingTxt;
	void Awake () {
		loadingTxt.text="Loading.";
		iTween.FadeTo(plystore,iTween.Hash("a",0,"time",1.5,"delay",0));
		iTween.FadeFrom(timuzlogo,iTween.Hash("a",0,"time",2,"delay",2));
		InvokeRepeating("loadingprogress",1.0f,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back*3);
	}
	
	void loadingprogress()
	{
	loadingTxt.text=loadingTxt.text+".";
		// Resetting at 11 characters keeps the label between one and three dots.
		if(loadingTxt.text.Length>10)
		{
			loadingTxt.text="Loading.";
		}
	}
}
