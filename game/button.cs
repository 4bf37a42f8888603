/*
 * Reads global input every frame. A left click is ray-cast from the HUD camera, and a hit on a
 * whiteboard-tagged object sends Click to it. Escape, unless backLocked, either closes the
 * remove-ads panel or sends PauseGame to the Pause object.
 */
using UnityEngine;
using System;

[Serializable]
public class button : MonoBehaviour
{
	public bool extraCams;
	public Camera hudCam;
	public bool backLocked;
	public bool removeAds;
	
	public void Start()
	{
		extraCams = false;
		removeAds = false;
		backLocked = false;
	}
	
	// Update is called once per frame
	public void Update()
	{
		// Runs every frame; a press of Space or Enter sends Click to the whiteboard once.
		checkClick();
	}
	
	public virtual void lockBack()
	{
		backLocked = true;
	}
	
	public virtual void unlockBack()
	{
		backLocked = false;
	}
	
	public virtual void removeAdsOpen()
	{
		removeAds = true;
	}
	
	public virtual void removeAdsClosed()
	{
		removeAds = false;
	}
	
	public virtual void checkClick()
	{
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0)) 
		{
			Ray ray = hudCam.ScreenPointToRay(Input.mousePosition);
			// Physics.Raycast hits only 3D colliders, so the whiteboard needs one for clicks to
			// register.
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform.tag == "whiteboard")
					hit.transform.gameObject.SendMessage ("Click");
			}
				
		}
		
		if(Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadEnter))
			GameObject.Find("whiteboard").SendMessage("Click");

		if(Input.GetKeyDown(KeyCode.Escape) && !backLocked) {
			// While the remove-ads panel is open, Escape closes it instead of pausing.
			if(removeAds) {
				removeAdsClosed();
				// GameObject.Find returns only active objects, so each of these must be active
				// whenever removeAds is set and Escape is pressed.
				GameObject.Find("backads").SetActive(false);
				GameObject.Find("t_paywhat").SetActive(false);
				GameObject.Find("t_pay1").SetActive(false);
				GameObject.Find("t_pay2").SetActive(false);
				GameObject.Find("t_pay3").SetActive(false);
				GameObject.Find("Back").SetActive(false);
				GameObject.Find("Restore").SetActive(false);
			} else {
			if(Time.timeScale == 1)
				GameObject.Find("Pause").SendMessage("PauseGame");
			else
				GameObject.Find("Pause").SendMessage("PauseGame");
			}
		}
	}
}
