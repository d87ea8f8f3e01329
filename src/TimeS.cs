using UnityEngine;
using UnityEngine.UI;

public class TimeS : MonoBehaviour {

	public Text timer;
	public float Ctime;
	
	// Use this for initialization
	void Start () {
		timer.text = "0.00";
	}
	
	void Awake() {

		// Resets the time scale left at 0 by a frozen panel, since Awake runs before Start.
		Time.timeScale = 1.0F;
	}
	// Update is called once per frame
	void Update () {
		
		Ctime= Ctime +Time.deltaTime;
		int minutes = (int)(Ctime / 60);
		// For example, 125.7 seconds shows "2:05".
		int seconds = (int)(Ctime % 60);
		string now = string.Format ("{0:0}:{1:00}", minutes, seconds);
		timer.text = now;
		
	}







}
