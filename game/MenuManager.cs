using UnityEngine;

/// <summary>
/// An empty component; Start has no effect.
/// </summary>
public class MenuManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
