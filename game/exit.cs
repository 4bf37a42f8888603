/*
 * Holds a destination for the player and applies it in two ways. requestPosition and doorPosition
 * may first switch world objects, play a door sound, and then send targetPos to the Player as
 * getTargetPos. requestPositionNow sets the Player's position directly.
 */
using UnityEngine;
using System;

[Serializable]
public class exit : MonoBehaviour
{
	public Vector2 targetPos;
	public bool enterPoint;
	public GameObject turnOff_1;
	public GameObject turnOff_2;
	public GameObject turnOff_3;
	public GameObject turnOn;
	public bool sound;
	
	public virtual void requestPosition()
	{
		if(enterPoint)
			activateWorld();
		doorSound();
		GameObject.Find("Player").SendMessage("getTargetPos", targetPos);
	}
	
	public virtual void doorPosition()
	{
		if(enterPoint)
			activateWorld();
		doorSound();
		GameObject.Find("Player").SendMessage("getTargetPos", targetPos);
	}
	
	public virtual void requestPositionNow()
	{
		// Only in scene index 2, the main camera is also asked to run applyRandomEffect before the
		// move.
		if(Application.loadedLevel == 2) 
			Camera.main.SendMessage("applyRandomEffect");
		GameObject.Find("Player").transform.position = targetPos;
	}
	
	public virtual void doorSound()
	{
		// Sound plays only when the stored sound preference is 0, which an unset key also returns,
		// and this exit has sound enabled.
		if(PlayerPrefs.GetInt("sound") == 0 && sound) {
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	
	public virtual void activateWorld()
	{
		// All three turnOff fields and turnOn must be assigned whenever enterPoint is set.
		if(turnOff_1.active) 
			turnOff_1.SetActive(false);
		if(turnOff_2.active) 
			turnOff_2.SetActive(false);
		if(turnOff_3.active) 
			turnOff_3.SetActive(false);
		turnOn.SetActive(true);
	}
}
