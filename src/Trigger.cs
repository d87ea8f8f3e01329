/*
 * Any trigger entry sets finishflag, after which OnGUI shows a button that loads CompleteScene.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	public bool finishflag;
	void OnTriggerEnter () {
		Debug.Log("You Win");
		finishflag = true;
	}
	
	void OnGUI(){
		if(finishflag){
			if(GUI.Button(new Rect(10,50,100,50),"Restart Game")){
				Debug.Log("Restart Button Pressed");
				Application.LoadLevel("CompleteScene");
			}
		}
	}
}
