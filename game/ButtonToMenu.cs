/*
 * loadMenu loads the scene named LoadMenu.
 */
using UnityEngine;

public class ButtonToMenu : MonoBehaviour {
	public void loadMenu(){
		Application.LoadLevel("LoadMenu");
	}
}
