/*
 * Drives a black cover used between stages. goBlack raises it and fades it in, and that fade ends
 * in showNew, which moves the player and advances the whiteboard. FadeBlack later hides the
 * whiteboard and fades the cover out. MoveAway then wakes the player, pushes the cover far back
 * and shows the HUD.
 */
using UnityEngine;
using System;

[Serializable]
public class blackboard : MonoBehaviour
{
	public GameObject hud;
	
	// Use this for initialization
	public void Start()
	{
		
	}

	// Update is called once per frame
	public void Update()
	{
		
	}
	
	public void FadeBlack()
	{
		Vector3 position = GameObject.Find("whiteboard").transform.position;
		// An x of -5000 puts the whiteboard out of view.
		position.x = -5000;
		GameObject.Find("whiteboard").transform.position = position;
		iTween.FadeTo(gameObject,iTween.Hash("a",0,"time",1,"OnComplete","MoveAway","ignoretimescale",true));
	}
	
	public void MoveAway()
	{
		GameObject.Find("Player").SendMessage("WakeUp");
		Vector3 position = gameObject.transform.position;
		position.z = -5000;
		gameObject.transform.position = position;
		hud.SetActive(true);
	}

	public void showNew()
	{
		GameObject.Find("Player").SendMessage("moveToNewPos");
		GameObject.Find("whiteboard").SendMessage("setNext");
	}

	public void goBlack()
	{
		Vector3 position = gameObject.transform.position;
		position.z = -3;
		gameObject.transform.position = position;
		GameObject.Find("whiteboard").SendMessage("showAd");
		iTween.FadeTo(gameObject,iTween.Hash("a",1,"time",1,"OnComplete","showNew","ignoretimescale",true));
	}
}
