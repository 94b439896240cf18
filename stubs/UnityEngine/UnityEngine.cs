// A plain stand-in for the Unity engine, not a rebuild of it: only what the scripts in src/Assets/Sc call,
// and Engine.Frame, the engine's frame that the start runs. Objects go by their tag; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public override string ToString () { return $"({x:0.#}, {y:0.#}, {z:0.#})"; }
	}

	// Holds the Euler angles that Transform reads and writes.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public class Object {
		public static void Destroy (Object obj) {
			Engine.doomed.Add (obj);
		}
		public static Object Instantiate (Object original) {
			// Only the object and its own components are copied, field by field; Unity also copies
			// the object's children, which this stub leaves out.
			GameObject o = (GameObject)original, g = (GameObject)o.MemberwiseClone ();
			g.components = o.components.Select (c => {
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = g;
				return k;
			}).ToList ();
			g.transform = g.GetComponent<Transform> ();
			GameObject.scene.Add (g);
			return g;
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject g = (GameObject)Instantiate (original);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
	}

	public class GameObject : Object {
		// The objects in play; one that is not here, such as a prefab, is only handed to Instantiate.
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		public GameObject (string tag) {
			this.tag = tag;
			transform = AddComponent<Transform> ();
		}
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return scene.Where (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 position {
			// Only the parent's position is added; Unity also applies the parent's rotation and
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}
		// Unity turns about z, then x, then y.
		public Vector3 forward {
			get {
				float x = eulerAngles.x * MathF.PI / 180, y = eulerAngles.y * MathF.PI / 180;
				return new Vector3 (MathF.Cos (x) * MathF.Sin (y), -MathF.Sin (x), MathF.Cos (x) * MathF.Cos (y));
			}
		}
		// Exact for turns about the object's own z axis, the only ones that the scripts make.
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles += new Vector3 (xAngle, yAngle, zAngle);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	// A box of the given size about the object's position.
	public class Collider : Component {
		public Vector3 size;
		/// <summary>
		/// Any two overlapping boxes meet here; in Unity a trigger event also needs a trigger
		/// collider and a Rigidbody.
		/// </summary>
		internal bool Touches (Collider other) {
			Vector3 d = transform.position - other.transform.position, s = (size + other.size) * 0.5f;
			return MathF.Abs (d.x) < s.x && MathF.Abs (d.y) < s.y && MathF.Abs (d.z) < s.z;
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) {
			bools[name] = value;
		}
		public bool GetBool (string name) {
			return bools.GetValueOrDefault (name);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine (string methodName, object value = null) {
			Engine.Resume (new Engine.Job { b = this, e = (IEnumerator)Send (methodName, value == null ? null : new[] { value }) });
		}
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.jobs.Add (new Engine.Job { b = this, m = methodName, due = Engine.frame + Engine.Frames (time), rate = Engine.Frames (repeatRate) });
		}
		internal object Send (string name, params object[] args) {
			return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		/// <summary>
		/// Each frame is a fixed 0.02 seconds here, whereas Unity measures every frame.
		/// </summary>
		public static float deltaTime = 0.02f, time;
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			// This throws when min is above max, unlike Unity's Mathf.Clamp, which does not throw.
			return Math.Clamp (value, min, max);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public enum KeyCode { W, A, S, D, KeypadEnter, Alpha1, Alpha2, Keypad1, Keypad2, Mouse0 }

	// The keys held and the mouse's X axis, which the start sets for each frame.
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode> (), before = new HashSet<KeyCode> ();
		public static float mouseX;
		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}
		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !before.Contains (key);
		}
		public static bool GetMouseButtonDown (int button) {
			return GetKeyDown (KeyCode.Mouse0 + button);
		}
		public static float GetAxis (string axisName) {
			return axisName == "Mouse X" ? mouseX : 0;
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Application {
		public static bool quitting;
		public static void Quit () {
			quitting = true;
		}
	}

	public static class Engine {
		internal class Job {
			public MonoBehaviour b;
			public IEnumerator e;
			public string m;
			public int due, rate;
		}
		internal static List<Job> jobs = new List<Job> ();
		internal static HashSet<Object> doomed = new HashSet<Object> ();
		internal static int frame;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Reset () {
			GameObject.scene.Clear ();
			jobs.Clear ();
			doomed.Clear ();
			touching.Clear ();
			Input.held.Clear ();
			Input.before.Clear ();
			Input.mouseX = 0;
			frame = 0;
			Time.time = 0;
			Cursor.visible = true;
			Application.quitting = false;
		}
		public static int Frames (float seconds) {
			return (int)MathF.Round (seconds / Time.deltaTime);
		}
		// A coroutine runs up to its next WaitForSeconds, then waits for it.
		internal static void Resume (Job j) {
			jobs.Remove (j);
			if (j.e.MoveNext ()) {
				// Only WaitForSeconds may be yielded here; a null yield, which Unity takes as one
				// frame, throws a cast error.
				j.due = frame + Frames (((WaitForSeconds)j.e.Current).seconds);
				jobs.Add (j);
			}
		}
		public static void Frame () {
			Time.time = ++frame * Time.deltaTime;
			List<GameObject> live = GameObject.scene.Where (g => g.activeSelf).ToList ();
			List<MonoBehaviour> behaviours = live.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in behaviours.Where (b => !b.started)) {
				b.started = true;
				b.Send ("Start");
			}
			foreach (Rigidbody r in live.Select (g => g.GetComponent<Rigidbody> ()).Where (r => r != null)) {
				r.transform.position += r.velocity * Time.deltaTime;
			}
			List<Collider> colliders = live.Select (g => g.GetComponent<Collider> ()).Where (c => c != null).ToList ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			foreach (Collider a in colliders) {
				foreach (Collider o in colliders.Where (o => o != a && a.Touches (o))) {
					now.Add ((a, o));
					if (!touching.Contains ((a, o))) {
						foreach (MonoBehaviour b in a.gameObject.components.OfType<MonoBehaviour> ()) {
							b.Send ("OnTriggerEnter", o);
						}
					}
				}
			}
			touching = now;
			foreach (MonoBehaviour b in behaviours.Where (b => b.gameObject.activeSelf)) {
				b.Send ("Update");
			}
			foreach (Job j in jobs.Where (j => j.due <= frame).ToList ()) {
				if (j.e != null) {
					Resume (j);
				} else {
					j.due += j.rate;
					j.b.Send (j.m);
				}
			}
			GameObject.scene.RemoveAll (g => doomed.Contains (g));
			jobs.RemoveAll (j => doomed.Contains (j.b.gameObject));
			doomed.Clear ();
			Input.before = new HashSet<KeyCode> (Input.held);
		}
	}
}

namespace UnityEngine.UI {
	public class Text {
		public string text = "";
	}

	public class Slider {
		public float value;
	}
}
