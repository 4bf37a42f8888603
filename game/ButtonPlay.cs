/*
 * Click loads the scene named Level.
 */
using UnityEngine;

public class ButtonPlay : MonoBehaviour {
	void Click(){
		Application.LoadLevel("Level");
	}
}
