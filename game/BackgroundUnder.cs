/*
 * When backUp is called, tweens this object's local y position to -3 over half a second.
 */
using UnityEngine;
using System;

[Serializable]
public class BackgroundUnder : MonoBehaviour
{
	public Transform player;
	
	public void Start()
	{
		
	}

	public void Update()
	{

	}
	
	public void backUp()
	{
		print("here");
		iTween.MoveTo(gameObject, iTween.Hash("y", -3, "time", 0.5f, "islocal", true));
	}
}
