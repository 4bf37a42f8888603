/*
 * Blinks its mesh renderer: each pass shows it at 0.1 s, hides it at 0.3 s, shows it at 0.4 s and
 * hides it at 0.5 s, then schedules itself again after blinkDelay.
 */
using UnityEngine;

public class InvisiblePlatform : MonoBehaviour {
	private bool on;
	private float blinkDelay;
	// Use this for initialization
	void Start () {
		on = false;
		blinkRoutine ();
		// Drawn once, between 2.7 and 4.7 seconds.
		blinkDelay = Random.Range (2.7f, 4.7f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void blinkRoutine(){
		Invoke ("appear", 0.1f);
		Invoke ("vanish", 0.3f);
		Invoke ("appear", 0.4f);
		Invoke ("vanish", 0.5f);
		Invoke ("blinkRoutine", blinkDelay);
	}

	void vanish(){
		GetComponent<MeshRenderer>().enabled = false;
	}
	void appear(){
		GetComponent<MeshRenderer>().enabled = true;
	}
}
