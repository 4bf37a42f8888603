/*
 * Opens a Twitter page when it receives the click message.
 */
using UnityEngine;

public class Rate : MonoBehaviour {

	void click(){
		Application.OpenURL("https://twitter.com/example_studio");
	}
}
