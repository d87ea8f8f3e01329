using UnityEngine;

public class d4 : MonoBehaviour {
	
	public static float Distance;
	public Transform target;
	
	// Update is called once per frame
	void Update () {
		
		// Refreshed every frame for ParkingChecker to read.
		Distance = Vector3.Distance (transform.position, target.position);
		
	}
}
