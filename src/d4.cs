using UnityEngine;

public class d4 : MonoBehaviour {
	
	public static float o;
	public Transform target;
	
	// Update is called once per frame
	void Update () {
		
		// Refreshed every frame for ParkingChecker to read.
		o = Vector3.Distance (transform.position, target.position);
		
	}
}
