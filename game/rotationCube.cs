using UnityEngine;

public class rotationCube : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins only while on screen and at normal speed, so it stops during pauses and slow-time
		// events.
		if(GetComponent<Renderer>().isVisible && Time.timeScale==1){
			transform.Rotate(Vector3.up * Time.deltaTime * 50); 
		}
	}
}
