/*
 * Fades the object's material out, then destroys it.
 */
using UnityEngine;

public class WhiteFadeMenu : MonoBehaviour {
	private Color c;
	
	void Start(){
		c= GetComponent<Renderer>().material.color;
	}
	
	void Update(){
		// The step is per frame, not per second: alpha 1 reaches 0 after 20 frames.
		c.a-=0.05f;
		GetComponent<Renderer>().material.color= c;
		if(c.a<=0){
			Destroy(gameObject);
		}
	}
}
