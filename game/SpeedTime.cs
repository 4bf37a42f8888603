/*
 * Undoes the slowed stage event: unlocks the jump, pushes textColor 500 units back on z, restores
 * normal speed and records this color in PlayerPrefs.
 */
using UnityEngine;

public class SpeedTime : MonoBehaviour {


	public GameObject textColor;
	public string color;
	public GameObject exitHub;

	// Use this for initialization
	void Start () {
	}

	void eventActive(){
		GameObject.Find("Player").GetComponent<PlayerControl>().jumpLocked = false;
		textColor.transform.localPosition += new Vector3(0,0,-500);
		Time.timeScale=1f;
		
		PlayerPrefs.SetInt(color,1);
		
		// Once all four colors are recorded, exitHub is hidden.
		if(PlayerPrefs.GetInt("RedText")==1 && PlayerPrefs.GetInt("BlueText")==1 && 
		   PlayerPrefs.GetInt("GreenText")==1 && PlayerPrefs.GetInt("YellowText")==1){
			exitHub.SetActive(false);
		}
	}
}
