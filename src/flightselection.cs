/*
 * Drives a vehicle choice screen. Five GUI buttons are laid out down the right side. Holding the
 * pointer over the first two switches which vehicle model is shown. Clicking a vehicle's collider
 * records the choice in the static selectedflight and loads the Loading scene, with world1 set as
 * the level that follows.
 */
using UnityEngine;

public class flightselection : MonoBehaviour {
	private GUITexture f1,f2,f3,f4,f5;
	RaycastHit hit = new RaycastHit();
	Ray ray=new Ray();
	private GameObject flight1,flight2;
	public static string selectedflight;
	// Use this for initialization
	void Start () {
		f1 = GameObject.Find ("f1").guiTexture ;
		// Each button is a square one eighth of the screen width, using integer division, so a
		// 1280 pixel wide screen gives 160.
		f1.pixelInset = new Rect (0.79f, 0.71f, Screen.width / 8, Screen.width / 8);
		f2 = GameObject.Find ("f2").guiTexture;
		f2.pixelInset = new Rect (0.79f, 0.61f, Screen.width / 8, Screen.width / 8);
		f3 = GameObject.Find ("f3").guiTexture ;
		f3.pixelInset = new Rect (0.79f, 0.51f, Screen.width / 8, Screen.width / 8);
		f4 = GameObject.Find ("f4").guiTexture;
		f4.pixelInset = new Rect (0.79f, 0.41f, Screen.width / 8, Screen.width / 8);
		f5 = GameObject.Find ("f5").guiTexture ;
		f5.pixelInset = new Rect (0.79f, 0.31f, Screen.width / 8, Screen.width / 8);
		flight1 = GameObject.Find ("truck1");
		flight2 = GameObject.Find ("truck3");
		flight1.SetActive (true);
		flight2.SetActive (false);
	}
	void Update()
	{
		// GetMouseButton is also true on the frame of the press, so one press both updates the
		// preview and raycasts.
		if(Input.GetMouseButton(0)){
			move (Input.mousePosition);
		}
		if(Input.GetMouseButtonDown(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units of the camera can be picked.
			if (Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider.name=="flight1"){
					selectedflight="flight1";
					gotolevel();
					print ("truck1 hitted");
				}
				if(hit.collider.name=="flight3"){
					selectedflight="flight3";
					gotolevel();
					print ("truck1 hitted");
				}
				print("colname"+hit.collider.name);
			}
		}
	}


	void move(Vector2 position){

		if (f1.GetScreenRect().Contains(position)) {
			flight1.SetActive(true);
			flight2.SetActive(false);
			
		}
		
		if (f2.GetScreenRect().Contains(position)) {
			flight1.SetActive (false);
			flight2.SetActive(true);
			
		}
	}
	void gotolevel(){
		LoadingFinal.levelName = "world1";
		Application.LoadLevel("Loading");
	}
}
