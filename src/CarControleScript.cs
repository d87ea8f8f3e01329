using UnityEngine;

public class CarControleScript : MonoBehaviour {
	
	// Set by slider when the gear changes.
	public static float topSpeed;
	public static float maxTorque;
}
