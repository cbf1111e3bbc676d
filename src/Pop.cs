/*
 * While StartAnimation is set, advances the texture's horizontal offset by an eighth each time a
 * countdown runs out, like a sprite strip.
 */
using UnityEngine;

public class Pop : MonoBehaviour {
	public bool StartAnimation;
	public float AnimationSpeed=1f;
	public bool ToLeft;
	public float offset;
	public float intTimer = 1;
 
	// Update is called once per frame
	void Update () {
		if(StartAnimation)
		{
			intTimer -= Time.deltaTime;
			if(intTimer <= 0)
			{
				// Restarts from AnimationSpeed, so that is seconds per step.
				intTimer = AnimationSpeed;
				offset+=0.125f;
				renderer.material.mainTextureOffset = new Vector2(offset,renderer.material.mainTextureOffset.y);
			}
		}
	}
}
