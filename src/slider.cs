/*
 * slide flips ReverseGear between 1 and -1 and sets CarControleScript torque: 80 when switching to
 * -1 and 50 when switching back to 1.
 */
using UnityEngine;

public class slider : MonoBehaviour {
	

	public static int ReverseGear=1;
	public static int ReverseFlag=1;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void slide(int q) {
		if (ReverseGear==1) {
			CarControleScript.topSpeed=0;
			CarControleScript.maxTorque=80;
			ReverseGear=-1;
			ReverseFlag=-1;
		}
		else {
			ReverseGear=1;
			CarControleScript.maxTorque=50;
			CarControleScript.topSpeed=0;
			ReverseFlag=-1;
		}
	}
}
