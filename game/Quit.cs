/*
 * Handlers for menu buttons. They quit the application, forward the purchase tier and restore
 * requests by name to the object called IAP, open a Twitter page, and open a store review page
 * through Reign.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	public void quit(){
		Application.Quit();
	}
	public void buy1(){
		GameObject.Find("IAP").SendMessage("buyTier1");
	}
	public void buy2(){
		GameObject.Find("IAP").SendMessage("buyTier2");
	}
	public void buy3(){
		GameObject.Find("IAP").SendMessage("buyTier3");
	}
	public void restore(){
		GameObject.Find("IAP").SendMessage("restoreClicked");
	}
	public void twitter(){
		Application.OpenURL("https://twitter.com/example_studio");
	}
	public void rate(){
		// The Android store is Google Play, and every platform app ID is left as an empty string.
		Reign.MarketingDesc desc 					= new Reign.MarketingDesc();
		desc.Editor_URL 							= "https://studio.example/";
		desc.Win8_PackageFamilyName 				= string.Empty;
		desc.WP8_AppID 								= string.Empty;
		desc.iOS_AppID 								= string.Empty;
		desc.BB10_AppID 							= string.Empty;
		desc.Android_MarketingStore 				= Reign.MarketingStores.GooglePlay;
		desc.Android_GooglePlay_BundleID 			= string.Empty;
		desc.Android_Amazon_BundleID 				= string.Empty;
		desc.Android_Samsung_BundleID 				= string.Empty;
		Reign.MarketingManager.OpenStoreForReview(desc);
	}
}
