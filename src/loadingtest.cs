using UnityEngine;

/// <summary>
/// The yellow and green textures are declared here, but this class never assigns them.
/// </summary>
public class loadingtest : MonoBehaviour {

	private GUITexture yellow,green;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
