using UnityEngine;
using System;

[Serializable]
public class bodyController : MonoBehaviour
{
	public bool grounded;
	
	public void Awake()
	{
		grounded = false;
	}

	public void Update()
	{
		
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		// Only layer 8 counts as ground for jumping and run speed.
		if(other.gameObject.layer == 8)
		{
			grounded = true;
		}
	}
	
	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if(other.gameObject.layer == 8)
		{
			grounded = false;
			// Leaving the ground clears the up and down force flags so the next contact starts
			// fresh.
			transform.parent.SendMessage("resetForces", SendMessageOptions.DontRequireReceiver);
		}
	}
}
