/*
 * Shows a countdown on this object's TextMesh and ends play when it runs out. Start picks one of
 * three paths from PlayerPrefs. A saved expiry while not snoozing calls outOfTime after 3 s, the
 * sleepingPills flag shows fixed text, and otherwise updateClock runs after 1 s and then once a
 * minute. outOfTime fades the screen and stops the Player, and 2.5 s later bringAlarm shows the
 * alarm screen. Its buttons call snoozeClicked, sleepingPillsClicked or wakeUpClicked, and snooze
 * state lives in PlayerPrefs across the scene reloads they cause.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;
using UnityEngine.UI;
public class Clock : MonoBehaviour {
		private int minute;
		private string m;
		private DateTime lastDate;
		private DateTime newDate;
		/// <summary>
		/// Entry 0 is shown by outOfTime and entries 1, 2, 4 and 5 by bringAlarm; entry 2 needs a
		/// Button and a child t_snoozeCount holding a Text.
		/// </summary>
		public GameObject[] screenOutOfTime = new GameObject[6];
		public GameObject fade;
		public AudioClip alarmSound;
		private bool onSnooze;
		private int snoozeMinutes;
		private int snoozeCount;

		private string textSnooze;

		void Start () {
				if(Application.systemLanguage==SystemLanguage.Portuguese){
						textSnooze="Soneca";
				}else if(Application.systemLanguage==SystemLanguage.Spanish){
						textSnooze="Dormitar";
				}else{
						textSnooze="Snooze";
				}

				snoozeCount = PlayerPrefs.GetInt ("snoozeCount");
				// Falls back to 10 minutes when the key was never saved.
				snoozeMinutes = PlayerPrefs.GetInt ("snoozeMinutes", 10);
				if (PlayerPrefs.GetInt ("onSnooze") == 1) {
						onSnooze = true;
				} else {
						onSnooze = false;
				}

				if (PlayerPrefs.GetInt ("TimeExpired") == 1 && !onSnooze) {
						Invoke ("outOfTime", 3f);
				} else if (PlayerPrefs.GetInt ("sleepingPills") == 1) {
						fixedClock ();
				} else {
						Invoke ("updateClock", 1f);
				}



		}

		/// <summary>
		/// Reports the text currently on the clock as timeLeft in a gameComplete analytics event;
		/// EndGame sends this message to the object named t_time.
		/// </summary>
		void sendTimeStat(){

				var eventName = "gameComplete";
				var parameters = new Dictionary<string,object>
				{

						{"timeLeft",gameObject.GetComponent<TextMesh>().text}

				};
	
				UnityAnalytics.CustomEvent(eventName,parameters);
	
		}

		public void checkSound(){
				if(PlayerPrefs.GetInt("sound")==0){
						AudioSource a = GetComponent<AudioSource>();
						a.Play();
				}
		}


		void fixedClock(){
				gameObject.GetComponent<TextMesh> ().text="9*99";

		}

		void updateClock () {
				string h;


				// Each tick takes a minute off the saved snooze time and shows it as 0*MM.
				// Starting from 10, the first tick shows 0*09, the tenth shows 0*00 and the
				// eleventh reaches -1 and ends play. The value is saved so a reload continues from
				// it.
				if (onSnooze) {
						print ("on snooze!!");
						snoozeMinutes--;
						h="0";
						minute = snoozeMinutes;
						if (minute < 10) {
								m = "0" + minute.ToString ();
						} else {
								m = minute.ToString ();
						}
						PlayerPrefs.SetInt ("snoozeMinutes", snoozeMinutes);
						if (snoozeMinutes < 0) {

								outOfTime ();
								return;
						}
				}else {
						// Elapsed time runs from the start moment, saved in PlayerPrefs as
						// separate year to second fields, to the current local time in whole
						// seconds.
						lastDate= new DateTime(PlayerPrefs.GetInt ("year"), PlayerPrefs.GetInt ("month"), PlayerPrefs.GetInt ("day"), PlayerPrefs.GetInt ("hour"), PlayerPrefs.GetInt ("minute"), PlayerPrefs.GetInt ("second"));
						newDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);

						TimeSpan totalTime = newDate - lastDate;
					
						// Counts down from 7:59. For example, 3 h 20 m elapsed shows "4*39". Whole
						// days count as 24 hours each, so a day or more has run out.
						h =(7-(int)totalTime.TotalHours).ToString();
						minute=59-totalTime.Minutes;
				
						if (minute < 10) {
								m = "0" + minute.ToString ();
						} else {
								m = minute.ToString ();
						}
				
						// Play ends at 8 or more whole hours, or at 7 or more hours with the
						// minutes part at 59. For example, 7 h 58 m still shows 0*01, but 7 h 59 m
						// ends play.
						if (((7-(int)totalTime.TotalHours) <= 0 && (59-totalTime.Minutes) <= 0) || ((7-(int)totalTime.TotalHours)<=-1)) {
				
								outOfTime ();
								return;
						}
				}
				gameObject.GetComponent<TextMesh>().text = h+"*"+m;
				// Re-arms itself once a minute until the time runs out.
				Invoke ("updateClock", 60f);
		}

		/// <summary>
		/// Time.timeScale is set to 1 so the delayed bringAlarm Invoke, which runs on scaled time,
		/// still fires.
		/// </summary>
		void outOfTime(){
				if(PlayerPrefs.GetInt("noAds")!=1){
					GameObject.Find ("Ad").SendMessage ("hideBanner");
				}
				fade.SetActive(true);
				fade.GetComponent<FadeEndGame> ().fadeFast();
				screenOutOfTime [0].SetActive (true);
				screenOutOfTime [0].GetComponent<Animator> ().SetInteger ("fade", 1);
				GameObject.Find ("Player").SendMessage ("stop");
	
				if(PlayerPrefs.GetInt("sound")==0){
						
					
						AudioSource a = GetComponent<AudioSource>();
						a.clip = alarmSound;
						a.Play();
				}
				Time.timeScale = 1f;
				Invoke ("bringAlarm", 2.5f);



		}
	
		/// <summary>
		/// Clears the saved snooze so a reload does not resume the snooze countdown. The snooze
		/// button shows the remaining count and is disabled when none are left.
		/// </summary>
		void bringAlarm(){
				fade.GetComponent<FadeEndGame> ().fadeBack();
				Time.timeScale=1f;
				screenOutOfTime [1].SetActive (true);
				screenOutOfTime [2].SetActive (true);
				screenOutOfTime [4].SetActive (true);
				screenOutOfTime [5].SetActive (true);
				PlayerPrefs.SetInt("onSnooze", 0);
				PlayerPrefs.SetInt("snoozeMinutes", 0);
				if (snoozeCount > 0) {
						screenOutOfTime [2].transform.FindChild ("t_snoozeCount").GetComponent<Text>().text = textSnooze+" (" + snoozeCount.ToString () + ")";
				} else {
						screenOutOfTime [2].GetComponent<Button>().interactable=false;
						screenOutOfTime [2].transform.FindChild ("t_snoozeCount").GetComponent<Text>().text = textSnooze+" (0)";

				}
				GameObject.Find ("buttonsManager").SendMessage ("lockBack");


		}


	/// <summary>
	/// Uses one snooze, for example 3 becomes 2, saves a fresh 10-minute snooze and reloads the
	/// scene. Start then takes the counting path with onSnooze set.
	/// </summary>
	public void snoozeClicked(){
		onSnooze = true;


		snoozeCount--;
		PlayerPrefs.SetInt ("snoozeCount", snoozeCount);
		PlayerPrefs.SetInt ("onSnooze", 1);
		PlayerPrefs.SetInt ("snoozeMinutes", 10);
		
		Application.LoadLevel (Application.loadedLevel);
	}

		/// <summary>
		/// After the reload, Start sees this flag and shows the fixed text instead of counting.
		/// </summary>
		public void sleepingPillsClicked(){
				PlayerPrefs.SetInt ("sleepingPills",1);
				Application.LoadLevel (Application.loadedLevel);
		}

		public void wakeUpClicked(){
			resetGame();
	}

	void resetGame(){
			GameObject.Find ("Settings").GetComponent<GameSettings> ().resetGame ();
			Application.LoadLevel("LoadMenu");

	}

		void Update(){
		}
}
