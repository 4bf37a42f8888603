/*
 * Replaces the TextMesh text with the Portuguese or Spanish string to match the system language;
 * other languages keep the existing text.
 */
using UnityEngine;

public class TranslateText : MonoBehaviour {

	public string br_text;
	public string es_text;

	void Start(){
		if(Application.systemLanguage == SystemLanguage.Portuguese){
			// Each ___ becomes a line break.
			GetComponent<TextMesh>().text = br_text.Replace("___", "\n");
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish){
			GetComponent<TextMesh>().text = es_text.Replace("___", "\n");
		}
	}
}
