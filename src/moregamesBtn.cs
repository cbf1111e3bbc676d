/*
 * A click on this button's texture adds the current newgamename to oldgames, resets it to newgms,
 * swaps the image and opens the ads manager's more games view.
 */
using UnityEngine;


public class moregamesBtn : MonoBehaviour {
	
	private GameObject count;
	private GUIText countext;
	private GUITexture notification;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			downFun();
		}
	}
	
	void  downFun (){
		if(guiTexture.HitTest(Input.mousePosition))
			{
				// This reads newgamename before the reset below overwrites it.
				PlayerPrefs.SetString("oldgames",PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
				
				transform.guiTexture.texture = Resources.Load("m") as Texture2D;
				PlayerPrefs.SetString("newgamename","newgms");
				BribeviaAdsManager.Instance.ShowMoreGames();
			}
	}
}
