// Stand-ins for the ad and billing services, on the scene objects named "Ad" and "IAP". They are not rebuilt:
// the ad one only keeps whether its banner shows, and the billing one always answers unpaid.
using UnityEngine;

public class Ad : MonoBehaviour {
	public bool bannerShown;

	void showBanner(){
		bannerShown = true;
		Debug.Log("Ad showBanner");
	}

	void hideBanner(){
		bannerShown = false;
		Debug.Log("Ad hideBanner");
	}
}

public class IAP : MonoBehaviour {
	void buyTier1(){ unpaid("buyTier1"); }
	void buyTier2(){ unpaid("buyTier2"); }
	void buyTier3(){ unpaid("buyTier3"); }

	void restoreClicked(){
		Debug.Log("IAP restoreClicked: nothing restored");
	}

	void unpaid(string tier){
		Debug.Log("IAP " + tier + ": not paid");
	}
}
