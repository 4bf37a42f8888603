/*
 * eventActive sends eventStart to targetObject; animStart, for example, reacts by playing its
 * animation.
 */
using UnityEngine;
using System;

[Serializable]
public class StageEvent : MonoBehaviour
{
	public GameObject targetObject;
	
	// Use this for initialization
	void Start()
	{
		  
	}
	
	public void eventActive()
	{
		targetObject.SendMessage("eventStart",SendMessageOptions.DontRequireReceiver);
	}
}
