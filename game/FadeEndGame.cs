/*
 * Fades this object's alpha with iTween. fade and fadeFast go to opaque over 3 s and 1 s, while
 * fadeBack returns to transparent over 3 s. Clock calls fadeFast, then fadeBack.
 */
using UnityEngine;
using System.Collections;

public class FadeEndGame : MonoBehaviour {
		

		public void fade(){
				Hashtable parameters = new Hashtable();
				parameters.Add("a", 1);
				parameters.Add("time", 3);
				iTween.FadeTo(gameObject, parameters);  

		}
		public void fadeBack(){

				Hashtable parameters = new Hashtable();
				parameters.Add("a", 0);
				parameters.Add("time", 3);
				iTween.FadeTo(gameObject, parameters); 
		}
		public void fadeFast(){
				Hashtable parameters = new Hashtable();
				parameters.Add("a", 1);
				parameters.Add("time", 1);
				iTween.FadeTo(gameObject, parameters); 
		}
}
