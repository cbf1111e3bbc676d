using UnityEngine;

public class MenuFinal : MonoBehaviour {
	// Which menu screen to open next (1 shows the level arrows).
	public static int check;
}
