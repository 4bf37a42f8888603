/*
 * On a stage event, locks the player's jump, moves textColor to targetPos and halves game speed.
 */
using UnityEngine;

public class SlowTime : MonoBehaviour {


	public GameObject textColor;
	public Vector3 targetPos;

	// Use this for initialization
	void Start () {
	}

	void eventActive(){
		GameObject.Find("Player").GetComponent<PlayerControl>().jumpLocked = true;
		textColor.transform.localPosition = targetPos;
		Time.timeScale=0.5f;
	}
}
