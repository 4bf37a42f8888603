using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test shares: an empty world with the game's scenes registered, no saved values, and the log caught.
/// </summary>
public abstract class World : IDisposable {
	protected StringWriter log = new StringWriter();
	TextWriter console = Console.Out;

	protected World(){
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Scenes.Register();
		Console.SetOut(log);
	}

	public void Dispose(){
		Console.SetOut(console);
	}

	/// <summary>
	/// Loads a scene; the level is only reached after a play, which has saved its start.
	/// </summary>
	protected static void Load(string scene){
		if(scene == "Level" && PlayerPrefs.GetInt("FirstPlay") == 0) SaveStart(DateTime.Now);
		Application.LoadLevel(scene);
		Engine.Frame(1f / 60);
		Engine.Frame(1f / 60);
	}

	/// <summary>
	/// Loads the level and lets Space take the player past the whiteboard, as a player starts it.
	/// </summary>
	protected static PlayerControl StartLevel(){
		Load("Level");
		Key(KeyCode.Space);
		Engine.Run(1.2f);
		return Find("Player").GetComponent<PlayerControl>();
	}

	/// <summary>
	/// The Settings object that the Logo scene keeps through loads.
	/// </summary>
	protected static GameSettings Settings(){
		return new GameObject("Settings").AddComponent<GameSettings>();
	}

	/// <summary>
	/// Saves a first play's start time, as PlayGame does.
	/// </summary>
	protected static void SaveStart(DateTime start){
		PlayerPrefs.SetInt("year", start.Year);
		PlayerPrefs.SetInt("month", start.Month);
		PlayerPrefs.SetInt("day", start.Day);
		PlayerPrefs.SetInt("hour", start.Hour);
		PlayerPrefs.SetInt("minute", start.Minute);
		PlayerPrefs.SetInt("second", start.Second);
		PlayerPrefs.SetInt("FirstPlay", 1);
	}

	protected static void Key(KeyCode key){
		Input.Press(key);
		Engine.Frame(1f / 60);
	}

	protected static void Tap(float x, float y){
		Input.Tap(x, y);
		Engine.Frame(1f / 60);
	}

	protected static GameObject Find(string name){
		return GameObject.Find(name);
	}

	protected static GameObject Make(string name, float x, float y, string tag = "Untagged"){
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// A trigger box at the player's feet, which the next physics step reports.
	/// </summary>
	protected static GameObject Touch(string tag){
		Vector3 at = Find("Player").transform.position;
		GameObject go = Make(tag + "Trigger", at.x, at.y, tag);
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}
}
