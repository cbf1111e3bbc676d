using UnityEngine;

public class backcheck : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every instance. It holds the name test of the most recent trigger
	/// entered.
	/// </summary>
	public static bool isback;
	// Use this for initialization
	void Start () {
		isback=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Any trigger not named "back" clears the flag, so it reflects only the last entry. Leaving a
	/// trigger never changes it.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
	if(col.gameObject.name=="back")
	{
	isback=true;
	}
	else
	{
	 isback=false;
	}
	}
}
