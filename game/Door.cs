/*
 * requestPosition passes targetPos to the Player's PlayerControl.getTargetPos.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	public Vector2 targetPos;

	void requestPosition(){
		GameObject.Find ("Player").GetComponent<PlayerControl> ().getTargetPos (targetPos);
	}

}
