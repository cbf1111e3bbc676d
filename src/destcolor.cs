/*
 * Swaps this object's texture between a before and an after image as either completion flag on
 * JControlledCar changes, checking them every frame.
 */
using UnityEngine;

public class destcolor : MonoBehaviour {

	private Texture2D before, after;
	private Shader shader1;
	void Start() {
		before = Resources.Load("pbox") as Texture2D;
		after = Resources.Load("pbox1") as Texture2D;
		// Levels 3 and 9 get a self-illuminated shader, and every other level gets a transparent
		// one.
		if(JControlledCar.currentlevel!=3 &&JControlledCar.currentlevel!=9){

			shader1=Shader.Find ("Transparent/Diffuse");
		}else{
			shader1=Shader.Find ("Self-Illumin/Diffuse");
		}
		renderer.material.shader = shader1;
		renderer.material.mainTexture = before;
	}
	void Update() {
		if(JControlledCar.levelcomplete || JControlledCar.lvlcomplete){ 
			renderer.material.mainTexture = after;
		}
		else{
			renderer.material.mainTexture = before;
		}
	}

}
