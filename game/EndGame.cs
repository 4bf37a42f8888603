/*
 * On eventActive, stops the Player's fall, zooms the camera, hides the pause button, sends the
 * time stat, then destroys itself.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {

	void eventActive(){
		GameObject.Find ("Player").SendMessage ("stopFall");
		Camera.main.SendMessage("zoomIn");
		GameObject.Find ("PauseButton").SetActive(false);

		GameObject.Find ("t_time").SendMessage ("sendTimeStat", SendMessageOptions.DontRequireReceiver);

		Destroy(gameObject);
	}


}
