/*
 * teleportTo moves the Player object to targetPos, then ignores further calls for one second until
 * resumeWork re-enables it.
 */
using UnityEngine;
using System;

[Serializable]
public class Portal : MonoBehaviour
{
	public Vector2 targetPos;
	public bool working;
	
	public void Start()
	{
		working = true;
	}
	
	public void teleportTo()
	{
		if(working) {
			working = false;
			GameObject.Find("Player").transform.position = targetPos;
			Invoke("resumeWork", 1.0f);
		}
	}
	
	public void resumeWork()
	{
		working = true;
	}
}
