using UnityEngine;

public class ParkingChecker : MonoBehaviour {
	
	public Transform target;
	public static float Distance;
	public static bool IsParked;
	
	// Update is called once per frame
	void Update () {
		
		// Distance from this object to its target; the parked test also needs both trackers and
		// d4.Distance within 1.1.
		Distance = Vector3.Distance (transform.position, target.position);
		if(Distance<=1.1f&&DistanceTrackerOne.Distance<=1.1f&&DistanceTrackerTwo.Distance<=1.1f&&d4.Distance<=1.1f)
		{
			
			IsParked=true;
		}
		
		
		
		else
		{ IsParked=false;
		}
	}
}
