using UnityEngine;
using System;

/// <summary>
/// The background behind the worlds; targets below y -700 use the secondary one.
/// </summary>
[Serializable]
public class back : MonoBehaviour
{
	public GameObject primary;
	public GameObject secondary;

	public void setPrimary(){
		primary.SetActive(true);
		secondary.SetActive(false);
	}

	public void setSecondary(){
		primary.SetActive(false);
		secondary.SetActive(true);
	}
}
