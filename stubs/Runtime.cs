// Stand-in for Unity's runtime services: Time, Input, Screen, Application, PlayerPrefs, Debug, LayerMask and GL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public enum KeyCode { X, Z, UpArrow, Space, KeypadEnter, Escape }

	public enum SystemLanguage { English, Portuguese, Spanish }

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
		public static float fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// Press and Tap are the host's: a key or a tap at a screen point is down for one frame and up the next.
	/// </summary>
	public static class Input {
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();
		static bool mouseDown;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static void Press(KeyCode key){
			down.Add(key);
		}

		public static void Tap(float x, float y){
			mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
		}

		public static bool GetKeyDown(KeyCode key){ return down.Contains(key); }
		/// <summary>
		/// GetKey is true only on the pressed frame, like GetKeyDown, unlike Unity, where it stays
		/// true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key){ return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key){ return up.Contains(key); }
		public static bool GetMouseButtonDown(int button){ return button == 0 && mouseDown; }

		internal static void Clear(){
			up = down;
			down = new HashSet<KeyCode>();
			mouseDown = false;
		}
	}

	public static class Screen {
		/// <summary>
		/// The screen is a fixed 800 by 480, unlike Unity, where these values read the real
		/// display.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static SystemLanguage systemLanguage {
			get {
				switch(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName){
					case "pt": return SystemLanguage.Portuguese;
					case "es": return SystemLanguage.Spanish;
					default: return SystemLanguage.English;
				}
			}
		}

		public static void LoadLevel(int index){
			Engine.LoadLevel(index);
		}

		public static void LoadLevel(string name){
			int index = Engine.sceneNames.IndexOf(name);
			if(index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build");
			else Engine.LoadLevel(index);
		}

		/// <summary>
		/// Only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url){
			Debug.Log("OpenURL " + url);
		}

		public static void Quit(){
			// Only sets Engine.quit, where Unity closes the player.
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Values live in memory, read from PlayerPrefs.txt in the working folder on first use; Save writes that file.
	/// </summary>
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if(values == null){
					values = new Dictionary<string, int>();
					if(File.Exists(FileName)){
						foreach(string line in File.ReadAllLines(FileName)){
							int at = line.LastIndexOf('=');
							if(at > 0) values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key){
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue){
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){
			Values[key] = value;
		}

		public static void DeleteAll(){
			values = new Dictionary<string, int>();
		}

		public static void Save(){
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}

		public static void LogError(object message){
			Console.WriteLine("Error: " + message);
		}
	}

	public static class LayerMask {
		public static int NameToLayer(string layerName){
			switch(layerName){
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "UI": return 5;
				case "Ground": return 8;
				default: return -1;
			}
		}
	}

	public static class GL {
		internal static bool revertBackfacing;

		public static void SetRevertBackfacing(bool revertBackFaces){
			revertBackfacing = revertBackFaces;
		}
	}
}
