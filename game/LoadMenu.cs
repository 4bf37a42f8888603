using UnityEngine;

public class LoadMenu : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		// Resets timeScale in case the previous scene left the game paused.
		Time.timeScale=1f;
			// The 1.5 s delay keeps the loading screen on view before the menu loads.
			Invoke ("load", 1.5f);
	}

	void load(){
		Application.LoadLevel ("Menu");
	}

}
