/*
 * Reads up to two touches each frame against two screen rectangles; one sets the held state and
 * the other sets handbreak. Any touch also starts Timer. touching is true unless a press in the
 * held rectangle is still down.
 */
using UnityEngine;

public class touching1 : MonoBehaviour {
	public Vector2 direction ;
	public bool directionChosen = true;
	public static bool touching;
	public static bool handbreak;
	public bool IsTouchHeld =false;
	private CarControleScript carScript;
	private WheelScript move;
	
	void Start () {
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		carScript = (CarControleScript) transform.root.gameObject.GetComponent("CarControleScript");
		move = (WheelScript)transform.root.gameObject.GetComponent("WheelScript");
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// Touch positions start at the bottom-left, so both rectangles lie along the bottom edge.
		// On a 1920-wide screen the brake spans x 1570 to 1954 and rect spans 1770 to 2154, and
		// the overlap goes to rect because it is tested first.
		Rect brakerect = new Rect(Screen.width - 350, 0, Screen.width/5, Screen.height/5);
		
		Rect rect = new Rect(Screen.width - 150, 0, Screen.width/5, Screen.height/5);
		if (Input.touchCount > 0) {
			Timer.starttime=true;
			Touch firstFinger = Input.GetTouch (0);
			Vector2 P= Input.GetTouch(0).position; 
			if(rect.Contains(P)){
				switch (firstFinger.phase) {
				case TouchPhase.Began:
					directionChosen = false;
					IsTouchHeld=true;
					handbreak=false;
					break;
					
					
				case TouchPhase.Ended:
					directionChosen = true;
					IsTouchHeld=false;
					handbreak=false;
					break;
				}
			}
			else if(brakerect.Contains(P))
			{
				// handbreak stays true until a Began or Ended inside rect clears it.
				handbreak=true;
			}
		}
		

		// The second finger runs the same tests, so it can overwrite what the first finger set
		// this frame.
		if (Input.touchCount > 1) {
			Timer.starttime=true;
			Touch secondFinger = Input.GetTouch (1);
			Vector2 P = Input.GetTouch(1).position; 
			if(rect.Contains(P)){
				switch (secondFinger.phase) {
				case TouchPhase.Began:
					
					directionChosen = false;
					IsTouchHeld=true;
					handbreak=false;
					break;
					
					
					
				case TouchPhase.Ended:
					directionChosen = true;
					handbreak=false;
					IsTouchHeld=false;
					break;
				}	
			}
			else if(brakerect.Contains(P))
			{
				handbreak=true;
			}
			
		}

		// This script always changes directionChosen and IsTouchHeld together, so touching is
		// false only between a Began and an Ended inside rect; a finger lifted outside rect keeps
		// it false.
		if(directionChosen||!IsTouchHeld)
			touching=true;
		else
			touching=false;
			
	}
}
