using UnityEngine;

/// <summary>
/// Fades this renderer's material to opaque once startFade is received.
/// </summary>
public class BlackFadeMenu : MonoBehaviour {
	private Color c;
	private bool fade;

	// Use this for initialization
	void Start () {
		fade=false;
		c=GetComponent<Renderer>().material.color;
	}
	
	// Update is called once per frame
	void Update () {
		if(fade){
			// Alpha rises 0.05 per frame, so 20 frames from clear to opaque.
			c.a+=0.05f;
			GetComponent<Renderer>().material.color=c;
			if(c.a>=1){
				fade=false;
			}
		}
	}

	/// <summary>
	/// Moves the quad to local z 1 before fading in.
	/// </summary>
	void startFade(){
		transform.localPosition=new Vector3(0,0,1);
		fade=true;
	}
}
