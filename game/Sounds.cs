using UnityEngine;

public class Sounds : MonoBehaviour {
	public AudioClip click;
	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void soundClick(){
		// A stored value of 0, including the unset default, means sound is on.
		if(PlayerPrefs.GetInt("sound")==0)
		{
			audio.clip=click;
			audio.Play();
		}
	}
}
