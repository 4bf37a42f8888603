/*
 * Moves the object named Player to the fixed point (-36, 45, 0) when clicked.
 */
using UnityEngine;

public class BackMenu : MonoBehaviour {
	void click(){
		GameObject.Find("Player").transform.position= new Vector3(-36, 45, 0);
	}
}
