/*
 * Tracks pickups of four colours, shows the running count on a sliding HUD and on world-space hub
 * counters, and saves each count to PlayerPrefs. Start loads the saved counts into the hub labels,
 * then checkDoors reapplies any colour already at 100 or more. Each add method bumps and saves one
 * count, refreshes the labels, completes the colour at exactly 100 and schedules outHUD 1.5 s
 * later. The per-colour Out flags record which labels slid in, so outHUD slides back only those.
 * GameSettings.resetGame zeroes the same count keys read here.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;
using UnityEngine.UI;
/// <summary>
/// Collection counters for each colour, saved on every pickup. Reaching 100 removes that colour's
/// exit and pushes its hub counter 5000 units back along z.
/// </summary>
public class HUD : MonoBehaviour {
	public Text t_blue;
	public Text t_green;
	public Text t_red;
	public Text t_yellow;
	/// <summary>
	/// Shared by all four colours: it slides in with whichever colour arrives first and shows the
	/// most recent count of any colour.
	/// </summary>
	public Text t_black;
	/// <summary>
	/// World-space counters shown as "count/100", refreshed on every pickup and moved away along z
	/// once their colour completes.
	/// </summary>
	public TextMesh t_hub_blue;
	public TextMesh t_hub_green;
	public TextMesh t_hub_red;
	public TextMesh t_hub_yellow;
		/// <summary>
		/// Mirrors the saved count keys; each add method writes its count back at once, so a reload
		/// resumes from the same numbers.
		/// </summary>
		private int blueCount;
		private int greenCount;
		private int redCount;
		private int yellowCount;
		/// <summary>
		/// Set only for the colour whose label slid in; outHUD plays HUDout just for flagged
		/// colours and then clears them.
		/// </summary>
		private bool blueOut;
		private bool greenOut;
		private bool redOut;
		private bool yellowOut;
		/// <summary>
		/// True from a slide-in until the next outHUD or forceOut, and blocks any further HUDin in
		/// between.
		/// </summary>
		private bool hudOnScreen;

		void Start(){
				hudOnScreen = false;
				blueOut = false;
				greenOut = false;
				redOut = false;
				yellowOut = false;
				// Missing keys read as 0, so a fresh or reset save shows "0/100".
				blueCount = PlayerPrefs.GetInt ("blueCount");
				redCount = PlayerPrefs.GetInt ("redCount");
				greenCount = PlayerPrefs.GetInt ("greenCount");
				yellowCount = PlayerPrefs.GetInt ("yellowCount");
				t_hub_blue.text = blueCount.ToString() + "/100";
				t_hub_green.text = greenCount.ToString() + "/100";
				t_hub_red.text = redCount.ToString() + "/100";
				t_hub_yellow.text = yellowCount.ToString() + "/100";
				// Reads PlayerPrefs again rather than these fields, which hold the same values at
				// this point.
				checkDoors ();
		}

		/// <summary>
		/// Re-applies completed colours at load, since the exits are scene objects.
		/// </summary>
		void checkDoors(){
				// Uses >= here, while the add methods react only at exactly 100, so a saved count
				// above 100 still counts as complete on load.
				if (PlayerPrefs.GetInt ("blueCount") >= 100) {
						PlayerPrefs.SetInt ("BlueComplete", 1);
						GameObject.Find ("exitBlue").SetActive (false);
						t_hub_blue.transform.position += new Vector3 (0, 0, 5000f);
				}
				if (PlayerPrefs.GetInt ("greenCount") >= 100) {
						PlayerPrefs.SetInt ("GreenComplete", 1);
						GameObject.Find ("exitGreen").SetActive (false);
						t_hub_green.transform.position+= new Vector3 (0, 0, 5000f);
	
				}
				if (PlayerPrefs.GetInt ("redCount") >= 100) {
						PlayerPrefs.SetInt ("RedComplete", 1);
						GameObject.Find ("exitRed").SetActive (false);
						t_hub_red.transform.position += new Vector3 (0, 0, 5000f);
	
				}
				if (PlayerPrefs.GetInt ("yellowCount") >= 100) {
						PlayerPrefs.SetInt ("YellowComplete", 1);
						GameObject.Find ("exitYellow").SetActive (false);
						t_hub_yellow.transform.position += new Vector3 (0, 0, 5000f);
				}
		}

		public void addBlue(){	
				// Cancels a pending outHUD, so quick pickups keep the HUD up until 1.5 s after the
				// last one.
				CancelInvoke ();
				// Only the first colour collected while the HUD is up slides in. Later colours
				// update the text without their own animation.
				if (!hudOnScreen) {

						t_blue.gameObject.GetComponent<Animation> ().Play ("HUDin");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDin");
						blueOut = true;
						hudOnScreen=true;
				}
				// With a saved count of 99, this pickup makes 100 and takes the completion branch
				// below; the 101st does not.
				blueCount++;
				PlayerPrefs.SetInt ("blueCount",blueCount);
				
				
				// Overwrites t_black whatever colour it showed before, so it always holds the
				// latest pickup's count.
				t_blue.text = (blueCount).ToString ();
				t_black.text = (blueCount).ToString ();
				t_hub_blue.text = blueCount.ToString() + "/100";
				// Only the 100th pickup completes the colour, as its exit is already gone after that.
				if (blueCount == 100) {
						PlayerPrefs.SetInt ("BlueComplete",1);
						var eventName = "blueComplete";
						var parameters = new Dictionary<string,object>
						{
								
								{"blueComplete",blueCount}
								
						};
						
						UnityAnalytics.CustomEvent(eventName,parameters);
						GameObject.Find ("exitBlue").SetActive (false);
						t_hub_blue.transform.position +=new Vector3(0,0,5000f);
				}
				// CancelInvoke above takes no name, so it clears every pending Invoke on this
				// component, and outHUD is the only one this class schedules.
				Invoke ("outHUD", 1.5f);
		}
		
		/// <summary>
		/// Follows the same steps as addBlue; addRed and addYellow do too.
		/// </summary>
		public void addGreen(){
				CancelInvoke ();
				// If blue slid in first, green skips this block and greenOut stays false. Example:
				// blue at 0 s, green at 1 s, then outHUD at 2.5 s plays HUDout on blue and black
				// only.
				if (!hudOnScreen) {

						t_green.gameObject.GetComponent<Animation> ().Play ("HUDin");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDin");
						greenOut = true;
						hudOnScreen=true;
				}
				greenCount++;
				PlayerPrefs.SetInt ("greenCount",greenCount);
				
				
				t_green.text = (greenCount).ToString ();
				t_black.text = (greenCount).ToString ();
				t_hub_green.text = greenCount.ToString() + "/100";
				// Sends its own "greenComplete" event, separate from the other colours' events.
				if (greenCount == 100) {
						PlayerPrefs.SetInt ("GreenComplete",1);
						var eventName = "greenComplete";
						var parameters = new Dictionary<string,object>
						{
								
								{"greenComplete",greenCount}
								
						};
						
						UnityAnalytics.CustomEvent(eventName,parameters);
						GameObject.Find ("exitGreen").SetActive (false);
						t_hub_green.transform.position +=new Vector3(0,0,5000f);
				}
				Invoke ("outHUD", 1.5f);
		}
		
		public void addRed(){
				CancelInvoke ();
				if (!hudOnScreen) {

						t_red.gameObject.GetComponent<Animation> ().Play ("HUDin");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDin");
						redOut = true;
						hudOnScreen = true;
				}
				redCount++;
				PlayerPrefs.SetInt ("redCount",redCount);


				t_red.text = (redCount).ToString ();
				t_black.text = (redCount).ToString ();
				t_hub_red.text = redCount.ToString() + "/100";
				if (redCount == 100) {
						PlayerPrefs.SetInt ("RedComplete",1);
						var eventName = "redComplete";
						var parameters = new Dictionary<string,object>
						{
								
								{"redComplete",redCount}
								
						};
						
						UnityAnalytics.CustomEvent(eventName,parameters);
						GameObject.Find ("exitRed").SetActive (false);
						t_hub_red.transform.position +=new Vector3(0,0,5000f);
				}
				Invoke ("outHUD", 1.5f);
		}
		
		public void addYellow(){
				CancelInvoke ();
				if (!hudOnScreen) {

						t_yellow.gameObject.GetComponent<Animation> ().Play ("HUDin");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDin");
						yellowOut = true;
						hudOnScreen =true;
				}
				yellowCount++;
				PlayerPrefs.SetInt ("yellowCount",yellowCount);
				
				
				t_yellow.text = (yellowCount).ToString ();
				t_black.text = (yellowCount).ToString ();
				t_hub_yellow.text = yellowCount.ToString() + "/100";
				if (yellowCount == 100) {
						PlayerPrefs.SetInt ("YellowComplete",1);
						var eventName = "yellowComplete";
						var parameters = new Dictionary<string,object>
						{
								
								{"yellowComplete",yellowCount}
								
						};
						
						UnityAnalytics.CustomEvent(eventName,parameters);
						GameObject.Find ("exitYellow").SetActive (false);
						t_hub_yellow.transform.position +=new Vector3(0,0,5000f);
				}
				Invoke ("outHUD", 1.5f);
		}
		
		/// <summary>
		/// Plays the out animation only for colours flagged as in.
		/// </summary>
		private void outHUD(){
				// Each flagged colour also plays HUDout on t_black, so t_black gets the call once
				// per flagged colour.
				if (blueOut) {

						t_blue.gameObject.GetComponent<Animation> ().Play ("HUDout");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
					blueOut=false;
				}
				if (greenOut) {

						t_green.gameObject.GetComponent<Animation> ().Play ("HUDout");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
					greenOut=false;
				}
				if (redOut) {

						t_red.gameObject.GetComponent<Animation> ().Play ("HUDout");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
					redOut=false;
				}
				if (yellowOut) {

						t_yellow.gameObject.GetComponent<Animation> ().Play ("HUDout");
						t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
					yellowOut=false;
				}
				// Cleared last, so the next pickup plays HUDin again.
				hudOnScreen = false;
		}

		/// <summary>
		/// Plays the out animation on every label, whether shown or not.
		/// </summary>
		public void forceOut(){
				// Clears all four flags and hudOnScreen even while outHUD is still pending, so the
				// next pickup slides in afresh.
				t_blue.gameObject.GetComponent<Animation> ().Play ("HUDout");
				t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
				blueOut=false;
				t_green.gameObject.GetComponent<Animation> ().Play ("HUDout");
				t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
				greenOut=false;
				t_red.gameObject.GetComponent<Animation> ().Play ("HUDout");
				t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
				redOut=false;
				t_yellow.gameObject.GetComponent<Animation> ().Play ("HUDout");
				t_black.gameObject.GetComponent<Animation> ().Play ("HUDout");
				yellowOut=false;
				hudOnScreen = false;
		}
}
