/*
 * Restores normal time scale, then loads sceneToLoad once delay seconds pass.
 */
using UnityEngine;


public class SimpleLoader : MonoBehaviour {
	public string sceneToLoad;
	public int delay;

	
	void Start () {
		Time.timeScale=1f;
		Invoke("Load", delay);
	}
	
	void Load () {
		Application.LoadLevel(sceneToLoad);
	}
}
