/*
 * Tweens the object's local y to 0 and back in an endless ping-pong loop at the inspector speed.
 * eventStart sets a flag.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {
	//variaveis
	public int posY1;
	public int posY2;
	private int targetPos;
	public int speed;
	Transform myTransform;
	Vector3 speedV;
	bool moving;

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject,iTween.Hash("y",0,"speed",speed,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}

	void eventStart(){
		moving = true;
	}
}
