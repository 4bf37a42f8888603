using UnityEngine;
using System;

[Serializable]
public class bodyController : MonoBehaviour
{
	public bool grounded;
	// Ground boxes touched now, so stepping from one onto the next keeps the feet grounded.
	private int grounds;
	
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
			grounds++;
			grounded = true;
		}
	}
	
	public virtual void OnTriggerExit2D (Collider2D other)
	{
		if(other.gameObject.layer == 8)
		{
			grounds--;
			grounded = grounds > 0;
			// Leaving the ground clears the up and down force flags so the next contact starts
			// fresh.
			transform.parent.SendMessage("resetForces", SendMessageOptions.DontRequireReceiver);
		}
	}
}
