/*
 * Toggles a pause overlay. Pausing hides the ad banner unless noAds is 1, freezes time and fades
 * the overlay in, and bringText then swaps in the menu buttons. Resuming reverses this, and
 * moveAway unfreezes time only after the fade-out finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {
	private bool paused;
	public GameObject t_paused;

	//pause itens
	public GameObject b_quit;
	public GameObject b_menu;
	public GameObject b_rate;
	public GameObject b_moreGames;
	public GameObject b_sound;
	public GameObject b_pause;
	public GameObject b_resume;

	// Use this for initialization
	void Start () {
	
	}
	//toggle pause
	public void PauseGame(){
		if (!paused) {
			PauseIn ();
			paused = true;
			// With timeScale at 0, the fades below need ignoretimescale, or they would never
			// progress.
			Time.timeScale = 0;
		} else {
			PauseOut();
		}
	}

	void PauseIn(){
		//when pausing do not show ads
		if (PlayerPrefs.GetInt("noAds")!=1) GameObject.Find("Ad").SendMessage("hideBanner");

		transform.position = new Vector3(-103,1,2);
		// bringText runs when the 0.3 s fade to 75% alpha completes, so the buttons appear only
		// once the overlay is visible.
		iTween.FadeTo(gameObject,iTween.Hash("a",.75f,"time",.3f,"ignoretimescale",true,"onComplete","bringText"));
	}
	
	void PauseOut(){
		//show ad again
		if (PlayerPrefs.GetInt("noAds")!=1) GameObject.Find("Ad").SendMessage("showBanner");

		b_pause.SetActive(true);
		b_resume.SetActive(false);
		b_quit.SetActive(false);
		b_sound.SetActive(false);
		b_rate.SetActive(false);
		b_moreGames.SetActive(false);

		// Pushes the paused text 500 units back on z so it leaves view before the overlay fades
		// out.
		t_paused.transform.position += new Vector3(0,0,500);
		iTween.FadeTo(gameObject,iTween.Hash("a",0f,"time",.3f,"ignoretimescale",true,"onComplete","moveAway"));
	}
	//bring texts to help pause exit
	void bringText(){
		t_paused.transform.position = transform.position - new Vector3(0,0,2);
		b_pause.SetActive(false);
		b_resume.SetActive(true);
		b_quit.SetActive(true);
		b_rate.SetActive(true);
		b_sound.SetActive(true);
		b_moreGames.SetActive(true);
	}
	//remove pause objects from screen
	void moveAway(){
		// paused clears and time resumes only here, after the fade-out completes.
		transform.position = new Vector3(-103,1,500);
		paused = false;
		Time.timeScale = 1;
	}
}
