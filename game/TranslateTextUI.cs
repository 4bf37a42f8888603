/*
 * Sets a UI Text to the Portuguese or Spanish string by system language, with each ___ turned into
 * a line break; other languages stay unchanged.
 */
using UnityEngine;

public class TranslateTextUI : MonoBehaviour {

	public string br_text;
	public string es_text;

	void Start(){
		if(Application.systemLanguage == SystemLanguage.Portuguese){
			GetComponent<UnityEngine.UI.Text>().text = br_text.Replace("___", "\n");
		}
		else if(Application.systemLanguage == SystemLanguage.Spanish){
			GetComponent<UnityEngine.UI.Text>().text = es_text.Replace("___", "\n");
		}
	}
}
