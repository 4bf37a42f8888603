/*
 * On eventActive, resets saved progress and loads the LoadMenu scene.
 */
using UnityEngine;

public class EndGame2 : MonoBehaviour {


	void eventActive(){
		GameObject.Find("Settings").GetComponent<GameSettings>().resetGame();
		Application.LoadLevel("LoadMenu");
	}
}
