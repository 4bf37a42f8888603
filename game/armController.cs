using UnityEngine;
using System;

[Serializable]
public class armController : MonoBehaviour
{
	// Use this for initialization
	public void Start()
	{
		  
	}

	public virtual void OnTriggerStay2D (Collider2D other)
	{
		// Contact on layer 10 pushes the player down each physics step while it lasts.
		if(other.gameObject.layer == 10)
			transform.parent.SendMessage("forceDown", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "piece") {
			transform.parent.GetComponent<PlayerController>().cont++;
			// Untagged at once, so the other limb touching it in the same step does not count it too.
			other.gameObject.tag = "Untagged";
			Destroy(other.gameObject);
			}
	}
	
}
