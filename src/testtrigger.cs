/*
 * Handles 2D trigger enter, exit and stay events without any effect.
 */
using UnityEngine;

public class testTrigger : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D collider){

	}

	void OnTriggerExit2D(Collider2D collider){
	}
	
	void OnTriggerStay2D(Collider2D collider){
		if (Input.GetMouseButtonUp(0)) {
		}
	}
}
