/*
 * Moves this object endlessly up and down between its local start height and targetPos at constant
 * speed.
 */
using UnityEngine;
using System;

[Serializable]
public class MovingPlatformTween : MonoBehaviour
{
	public float speed;
	public int targetPos;
	
	public void Start()
	{
		iTween.MoveTo(gameObject, iTween.Hash("y", targetPos, "speed", speed, "islocal", true, "looptype", "pingPong", "easetype", "linear"));
	}
}
