using UnityEngine;

public class MovingBackground : MonoBehaviour {

	Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = gameObject.transform;
	}

	// Update is called once per frame
	void Update () {
		myTransform.position -= new Vector3(2*Time.deltaTime,0,0);
		// After moving 60 units left, it jumps back to x 26, so the background loops.
		if (myTransform.localPosition.x<=-60) {
			myTransform.localPosition = new Vector3(26,0,15);
		}
	}
}
