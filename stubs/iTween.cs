// Stand-in for the iTween plug-in: FadeTo and MoveTo, every ease linear, with ping-pong loops and oncomplete.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween {
	public enum LoopType { none, pingPong }

	internal class Tween {
		public GameObject target;
		public bool fade;
		public bool local;
		public float from;
		public float to;
		public float time;
		public float elapsed;
		public bool ignoreTimeScale;
		public bool pingPong;
		public string oncomplete;
	}

	internal static List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves the alpha of the object's material from its value now to "a".
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args){
		Renderer renderer = target.GetComponent<Renderer>();
		Start(target, args, true, renderer == null ? 0 : renderer.material.color.a, Number(args, "a"));
	}

	/// <summary>
	/// Moves the (local with islocal) position's y to "y".
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args){
		bool local = Get(args, "islocal") is bool b && b;
		// Only y moves, unlike iTween's MoveTo, which also moves x and z when they are given.
		Start(target, args, false, local ? target.transform.localPosition.y : target.transform.position.y, Number(args, "y")).local = local;
	}

	static Tween Start(GameObject target, Hashtable args, bool fade, float from, float to){
		Tween tween = new Tween { target = target, fade = fade, from = from, to = to };
		tween.time = Get(args, "time") != null ? Number(args, "time") : Get(args, "speed") != null ? Math.Abs(to - from) / Number(args, "speed") : 1f;
		tween.ignoreTimeScale = Get(args, "ignoretimescale") is bool ignore && ignore;
		object loop = Get(args, "looptype");
		tween.pingPong = loop != null && string.Equals(loop.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		tween.oncomplete = Get(args, "oncomplete") as string;
		tweens.RemoveAll(t => t.target == target && t.fade == fade);
		tweens.Add(tween);
		return tween;
	}

	static object Get(Hashtable args, string key){
		foreach(DictionaryEntry entry in args){
			if(string.Equals(entry.Key as string, key, StringComparison.OrdinalIgnoreCase)) return entry.Value;
		}
		return null;
	}

	static float Number(Hashtable args, string key){
		return Convert.ToSingle(Get(args, key));
	}

	internal static void Advance(float scaled, float unscaled){
		foreach(Tween tween in tweens.ToArray()){
			if(!tween.target.activeInHierarchy) continue;
			tween.elapsed += tween.ignoreTimeScale ? unscaled : scaled;
			// Progress is linear in elapsed time for every tween, unlike iTween, whose default
			// ease is easeOutExpo and which honours an easetype argument.
			float k = tween.time <= 0 ? 1 : tween.elapsed / tween.time;
			bool done = !tween.pingPong && k >= 1;
			if(done) k = 1;
			else if(tween.pingPong) k = 1 - Math.Abs(Mathf.Repeat(k, 2) - 1);
			Apply(tween, tween.from + (tween.to - tween.from) * k);
			if(done){
				tweens.Remove(tween);
				if(tween.oncomplete != null) tween.target.SendMessage(tween.oncomplete);
			}
		}
	}

	static void Apply(Tween tween, float value){
		Transform transform = tween.target.transform;
		if(tween.fade){
			Renderer renderer = tween.target.GetComponent<Renderer>();
			if(renderer == null) return;
			Color c = renderer.material.color;
			c.a = value;
			renderer.material.color = c;
		}else if(tween.local){
			transform.localPosition = new Vector3(transform.localPosition.x, value, transform.localPosition.z);
		}else{
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x, value, p.z);
		}
	}
}
