/*
 * Starts the Unity Analytics SDK with the given app ID at scene start.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {

	
	void Start () {
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_APP_ID");
	}	
}
