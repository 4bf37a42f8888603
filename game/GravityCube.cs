/*
 * Update sets the rigidbody's velocity from device tilt times deltaTime times 70. gravityShift and
 * gravityShiftLeft re-invoke each other every 3 s, setting velocities that the next Update
 * overwrites.
 */
using UnityEngine;

public class GravityCube : MonoBehaviour {
	private Vector3 gravity = new Vector3(0,-1,0);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Rigidbody>().velocity=new Vector3(Input.acceleration.x*Time.deltaTime*70,Input.acceleration.y*Time.deltaTime*70,0);
	}

	void gravityShift(){
		gravity=-gravity;
		GetComponent<Rigidbody>().velocity=gravity;
		Invoke ("gravityShiftLeft", 3f);
	}
	
	void gravityShiftLeft(){
		gravity=new Vector3(-1,0,0);
		GetComponent<Rigidbody>().velocity=gravity;
		Invoke ("gravityShift", 3f);
	}
}
