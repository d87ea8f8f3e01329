using UnityEngine;

public class quit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Escape is the Android back button; this quits with no prompt.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
}
