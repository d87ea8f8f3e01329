/*
 * Adds no behaviour: the car carries it as an empty script.
 */
using UnityEngine;

public class WheelScript : MonoBehaviour {
	
}
