// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		static int lastId;
		internal int id = ++lastId;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj){
			Engine.destroyed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj){
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			Engine.kept.Add(go.transform.root.gameObject);
		}

		public static T[] FindObjectsOfType<T>() where T : class {
			List<T> found = new List<T>();
			foreach(GameObject go in Engine.objects){
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components){
					if(c is T t) found.Add(t);
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool removed;
		bool self = true;

		public GameObject(string name){
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool active { get { return activeInHierarchy; } }
		internal bool activeInHierarchy { get { return self && !removed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value){
			if(self == value) return;
			if(value){
				self = true;
				if(activeInHierarchy) Engine.Activated(this);
			}else{
				if(activeInHierarchy) Engine.Deactivated(this);
				self = false;
			}
		}

		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.pending.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach(Component c in components){
				if(c is T t) return t;
			}
			return null;
		}

		public Component GetComponent(Type type){
			foreach(Component c in components){
				if(type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public void SendMessage(string methodName){ SendMessage(methodName, Engine.NoValue, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value){ SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options){ SendMessage(methodName, Engine.NoValue, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options){
			if(!activeInHierarchy) return;
			bool received = false;
			foreach(Component c in components.ToArray()){
				if(c is MonoBehaviour && Engine.Call(c, methodName, value)) received = true;
			}
			if(!received && options == SendMessageOptions.RequireReceiver){
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name){
			foreach(GameObject go in Engine.objects){
				// A name with '/' is matched here as a plain name; Unity treats it as a path
				// through the hierarchy.
				if(go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool born;
		internal bool awoken;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type){ return gameObject.GetComponent(type); }
		public void SendMessage(string methodName){ gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options){ gameObject.SendMessage(methodName, options); }
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if(on == value) return;
				on = value;
				if(awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", Engine.NoValue);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time){
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time, frame = Engine.frameCount });
		}

		public void CancelInvoke(){
			Engine.invokes.RemoveAll(p => p.target == this);
		}

		public bool IsInvoking(string methodName){
			return Engine.invokes.Exists(p => p.target == this && p.method == methodName);
		}

		public static void print(object message){
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Position without rotation or scale in the sum: the world position is the parent's plus the local one.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				position = world;
			}
		}

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		internal List<Transform> childList { get { return children; } }
		public Transform GetChild(int index){
			return children[index];
		}

		/// <summary>
		/// Only direct children are matched by whole name here; Unity's Find also follows a path
		/// such as "a/b" through descendants.
		/// </summary>
		public Transform Find(string name){
			foreach(Transform child in children){
				if(child.name == name) return child;
			}
			return null;
		}

		public Transform FindChild(string name){
			return Find(name);
		}

		public void Rotate(Vector3 eulers){
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored here; Unity adds the required component to the object when this one
		/// is added.
		/// </summary>
		public RequireComponent(Type type){
		}
	}
}
