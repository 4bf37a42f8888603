/*
 * When enabled with the condition key set to 1, switches to matDefault.
 */
using UnityEngine;

public class GhostCube : MonoBehaviour {
	public Material matDefault;
	public string condition;

	void OnEnable(){
		if(PlayerPrefs.GetInt(condition)==1){
			GetComponent<MeshRenderer>().material=matDefault;
		}
	}
}
