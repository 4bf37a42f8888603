using UnityEngine;

public class SimpleRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about 1 degree per second of scaled time.
		transform.Rotate(new Vector3(0f,0f,Time.deltaTime));
	}
}
