/*
 * Requests scene 0 and runs one 1/60 s frame, prints the state, then turns each input line into
 * engine frames and prints what changed. Every accepted command runs at least one frame, and wait
 * runs one per 1/60 s so a scene change is printed as soon as it happens. Report prints the
 * player's position every time, but prints a label's text only when it differs from the last text
 * printed for that label, which shown keeps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game as Unity would: loads the first scene and runs the commands on standard input, one a line
/// (wait SECONDS, key NAME, tap X Y, click NAME), showing what the game shows after each.
/// </summary>
public static class Program {
	static Dictionary<Component, string> shown = new Dictionary<Component, string>();
	static string scene;

	public static void Main(){
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame(1f / 60);
		Report();
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			if(line.Trim().Length == 0) continue;
			try{
				if(!Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Console.WriteLine("Error: can't read '" + line + "'");
			}catch(Exception e){
				Console.WriteLine("Error: " + e);
			}
			Report();
		}
		PlayerPrefs.Save();
	}

	static bool Command(string[] words){
		float x, y;
		if(words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)){
			// Frame by frame, so that each scene shows as it loads.
			for(float t = 0; t < x - 0.0001f && !Engine.quit; t += 1f / 60){
				Engine.Frame(1f / 60);
				ShowScene();
			}
		}else if(words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], true, out KeyCode key)){
			Input.Press(key);
			Engine.Frame(1f / 60);
		}else if(words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)){
			Input.Tap(x, y);
			Engine.Frame(1f / 60);
		}else if(words.Length == 2 && words[0] == "click"){
			GameObject target = GameObject.Find(words[1]);
			Button button = target == null ? null : target.GetComponent<Button>();
			// GameObject.Find sees only active objects, so a hidden button is reported as missing,
			// and a frame still runs either way.
			if(button == null || !button.interactable){
				Console.WriteLine("No button to click: " + words[1]);
			}else{
				button.onClick.Invoke();
			}
			Engine.Frame(1f / 60);
		}else{
			return false;
		}
		return true;
	}

	static void ShowScene(){
		if(Application.loadedLevelName != scene){
			scene = Application.loadedLevelName;
			Console.WriteLine("Scene: " + scene);
		}
	}

	static void Report(){
		ShowScene();
		GameObject player = GameObject.Find("Player");
		if(player != null) Console.WriteLine("Player " + player.transform.position);
		foreach(Text text in UnityEngine.Object.FindObjectsOfType<Text>()) Show(text, text.text);
		foreach(TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>()) Show(text, text.text);
	}

	static void Show(Component label, string text){
		// A null text is neither printed nor stored.
		if(text == null || (shown.TryGetValue(label, out string before) && before == text)) return;
		shown[label] = text;
		Console.WriteLine(label.name + ": " + text);
	}
}
