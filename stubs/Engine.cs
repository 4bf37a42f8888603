// Stand-in for the Unity host: the scenes, the frame loop, the lifecycle calls, SendMessage and Invoke.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Pending {
			public MonoBehaviour target;
			public string method;
			public float due;
			public int frame;
		}

		internal static readonly object NoValue = new object();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> pending = new List<Component>();
		internal static List<Object> destroyed = new List<Object>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<string> sceneNames = new List<string>();
		static List<Action> sceneBuilds = new List<Action>();
		internal static int sceneToLoad = -1;
		internal static int frameCount;
		static float fixedLeft;
		static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		/// <summary>True once Application.Quit was called: the host ends its run.</summary>
		public static bool quit;

		public static void AddScene(string name, Action build){
			sceneNames.Add(name);
			sceneBuilds.Add(build);
		}

		public static void Reset(){
			objects.Clear();
			pending.Clear();
			destroyed.Clear();
			kept.Clear();
			invokes.Clear();
			sceneNames.Clear();
			sceneBuilds.Clear();
			iTween.tweens.Clear();
			Physics2D.touching.Clear();
			sceneToLoad = -1;
			frameCount = 0;
			fixedLeft = 0;
			quit = false;
			Application.loadedLevel = 0;
			Application.loadedLevelName = null;
			Time.timeScale = 1f;
			Time.time = 0;
			// Twice: the keys down become up, then go.
			Input.Clear();
			Input.Clear();
			Screen.width = 800;
			Screen.height = 480;
		}

		public static void Run(float seconds){
			for(float t = 0; t < seconds - 0.0001f; t += 1f / 60){
				Frame(1f / 60);
			}
		}

		public static void Frame(float seconds){
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(Component c in pending.ToArray()){
				c.born = true;
				// Awake and OnEnable of a new component wait for the start of the next Frame here;
				// Unity calls them inside AddComponent on an active object, before the caller sets
				// any fields.
				if(c.gameObject.activeInHierarchy && !c.gameObject.removed) Wake(c);
			}
			pending.Clear();
			RunStarts();

			fixedLeft += seconds * Time.timeScale;
			while(fixedLeft >= Time.fixedDeltaTime - 0.00001f){
				fixedLeft -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallAll("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = seconds * Time.timeScale;

			RunStarts();
			CallAll("Update");
			RunInvokes();
			iTween.Advance(Time.deltaTime, seconds);
			foreach(Camera cam in Object.FindObjectsOfType<Camera>()){
				if(!cam.enabled) continue;
				foreach(string step in new[] { "OnPreCull", "OnPreRender", "OnPostRender" }){
					foreach(Component c in cam.gameObject.components.ToArray()){
						if(c is MonoBehaviour mb && mb.enabled) Call(c, step, NoValue);
					}
				}
			}

			foreach(Object obj in destroyed.ToArray()){
				// Objects removed here, and on a scene load below, get no OnDisable or OnDestroy,
				// which Unity calls.
				if(obj is GameObject go) Remove(go);
				else if(obj is Component c){
					c.gameObject.components.Remove(c);
					invokes.RemoveAll(p => p.target == c);
				}
			}
			destroyed.Clear();
			if(sceneToLoad >= 0) LoadScene();
			Input.Clear();
		}

		static void LoadScene(){
			int index = sceneToLoad;
			sceneToLoad = -1;
			foreach(GameObject go in objects.ToArray()){
				if(!kept.Contains(go.transform.root.gameObject)) Remove(go);
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			sceneBuilds[index]();
		}

		internal static void LoadLevel(int index){
			if(index < 0 || index >= sceneNames.Count){
				Debug.LogError("Scene " + index + " couldn't be loaded: it is not in the build");
				return;
			}
			sceneToLoad = index;
		}

		static void Remove(GameObject go){
			foreach(Transform child in go.transform.childList.ToArray()) Remove(child.gameObject);
			if(go.transform.parent != null) go.transform.parent.childList.Remove(go.transform);
			go.removed = true;
			objects.Remove(go);
			kept.Remove(go);
			pending.RemoveAll(c => c.gameObject == go);
			invokes.RemoveAll(p => p.target.gameObject == go);
			iTween.tweens.RemoveAll(t => t.target == go);
		}

		static void Wake(Component c){
			c.awoken = true;
			Call(c, "Awake", NoValue);
			if(c is Behaviour b && b.enabled) Call(c, "OnEnable", NoValue);
		}

		static void RunStarts(){
			foreach(GameObject go in objects.ToArray()){
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components.ToArray()){
					if(c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.started){
						mb.started = true;
						Call(mb, "Start", NoValue);
					}
				}
			}
		}

		static void CallAll(string method){
			foreach(GameObject go in objects.ToArray()){
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components.ToArray()){
					if(c is MonoBehaviour mb && mb.enabled && mb.started) Call(mb, method, NoValue);
				}
			}
		}

		static void RunInvokes(){
			while(true){
				Pending next = null;
				foreach(Pending p in invokes){
					if(p.frame < frameCount && p.due <= Time.time + 0.00001f && (next == null || p.due < next.due)) next = p;
				}
				if(next == null) return;
				invokes.Remove(next);
				if(!Call(next.target, next.method, NoValue)){
					Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
				}
			}
		}

		/// <summary>
		/// Activation reaches the object and its active children: a component never woken gets its Awake now.
		/// </summary>
		internal static void Activated(GameObject go){
			foreach(Component c in go.components.ToArray()){
				if(!c.born) continue;
				if(!c.awoken) Wake(c);
				else if(c is Behaviour b && b.enabled) Call(c, "OnEnable", NoValue);
			}
			foreach(Transform child in go.transform.childList.ToArray()){
				if(child.gameObject.activeSelf) Activated(child.gameObject);
			}
		}

		internal static void Deactivated(GameObject go){
			foreach(Component c in go.components.ToArray()){
				if(c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable", NoValue);
			}
			foreach(Transform child in go.transform.childList.ToArray()){
				if(child.gameObject.activeSelf) Deactivated(child.gameObject);
			}
		}

		/// <summary>
		/// Calls the named method, public or not, with the value or with no parameter; false when the component has none.
		/// </summary>
		internal static bool Call(Component target, string method, object value){
			Type type = target.GetType();
			string key = type.FullName + "." + method;
			if(!methods.TryGetValue(key, out MethodInfo[] found)){
				List<MethodInfo> list = new List<MethodInfo>();
				for(Type t = type; t != null && t != typeof(Component); t = t.BaseType){
					foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)){
						if(m.Name == method && m.GetParameters().Length <= 1) list.Add(m);
					}
				}
				found = list.ToArray();
				methods[key] = found;
			}
			MethodInfo none = Array.Find(found, m => m.GetParameters().Length == 0);
			MethodInfo one = Array.Find(found, m => m.GetParameters().Length == 1);
			try{
				if(value != NoValue && one != null) one.Invoke(target, new[] { value });
				else if(none != null) none.Invoke(target, null);
				else return false;
			}catch(TargetInvocationException e){
				// An exception from a script leaves Frame and skips the rest of the frame; Unity
				// logs it and goes on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
