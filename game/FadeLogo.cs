using UnityEngine;

/// <summary>
/// Splash: waits 1.5 s, fades out, then loads the PreMenu scene.
/// </summary>
public class FadeLogo : MonoBehaviour {
	private Color c;
	private bool startFade;

	// Use this for initialization
	void Start () {
		startFade = false;
		c=GetComponent<Renderer>().material.color;
		Invoke ("fade", 1.5f);
	}

	void fade(){
		startFade = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(startFade){
			// Alpha drops 0.05 per frame, so about 20 frames from fully opaque.
			c.a-=0.05f;
			GetComponent<Renderer>().material.color=c;
			// startFade is cleared so the scene load is requested only once.
			if(c.a<=0){
				startFade=false;
				Application.LoadLevel("PreMenu");
			}
		}
	}
}
