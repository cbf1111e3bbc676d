/*
 * Builds a gear-lever control from two GUITextures and tracks vertical touch swipes over it. Start
 * attaches a texture to gear, chosen by JControlledCar.currentlevel, sizes both insets from
 * Screen.width and clears the static flags. Update then moves the gear knob between an upper and a
 * lower slot and sets swipegear to true in the lower slot and false in the upper one.
 */
using UnityEngine;

public class changetexture : MonoBehaviour {
public GameObject gear;

public  GUITexture gearset;
	
    Vector2 pos1=new Vector2(0,0);
	Vector2 pos2=new Vector2(0,0);
	bool isclicked=false;
	bool isdown=false;
	bool isright=false;
	bool isup=false;
    
public static   bool park=false;
    public static bool swipegear=false;
   static bool yesornot=false;
    
	// Use this for initialization
	void Start () {
		
        Input.multiTouchEnabled = true;
        // Levels 2, 3 and 4 use the bup texture, and every other level uses bup1.
        if (JControlledCar.currentlevel == 2 || JControlledCar.currentlevel == 3 || JControlledCar.currentlevel == 4) {
            
            this.gear.AddComponent<GUITexture>().texture = Resources.Load("bup") as Texture2D;
        }
        else {
            this.gear.AddComponent<GUITexture>().texture = Resources.Load("bup1") as Texture2D;
            
        }

        gearset.pixelInset = new Rect(Screen.width / 40, 0, Screen.width / 21.75f, Screen.width / 7f);
        // The knob starts in the upper slot, at gearset height / 1.15, the same place an upward
        // swipe moves it back to.
        gear.guiTexture.pixelInset = new Rect(gearset.pixelInset.width / 30, gearset.pixelInset.height / 1.15f, (Screen.width / 10), (Screen.width / 25));
	swipegear=false;
        park = false;
		
	}
	
	// Update is called once per frame
    void Update() {

        if (Input.touches.Length <= 0) {
        }
        else {
            for (int q = 0; q < Input.touchCount; q++) {
                // Every touch is tested on its own, so any finger over gearset can move the lever,
                // and pos1 holds the Began point of the latest such touch.
                if (gearset.HitTest(Input.GetTouch(q).position)) {
                    if (Input.GetTouch(q).phase == TouchPhase.Began) {
                        pos1 = Input.GetTouch(q).position;
                    }
                    if (Input.GetTouch(q).phase == TouchPhase.Ended) {
                        pos2 = Input.GetTouch(q).position;
                    }
                    if (Input.GetTouch(q).phase == TouchPhase.Moved) {

                        // Touch y grows upward, so a drop of 2 or more pixels from pos1 counts as
                        // a downward swipe. With pos1.y = 300, a touch at 297 sets the lower slot
                        // and swipegear true, while a touch at 303 restores the upper slot and
                        // sets it false.
                        if (pos1.y - Input.GetTouch(q).position.y >= 2) {

                            gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x, -(gearset.pixelInset.height / 15), (Screen.width / 10), (Screen.width / 25));
                            isdown = true;
                            isup = false;
                            swipegear = true;
                        }

                        if (pos1.y - Input.GetTouch(q).position.y <= -2) {
                            gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x, gearset.pixelInset.height / 1.15f, (Screen.width / 10), (Screen.width / 25));
                            isup = true;
                            isdown = false;
                            swipegear = false;
                        }

                    }
                }
            }
        }

        if (pos1.y - pos2.y >= gearset.pixelInset.height / 6) {
        }
      
        else if (pos1.y - pos2.y <= gearset.pixelInset.height / 6) {
        }

	}
	void OnMouseDown()
	{
	}
	
	void OnMouseUp()
	{
	}

    void OnGUI() {
	}
}
