/*
 * Cycles five scene objects through start, middle and end markers with iTween, driven by next and
 * prev buttons. Start finds the markers and objects by name. OnGUI changes the static clickcount
 * and sets count to 2. The next Update then sends the current object to end, selects the new one
 * and sets count back to 1, and from then on each frame places it at middle.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rotate : MonoBehaviour {
	int count;
	/// <summary>
	/// Index into list, and static, so every Rotate instance shares it.
	/// </summary>
	public static int clickcount;
	RaycastHit hit = new RaycastHit ( );

	Ray ray = new Ray ( );
	GameObject f1;

	GameObject f2;
	GameObject f3;
	GameObject f4;
	GameObject f5;
	GameObject flight;
	GameObject start;

	GameObject middle;
	GameObject end;

	public GUIStyle prev;
	public GUIStyle next;

	static List<GameObject> list = null;



	void Start()
	{
		list = new List<GameObject> ( );
		count = 0;
		start = GameObject.Find ( "startPos" );
		middle = GameObject.Find ( "middlePos" );
		end = GameObject.Find ( "endPos" );



		f1 = GameObject.Find ( "flight1ug" );
		f2 = GameObject.Find ( "flight2ug" );
		f3 = GameObject.Find ( "flight3ug" );
		f4 = GameObject.Find ( "flight4ug" );
		f5 = GameObject.Find ( "flight5ug" );
		list.Add ( f1 );
		list.Add ( f2 );
		list.Add ( f3 );
		list.Add ( f4 );
		list.Add ( f5 );



		flight = list [0];
		count = 1;


	}

	void Update()
	{
		// Any object whose position equals end's goes back to start's position and rotation. The
		// bound 5 matches the five entries added in Start.
		for ( int i = 0; i < 5; i++ )
		{
			if ( list [i].transform.position == end.transform.position )
			{
				list [i].transform.position = start.transform.position;
				list [i].transform.rotation = start.transform.rotation;
			}
		}
		if ( count == 1 )
		{
			move ( );
			flight.transform.position = middle.transform.position;
		}
		if ( count == 2 )
		{
			iTween.MoveTo ( flight, iTween.Hash ( "x", end.transform.position.x, "y", end.transform.position.y, "z", end.transform.position.z, "time", 2.0f ) );
			// For example, pressing next at clickcount 0 sends list[0] to end and selects list[1].
			flight = list [clickcount];
			count = 1;
		}

	}

	void move()
	{
		iTween.MoveTo ( flight, iTween.Hash ( "x", middle.transform.position.x, "y", middle.transform.position.y, "z", middle.transform.position.z, "time", 2.0f ) );
	}

	void OnGUI()
	{
		// Next is drawn only while clickcount is below 4, and prev only while it is above 0, so
		// clickcount stays within 0 to 4 and indexes list safely.
		if ( clickcount < 4 && GUI.Button (
			         new Rect (
				         Screen.width / 1.125f,
				         Screen.height / 2.375f,
				         Screen.width / 14,
				         Screen.width / 14
			         ),
			         string.Empty, next ) )
		{
			clickcount++;
			count = 2;
		}
		if ( clickcount > 0 && GUI.Button (
			         new Rect (
				         Screen.width / 9,
				         Screen.height / 2.375f,
				         Screen.width / 14,
				         Screen.width / 14
			         ),
			         string.Empty, prev ) )
		{
			clickcount--;
			count = 2;
		}

	}
}
