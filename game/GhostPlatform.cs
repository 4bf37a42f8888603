/*
 * On each enable, keeps the collider off while the condition key isn't 1 and turns it on once it
 * is. After it becomes solid, later enables leave it unchanged.
 */
using UnityEngine;

public class GhostPlatform : MonoBehaviour {
	public string condition;
	private bool solid;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(condition)==1){
			solid=true;
		}else{
			solid=false;
		}
	}
	
	void OnEnable () {
		if(!solid){
			if(PlayerPrefs.GetInt(condition)==1){
				GetComponent<BoxCollider2D>().enabled=true;
				solid=true;
			}else{
				GetComponent<BoxCollider2D>().enabled=false;
			}
		}
	}
}
