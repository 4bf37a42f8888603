/*
 * Owns the progress stored in PlayerPrefs. On a first run, detected by firstBoot reading 0, Awake
 * saves three snooze uses, no active snooze and a 10-minute snooze length, then sets firstBoot.
 * resetGame restores those values and zeroes the colour counts, completion and text flags, every
 * collected-piece key, the saved start time and the FirstPlay and TimeExpired flags.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {
	void Awake(){
		if(PlayerPrefs.GetInt ("firstBoot") == 0){
			saveInitialSettings();
			PlayerPrefs.SetInt ("firstBoot",1);
		}else{
			loadSettings();
		}
		// Keeps this object across scene loads so later scenes can still find it and call
		// resetGame.
		DontDestroyOnLoad (this);
	}

	void saveInitialSettings(){
		PlayerPrefs.SetInt ("snoozeCount", 3);
		PlayerPrefs.SetInt ("onSnooze", 0);
		PlayerPrefs.SetInt ("snoozeMinutes", 10);

	}
	
	void loadSettings(){

	}

	public void resetGame(){
		PlayerPrefs.SetInt ("snoozeCount", 3);
		PlayerPrefs.SetInt ("onSnooze", 0);
		PlayerPrefs.SetInt ("snoozeMinutes", 10);
		PlayerPrefs.SetInt ("blueCount", 0);
		PlayerPrefs.SetInt ("redCount", 0);
		PlayerPrefs.SetInt ("greenCount", 0);
		PlayerPrefs.SetInt ("yellowCount", 0);
		PlayerPrefs.SetInt ("BlueComplete",0);
		PlayerPrefs.SetInt ("GreenComplete",0);
		PlayerPrefs.SetInt ("RedComplete",0);
		PlayerPrefs.SetInt ("YellowComplete",0);
		PlayerPrefs.SetInt ("BlueText",0);
		PlayerPrefs.SetInt ("GreenText",0);
		PlayerPrefs.SetInt ("RedText",0);
		PlayerPrefs.SetInt ("YellowText",0);

		string pickupName;
		// Piece keys are a colour name plus 1 to 100, e.g. Blue1 to Blue100; the piece scripts
		// save their object name under such keys when collected.
		for(int i=1;i<=100;i++){
			pickupName="Blue"+i.ToString();
			PlayerPrefs.SetInt(pickupName, 0);
		}

		for(int i=1;i<=100;i++){
			pickupName="Green"+i.ToString();
			PlayerPrefs.SetInt(pickupName, 0);
		}
		
		for(int i=1;i<=100;i++){
			pickupName="Yellow"+i.ToString();
			PlayerPrefs.SetInt(pickupName, 0);
		}
		
		for(int i=1;i<=100;i++){
			pickupName="Red"+i.ToString();
			PlayerPrefs.SetInt(pickupName, 0);
		}

		PlayerPrefs.SetInt ("hour", 0);
		PlayerPrefs.SetInt ("minute",0);
		PlayerPrefs.SetInt ("second",0);
		PlayerPrefs.SetInt ("day", 0);
		PlayerPrefs.SetInt ("month",0);
		PlayerPrefs.SetInt ("year",0);
		PlayerPrefs.SetInt ("FirstPlay",0);
		PlayerPrefs.SetInt ("TimeExpired",0);

	}
}
