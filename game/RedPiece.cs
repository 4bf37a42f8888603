/*
 * A collectible keyed by its object name in PlayerPrefs. On its first hit it plays a sound if
 * sound is on, updates the HUD, and emits particles. It then disables its collider and first
 * child, records itself, and hides after 1.5 s.
 */
using UnityEngine;

public class RedPiece : MonoBehaviour {
	private HUD gameHUD;
	private bool destroyed;
	// Use this for initialization
	void Awake () {
		// A piece collected earlier deactivates itself at load. Destroy here is this class's own
		// method, which hides the object rather than deleting it.
		if (PlayerPrefs.GetInt(gameObject.name)==1) {
			Destroy();
		}else{
			gameHUD = GameObject.Find("HUD").GetComponent<HUD>();
			destroyed = false;
		}
	}
	void hit(){
		if (!destroyed) {
			playSound();
			destroyed = true;
			if (gameHUD!=null){
				gameHUD.addRed();
			}
			GetComponent<ParticleEmitter>().emit = true;
			GetComponent<Collider2D>().enabled = false;
			transform.GetChild(0).gameObject.SetActive(false);
			PlayerPrefs.SetInt(gameObject.name,1);
			Invoke("Destroy",1.5f);
		}
	}
	void playSound(){
		if (PlayerPrefs.GetInt("sound")==0) {
			AudioSource a = GetComponent<AudioSource>();
			a.Play();
		}
	}

	void Destroy(){
		gameObject.SetActive(false);
	}
}
