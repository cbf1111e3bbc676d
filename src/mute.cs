/*
 * A click toggles the static mute1 flag and AudioListener.volume, but is ignored while an ad web
 * view is open. Update redraws the button texture from mute1 every frame.
 */
using UnityEngine;

public class mute : MonoBehaviour
{
	public static bool mute1;
	public Texture2D muteTex;
	public Texture2D unMuteTex;

	void Start()
	{
	
	}
	void OnMouseDown()
	{
		if(!BribeviaAdsManager.Instance.IsShowingWebview)
		{
			if(mute1 == false)
			{
				mute1 = true;
				AudioListener.volume = 0;
			}
			else
			{
				mute1 =  false;
				AudioListener.volume = 1;
			}
		}
	}
	
	void Update()
	{
		if(mute1) 
		{
			transform.guiTexture.texture = muteTex;
		}
		else
		{
			transform.guiTexture.texture = unMuteTex;
		}
	}
}
