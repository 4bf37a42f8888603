// Stand-in for Unity Analytics (UnityEngine.Cloud.Analytics): each call writes one log line instead of reaching the service.
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics {
	public static class UnityAnalytics {
		public static void StartSDK(string appId){
			Debug.Log("UnityAnalytics StartSDK " + appId);
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData){
			List<string> values = new List<string>();
			foreach(KeyValuePair<string, object> pair in eventData) values.Add(pair.Key + "=" + pair.Value);
			Debug.Log("UnityAnalytics CustomEvent " + customEventName + " " + string.Join(", ", values));
		}
	}
}
