// Stand-in for Unity's physics, plain: 2D gravity, landing on boxes, trigger messages and Linecast; the 3D
// Rigidbody's velocity and the box raycast that taps use.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		Vector2 speed;
		bool sleeping;
		public float angularVelocity;
		public float gravityScale = 1f;
		public float mass = 1f;

		public Vector2 velocity { get { return speed; } set { speed = value; sleeping = false; } }

		public void AddForce(Vector2 force){
			AddForce(force, ForceMode2D.Force);
		}

		public void AddForce(Vector2 force, ForceMode2D mode){
			// Force mode adds force / mass * fixedDeltaTime to velocity at once in this stub,
			// where Unity accumulates the force and applies it during the next physics step.
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}

		public void Sleep(){
			sleeping = true;
		}

		public void WakeUp(){
			sleeping = false;
		}

		internal bool isSleeping { get { return sleeping; } }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		internal virtual Vector2 half { get { return Vector2.zero; } }
		internal Vector2 center { get { return (Vector2)transform.position + offset; } }
		internal bool live { get { return enabled && gameObject.activeInHierarchy; } }

		internal Rigidbody2D body {
			get {
				for(Transform t = transform; t != null; t = t.parent){
					Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
					if(rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 half { get { return size / 2; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit){
			return hit.collider != null;
		}
	}

	public static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask){
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach(Collider2D c in Object.FindObjectsOfType<Collider2D>()){
				if(!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				Vector2 min = c.center - c.half, max = c.center + c.half;
				float t0 = 0, t1 = 1;
				if(Slab(start.x, end.x - start.x, min.x, max.x, ref t0, ref t1) && Slab(start.y, end.y - start.y, min.y, max.y, ref t0, ref t1) && t0 < nearest){
					nearest = t0;
					hit.collider = c;
				}
			}
			return hit;
		}

		/// <summary>
		/// Narrows [t0, t1] to where origin + t * direction lies between min and max on one axis.
		/// </summary>
		internal static bool Slab(float origin, float direction, float min, float max, ref float t0, ref float t1){
			if(Math.Abs(direction) < 1e-9f) return origin >= min && origin <= max;
			float a = (min - origin) / direction, b = (max - origin) / direction;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 <= t1;
		}

		static bool Overlap(Collider2D a, Collider2D b){
			Vector2 d = a.center - b.center;
			return Math.Abs(d.x) < a.half.x + b.half.x && Math.Abs(d.y) < a.half.y + b.half.y;
		}

		internal static void Step(float dt){
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
			foreach(Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()){
				if(body.isSleeping) continue;
				Collider2D own = body.GetComponent<Collider2D>();
				float bottom = own == null ? 0 : own.center.y - own.half.y;
				// Gravity is a fixed -9.81 times gravityScale here, unlike Unity, which takes it
				// from Physics2D.gravity.
				Vector2 v = body.velocity + new Vector2(0, -9.81f * body.gravityScale * dt);
				body.velocity = v;
				body.transform.position += (Vector3)(v * dt);
				// Bodies only land on the tops of non-trigger boxes while not rising, with no side
				// or ceiling contacts, unlike Unity, which resolves every overlap.
				if(own == null || own.isTrigger || !own.enabled || v.y > 0) continue;
				foreach(Collider2D other in colliders){
					if(other.body == body || other.isTrigger || !other.live || !Overlap(own, other)) continue;
					float top = other.center.y + other.half.y;
					if(bottom < top - 0.001f) continue;
					body.transform.position += new Vector3(0, top - (own.center.y - own.half.y), 0);
					body.velocity = new Vector2(body.velocity.x, 0);
				}
			}
			foreach(Rigidbody body in Object.FindObjectsOfType<Rigidbody>()){
				// 3D bodies move by velocity alone, with no gravity, unlike Unity, where
				// useGravity is on by default.
				body.transform.position += body.velocity * dt;
			}

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < colliders.Length; i++){
				for(int j = i + 1; j < colliders.Length; j++){
					Collider2D a = colliders[i], b = colliders[j];
					if(!a.enabled || !b.enabled || !(a.isTrigger || b.isTrigger)) continue;
					Rigidbody2D bodyA = a.body, bodyB = b.body;
					if((bodyA == null && bodyB == null) || bodyA == bodyB || !Overlap(a, b)) continue;
					now.Add(a.id < b.id ? (a, b) : (b, a));
				}
			}
			List<(string, Collider2D, Collider2D)> messages = new List<(string, Collider2D, Collider2D)>();
			foreach(var pair in now){
				messages.Add((touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D", pair.Item1, pair.Item2));
			}
			foreach(var pair in touching){
				if(!now.Contains(pair) && !pair.Item1.gameObject.removed && !pair.Item2.gameObject.removed) messages.Add(("OnTriggerExit2D", pair.Item1, pair.Item2));
			}
			touching = now;
			foreach(var (message, a, b) in messages){
				Send(a.gameObject, message, b);
				Send(b.gameObject, message, a);
			}
		}

		static void Send(GameObject go, string message, Collider2D other){
			foreach(Component c in go.components.ToArray()){
				if(c is MonoBehaviour) Engine.Call(c, message, other);
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction){
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit){
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach(BoxCollider box in Object.FindObjectsOfType<BoxCollider>()){
				// Only BoxCollider counts, as an axis-aligned box at the transform's position
				// without rotation or scale, unlike Unity, which hits any 3D collider in its true
				// pose.
				Vector3 min = box.transform.position - box.size / 2, max = box.transform.position + box.size / 2;
				float t0 = 0, t1 = float.MaxValue;
				if(Physics2D.Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref t0, ref t1) && Physics2D.Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref t0, ref t1)
					&& Physics2D.Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref t0, ref t1) && t0 < nearest){
					nearest = t0;
					hit.transform = box.transform;
				}
			}
			return hit.transform != null;
		}
	}
}
