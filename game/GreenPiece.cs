/*
 * A collectible that, when hit the first time, plays a sound and calls the HUD's addGreen. It then
 * emits particles, turns off its collider and sprite child, and stores 1 under its own name in
 * PlayerPrefs. Because of that key, later loads deactivate it straight away in Awake.
 */
using UnityEngine;

public class GreenPiece : MonoBehaviour {
	private HUD gameHUD;
	private bool destroyed;
	
	void Awake(){
		if(PlayerPrefs.GetInt(gameObject.name)==1){
			Destroy ();
		}else{
			gameHUD = GameObject.Find ("HUD").GetComponent<HUD>();
			destroyed=false;
		}
	}
	
	void hit(){
		if(!destroyed){
			destroyed=true;
			playSound ();
			if(gameHUD != null){
				gameHUD.addGreen();
			}
			//particulas
			GetComponent<ParticleEmitter>().emit = true;
			//Collider
			GetComponent<Collider2D>().enabled=false;
			//Sprite
			transform.GetChild(0).gameObject.SetActive(false);
			//Save local state	
			PlayerPrefs.SetInt(gameObject.name, 1);
			// The 1.5 s delay lets the particles play before the object is deactivated.
			Invoke ("Destroy", 1.5f);
		}
		
	}

	void playSound(){
		if(PlayerPrefs.GetInt("sound")==0){
			AudioSource a = GetComponent<AudioSource>();
			a.Play();
		}
	}
	
	void Destroy(){
		gameObject.SetActive(false);
	}
}
