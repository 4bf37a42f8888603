/*
 * Shows the stage name on two HUD text objects with their HUDin animation when eventActive is
 * sent, then later slides both out with HUDout.
 */
using UnityEngine;

public class StageName : MonoBehaviour {

public GameObject world;
public GameObject b_world;
public string stage;

	void eventActive(){
		world.GetComponent<Animation>().Play("HUDin");
		world.GetComponent<UnityEngine.UI.Text>().text=stage;
		
		b_world.GetComponent<Animation>().Play("HUDin");
		b_world.GetComponent<UnityEngine.UI.Text>().text=stage;
		
		// The title stays shown for 3 s before sliding out.
		Invoke("hideText",3f);
	}
	
	void hideText(){
		world.GetComponent<Animation>().Play("HUDout");
		b_world.GetComponent<Animation>().Play("HUDout");
	}
}
