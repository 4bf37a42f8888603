/*
 * Opens an external download page and records a Unity Analytics custom event, clickMoreGames, with
 * moreGames set to 1.
 */
using System.Collections;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class MoreGames : UnityEngine.MonoBehaviour
{
		public void click()
		{
				UnityEngine.Application.OpenURL("https://studio.example/download-links/");

				string myEvent = "clickMoreGames";
				IDictionary<string,object> eventData = new Dictionary<string,object>();
				eventData.Add("moreGames",1);
				UnityAnalytics.CustomEvent(myEvent,eventData);
		}
}
