/*
 * A collectible piece whose pickup is stored in PlayerPrefs under the object's name, so a
 * collected piece stays hidden in later loads.
 */
using UnityEngine;

public class YellowPiece : MonoBehaviour {
	private HUD gameHUD;
	private bool destroyed;
	
	void Awake(){
		if(PlayerPrefs.GetInt(gameObject.name)==1){
			Destroy();
		}
		else{
			gameHUD = GameObject.Find("HUD").GetComponent<HUD>();
			destroyed = false;
		}
	}

	void hit(){
		// The flag stops a repeated hit message from counting the piece twice.
		if(!destroyed){
			destroyed=true;
			
			playSound();
			
			if(gameHUD!=null){
				gameHUD.addYellow();
			}

			GetComponent<ParticleEmitter>().emit = true;
			GetComponent<Collider2D>().enabled=false;
			transform.GetChild(0).gameObject.SetActive(false);
			
			PlayerPrefs.SetInt(gameObject.name, 1);
			// Deactivation waits 1.5 seconds, leaving time for the particles and sound to play.
			Invoke("Destroy", 1.5f);
		}
	}
	
	void playSound(){
		if(PlayerPrefs.GetInt("sound")==0){
			AudioSource sound = GetComponent<AudioSource>();
			sound.Play();
		}
	}
	
	void Destroy(){
		gameObject.SetActive(false);
	}
}
