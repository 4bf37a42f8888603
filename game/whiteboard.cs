using UnityEngine;
using System;

/// <summary>
/// The board that waits for the player between worlds. A click while it waits sends the blackboard
/// back to clear; setNext brings it back where it stood at the start.
/// </summary>
[Serializable]
public class whiteboard : MonoBehaviour
{
	private Vector3 startPos;
	private bool waiting;

	public void Start(){
		startPos = transform.position;
		waiting = true;
	}

	public void Click(){
		// Only the first Click while it waits counts.
		if(waiting){
			waiting = false;
			GameObject.Find("blackboard").SendMessage("FadeBlack");
		}
	}

	public void setNext(){
		transform.position = startPos;
		waiting = true;
	}

	public void showAd(){
		if(PlayerPrefs.GetInt("noAds")!=1)
			GameObject.Find("Ad").SendMessage("showBanner");
	}
}
