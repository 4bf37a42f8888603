/*
 * Forwards a menu click to the IAP object as the purchase message for tier 1, 2 or 3; other tiers
 * send nothing.
 */
using UnityEngine;

public class SupportDev : MonoBehaviour {
public int tier;

	// Use this for initialization
	void Start () {
	
	}
	
	void click(){
		if(tier == 1){
			GameObject.Find("IAP").SendMessage("buyTier1");
		}
		else if(tier == 2){
			GameObject.Find("IAP").SendMessage("buyTier2");
		}
		else if(tier == 3){
			GameObject.Find("IAP").SendMessage("buyTier3");
		}
	}
}
