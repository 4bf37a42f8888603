/*
 * Starts or stops the attached AudioSource and swaps the button sprite to match. The choice is
 * stored under PlayerPrefs "sound", where 0 means on and 1 means off.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	private bool soundOn;
	public Sprite image_soundOn;
	public Sprite image_soundOff;
	public GameObject b_sound;

	// Use this for initialization
	void Start () {
		// An unset key reads as 0, so music is on at first launch.
		if (PlayerPrefs.GetInt("sound") == 0)
			turnMusicOn ();
		else
			turnMusicOff ();
	}

	void turnMusicOn(){
		GetComponent<AudioSource>().Play();
		soundOn = true;
		b_sound.GetComponent<UnityEngine.UI.Image>().sprite = image_soundOn;
		PlayerPrefs.SetInt("sound",0);
	}
	void turnMusicOff(){
		GetComponent<AudioSource>().Stop();
		soundOn = false;
		b_sound.GetComponent<UnityEngine.UI.Image>().sprite = image_soundOff;
		PlayerPrefs.SetInt("sound",1);
	}
	//toggle music on off
	public void clickSound(){
		if (soundOn) turnMusicOff();
		else turnMusicOn();
	}
}
