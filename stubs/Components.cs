// Stand-in for Unity's built-in components and assets: Camera, Renderer, Material, Animator, Animation,
// AudioSource, ParticleEmitter, TextMesh, and the Sprite and AudioClip assets. No drawing and no sound here.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;
		Matrix4x4? projection;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main {
			get {
				foreach(Camera cam in Object.FindObjectsOfType<Camera>()){
					if(cam.enabled && cam.tag == "MainCamera") return cam;
				}
				return null;
			}
		}

		public Matrix4x4 projectionMatrix {
			get { return projection ?? Perspective(); }
			set { projection = value; }
		}

		public void ResetProjectionMatrix(){
			projection = null;
		}

		/// <summary>
		/// Empty in this stub; in Unity it makes the view matrix follow the camera's transform
		/// again.
		/// </summary>
		public void ResetWorldToCameraMatrix(){
		}

		Matrix4x4 Perspective(){
			float near = 0.3f, far = 1000f;
			float f = 1f / (float)Math.Tan(fieldOfView * Math.PI / 360);
			Matrix4x4 m = new Matrix4x4();
			m.m00 = f / aspect;
			m.m11 = f;
			m.m22 = -(far + near) / (far - near);
			m.m23 = -2 * far * near / (far - near);
			m.m32 = -1;
			return m;
		}

		/// <summary>
		/// The ray goes along +z from the screen point mapped through the orthographic size and aspect.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 point){
			// Unity uses the perspective projection unless the camera is orthographic; this stub
			// always maps orthographically and ignores rotation.
			float x = (point.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
			float y = (point.y / Screen.height - 0.5f) * 2 * orthographicSize;
			return new Ray(transform.position + new Vector3(x, y, 0), new Vector3(0, 0, 1));
		}
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string propertyName){
			return offsets.TryGetValue(propertyName, out Vector2 offset) ? offset : Vector2.zero;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset){
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial = new Material();

		/// <summary>
		/// Unity's material copies sharedMaterial on first read; here both names give one object.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MeshRenderer : Renderer {
	}

	public class Animator : Component {
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value){ parameters[name] = value; }
		public void SetFloat(string name, float value){ parameters[name] = value; }
		public void SetInteger(string name, int value){ parameters[name] = value; }
	}

	/// <summary>
	/// Keeps the clip last played: "" for the default clip.
	/// </summary>
	public class Animation : Component {
		string playing;

		public void Play(){
			playing = "";
		}

		public void Play(string animation){
			playing = animation;
		}

		public bool IsPlaying(string name){
			return playing == name;
		}
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class TextMesh : Component {
		public string text;
	}
}
