/*
 * Picks a target point for the player when an exit is touched and swaps which world objects are
 * active; requestPosition hands the point to the player as a message, while requestPositionNow
 * moves the player at once.
 */
using UnityEngine;

public class exitWorld : MonoBehaviour {
	public int posx1;
	public int posx2;
	public int posx3;
	public int posx4;

	public int posy;
	private Vector2 targetPos;
	private bool first;

	public GameObject turnOff;
	public GameObject turnOn;

	// Use this for initialization
	void Start () {
		first=true;
	}

	void randomPos(){
		// Index 0 to 3 selects one of four x positions sharing posy; the first call always takes
		// posx1.
		int r = Random.Range(0,4);
		
		if(first){
			r=0;
			first = false;
		}
		
		switch(r){
			case 0:
				targetPos = new Vector2(posx1,posy); break;
			case 1:
				targetPos = new Vector2(posx2,posy); break;
			case 2:
				targetPos = new Vector2(posx3,posy); break;
			case 3:
				targetPos = new Vector2(posx4,posy); break;
		}
		
		// turnOn activates after 0.1 s and turnOff deactivates after 0.4 s, both counted in scaled
		// time.
		Invoke("DeactivateWorld", 0.4f);
		Invoke("ActivateWorld", 0.1f);
	}
	
	void ActivateWorld(){
		if(turnOn!=null){
			turnOn.SetActive(true);
		}
	}
	
	void DeactivateWorld(){
		if(turnOff!=null){
			turnOff.SetActive(false);
		}
	}
	
	void requestPosition(){
		randomPos();
		GameObject.Find("Player").SendMessage("getTargetPos", targetPos);
	}
	
	void requestPositionNow(){
		randomPos();
		GameObject.Find("Player").transform.position = targetPos;
	}
	
}
