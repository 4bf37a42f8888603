using UnityEngine;
using System;

[Serializable]
public class animStart : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		  
	}
	
	public void eventStart()
	{
		GetComponent<Animation>().Play();
	}
}
