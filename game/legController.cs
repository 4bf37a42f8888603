using UnityEngine;
using System;

[Serializable]
public class legController : MonoBehaviour
{
	// Use this for initialization
	public void Start()
	{
		  
	}
	
	// Update is called once per frame
	public void Update()
	{
		  
	}
	 
	public virtual void OnTriggerStay2D (Collider2D other)
	{
		// Staying on layer 8 pushes the player up each physics step.
		if(other.gameObject.layer == 8)
			transform.parent.SendMessage("forceUp", SendMessageOptions.DontRequireReceiver);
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
