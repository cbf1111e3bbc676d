/*
 * Textures this object's material with one image while the level is unfinished and another once
 * JControlledCar.levelcomplete is true, rechecking the flag every frame so the texture also
 * switches back.
 */
using UnityEngine;

public class descarrowcolor : MonoBehaviour {

	private Texture2D before, after;
	private Shader shader1;
	void Start() {
		before = Resources.Load("arrowtex") as Texture2D;
		after = Resources.Load("pbox1") as Texture2D;
		if(JControlledCar.currentlevel!=3 &&JControlledCar.currentlevel!=9){
		shader1=Shader.Find ("Self-Illumin/Diffuse");
	}else{
		shader1=Shader.Find ("Self-Illumin/Diffuse");
	}
		renderer.material.shader = shader1;
		renderer.material.mainTexture = before;
	}
	void Update() {
		if(JControlledCar.levelcomplete){
			renderer.material.mainTexture = after;
		}
		else{
			renderer.material.mainTexture = before;
		}
	}

}
