/*
 * On click, records an analytics event, starts the screen fade, and checks the saved play time
 * unless sleepingPills is 1. The first play stores the current time. Later plays compare now with
 * that time and may set TimeExpired and clear onSnooze. The Player is then stopped and the Level
 * scene loads after 1 s.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class PlayGame : MonoBehaviour {

	private bool firstPlay;
	DateTime lastDate;
	DateTime newDate;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("FirstPlay") == 0) {
			firstPlay = true;
		} else firstPlay = false;

	}

	//check if the player can play
	void click(){
		string myEvent = "playGame";
		IDictionary<string,object> eventData = new Dictionary<string,object>();
		eventData.Add("enterDoor",1);
		UnityAnalytics.CustomEvent(myEvent,eventData);

		GameObject.Find("QuadBlack").SendMessage("startFade");

		//if using sleeping pill always play
		if (PlayerPrefs.GetInt("sleepingPills")==1) {}
		else if (firstPlay) {
			saveTime();
		}else{
			lastDate = new DateTime(PlayerPrefs.GetInt("year"),PlayerPrefs.GetInt("month"),PlayerPrefs.GetInt("day"),PlayerPrefs.GetInt("hour"),PlayerPrefs.GetInt("minute"),PlayerPrefs.GetInt("second"));
			// Rebuilding now from its parts drops the milliseconds, so both dates have
			// whole-second precision.
			newDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,DateTime.Now.Hour,DateTime.Now.Minute,DateTime.Now.Second);

			TimeSpan howMuch = new TimeSpan(newDate.Ticks - lastDate.Ticks);
			int oldH = PlayerPrefs.GetInt("hour");

			// Two or more whole days apart, or a saved time in the future, always expires.
			if (howMuch.Days > 1 || howMuch.Days < 0) {	//if last play was more than 2 days, reset everything
				resetAndRestart();
			} else if (howMuch.Days == 1) {
				if (DateTime.Now.Hour >= oldH)
					resetAndRestart ();
				else if (oldH <= 16)
					resetAndRestart ();
				else {
					// The hour window is shifted by 8 and wraps past midnight. For example, saved
					// hour 20 becomes 28, then 4, so a current hour of 10 expires.
					oldH+=8;
					if (oldH>24) oldH -= 24;
					if (DateTime.Now.Hour >= oldH)
						resetAndRestart();
				}


			} else if (howMuch.Days == 0) {
				// For example, saved hour 9 becomes 17, so playing at hour 18 expires, while saved
				// hour 20 becomes 28 and hour 23 does not.
				oldH += 8;
				if (DateTime.Now.Hour > oldH) {
					if (oldH <= 24)
						resetAndRestart();
				}
			}
		}
		GameObject.Find("Player").SendMessage("stop",SendMessageOptions.DontRequireReceiver);
		Invoke ("load", 1f);
	}

	void resetAndRestart(){
		PlayerPrefs.SetInt ("TimeExpired", 1);
		PlayerPrefs.SetInt ("onSnooze", 0);
	}


	void load(){
		Application.LoadLevel ("Level");
	}
	//save last played time
	void saveTime(){
		PlayerPrefs.SetInt ("hour", DateTime.Now.Hour);
		PlayerPrefs.SetInt ("minute", DateTime.Now.Minute);
		PlayerPrefs.SetInt ("second", DateTime.Now.Second);
		PlayerPrefs.SetInt ("day", DateTime.Now.Day);
		PlayerPrefs.SetInt ("month", DateTime.Now.Month);
		PlayerPrefs.SetInt ("year", DateTime.Now.Year);
		PlayerPrefs.SetInt ("FirstPlay", 1);
	}
}
