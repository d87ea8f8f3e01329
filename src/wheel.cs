/*
 * Draws a steering-wheel texture and turns finger drags on it into an angle clamped to plus or
 * minus maximumAngle. GetAngle returns that angle divided by maximumAngle, a value from -1 to 1.
 * Update either follows the finger that began inside the wheel or, when no finger holds it, turns
 * the angle back toward zero at wheelFreeSpeed degrees per second.
 */
using UnityEngine;


public enum wheelType { Steer , SteerAndMotor , Motor , JustAWheel };

public class wheel : MonoBehaviour {
	
	//Sensitivity
	public float wheelSize = 256;
	public Vector2 deltaPivot = Vector2.zero;
	public float wheelFreeSpeed = 400;
	public Texture2D wheelTexture;

	
	//Control Variables
	private bool wheelBeingHeld= false;
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	[System.NonSerialized]
	private static float wheelAngle;
	private float wheelTempAngle;
	private int touchId = -1;

	//For Access
	[System.NonSerialized]
	public static float maximumAngle = 360;
	
	
	// Use this for initialization
	void Start () {
		wheelBeingHeld = false;
		wheelPosition = new Rect(30, (Screen.height - wheelSize) -35, wheelSize, wheelSize);
		// GUI rectangles count y from the top but touches count it from the bottom, so the
		// centre's y is flipped here, and touch y is flipped before the wheelPosition test.
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width*0.5f,Screen.height - wheelPosition.y - wheelPosition.height*0.5f);
		wheelAngle=0;
	}
	
	public static float GetAngle () {
		return wheelAngle / maximumAngle;
	}
	
	void  OnGUI () {
		if (!collision.hide) {
			Matrix4x4 oldMatrix = GUI.matrix;
			GUIUtility.RotateAroundPivot(wheelAngle, wheelPosition.center + deltaPivot);
			GUI.DrawTexture(wheelPosition, wheelTexture);
			GUI.matrix = oldMatrix;
		}
	}
	
	void  Update () {
		if (wheelBeingHeld) {
			Vector2 locTouch = new  Vector2();
			foreach (  var touch in Input.touches )
			{if (touch.fingerId == touchId) {
				locTouch = touch.position;
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					wheelBeingHeld = false;
			}}
			
			// Vector2.Angle is unsigned, from 0 to 180 away from straight up, so the finger's side
			// of the centre supplies the sign: right of centre adds the change and left subtracts
			// it.
			float locTouchAngle = Vector2.Angle(Vector2.up,locTouch - wheelCenter);
			
			if(Vector2.Distance(locTouch, wheelCenter) > 20.0f)
			{
				if(locTouch.x > wheelCenter.x)
					wheelAngle +=  locTouchAngle - wheelTempAngle;
				else
					wheelAngle -=  locTouchAngle - wheelTempAngle;
			}
			
			if (wheelAngle > maximumAngle)
				wheelAngle = maximumAngle;
			else if (wheelAngle < -maximumAngle)
				wheelAngle = -maximumAngle;

			
			wheelTempAngle = locTouchAngle;
		}
		else {
			// Finds Finger on Wheel
			foreach ( var touch in Input.touches ) 
				if (touch.phase == TouchPhase.Began)
					if (wheelPosition.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y)))
					{	
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up,touch.position - wheelCenter);
						touchId = touch.fingerId;
					}
			
			if ( !Mathf.Approximately(0,wheelAngle) ) {
				// At 400 degrees per second and 60 frames per second, each frame removes about 6.7
				// degrees, and a remainder smaller than that snaps to zero.
				float maxAngle = wheelFreeSpeed * Time.deltaTime;
				
				if (Mathf.Abs(maxAngle) > Mathf.Abs(wheelAngle))
					wheelAngle = 0;
				else if (wheelAngle > 0)
					wheelAngle -= maxAngle;
				else
					wheelAngle += maxAngle;
			}
		}
	}
}
