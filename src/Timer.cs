/*
 * Counts timerended down while starttime is set; at zero it clears stop and starttime, and OnGUI
 * shows the seconds left.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public static bool starttime;
	public float timerended=120;
	public static bool stop=true;
	public GUIStyle style;
	public Font font;


	void Update () {
		if(starttime)
			timerended -= Time.deltaTime;
		
		if(timerended <=0){
			
			stop=false;
			// With 1 left, the next Update sets stop back to true, so stop is false for only one
			// frame.
			timerended=1;
			starttime=false;
			
		}
		else
		{
			stop=true;
		}
		
	}
	
	
	void Start () {
		style.normal.textColor = Color.red;
		style.fontSize = 60;
		style.fontStyle = FontStyle.BoldAndItalic;
		
	}
	
	void OnGUI() {
		if (!collision.hide) {
			GUI.skin.box.font = font;
			GUI.Box(new Rect(10, 80, 40, 40), timerended.ToString("0"), style);
			GUI.color = Color.red;
		}
	}
}
