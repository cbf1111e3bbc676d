using UnityEngine;

public class frontcheck : MonoBehaviour {
	public static bool isfront;
	// Use this for initialization
	void Start () {
		isfront = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any trigger that is not named front sets the flag back to false, so the last trigger entered
	/// decides its value.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name=="front"){
		isfront=true;
		}else{
			isfront=false;
		}
	}
}
