// Stand-in for the Unity engine: just the members that src/ and the host call, doing their real work.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal N.Vector3 V => new(x, y, z);
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.V + b.V);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.V - b.V);
		/// <summary>
		/// This comparison is exact, unlike Unity, which treats vectors closer than 1e-5 as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.V == b.V;
		public static bool operator !=(Vector3 a, Vector3 b) => a.V != b.V;
		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) =>
			(to - from).V.Length() <= step ? to : new(from.V + N.Vector3.Normalize((to - from).V) * step);
	}

	// Turns about z, then x, then y.
	public struct Quaternion {
		internal N.Quaternion q;
		public static Quaternion Euler(float x, float y, float z) => new() { q = N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad) };
		const float Rad = MathF.PI / 180;
		public static Vector3 operator *(Quaternion r, Vector3 v) => new(N.Vector3.Transform(v.V, r.q));
	}

	public static class Mathf {
		public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
		public static float LerpAngle(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp(t, 0, 1);
	}

	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

	public static class Debug { public static void Log(object message) => Console.Error.WriteLine(message); }

	public static class Application {
		public static bool Quitting;
		public static void Quit() => Quitting = true;
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// This is always 0.02 s scaled by timeScale, unlike Unity, where it is the measured frame
		/// time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode { W, A, S, D, Space, Escape, Mouse0, Mouse1 }

	public static class Input {
		public static HashSet<KeyCode> Held = new(), Last = new();
		public static float MouseX, MouseY;
		public static bool GetKey(KeyCode key) => Held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Held.Contains(key) && !Last.Contains(key);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		/// <summary>
		/// Any axis name but "Mouse X" reads MouseY here, unlike Unity, which reads the named axis
		/// and throws for an unknown name.
		/// </summary>
		public static float GetAxis(string axis) => axis == "Mouse X" ? MouseX : MouseY;
	}

	public class Object {
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			// The clone is always active and gets no child objects, unlike Unity, which copies the
			// original's active state and its children.
			var o = new GameObject(original.name + "(Clone)") { tag = original.tag };
			foreach (var c in original.Components) {
				var copy = (Component)c.MemberwiseClone();
				(copy.gameObject, copy.Started) = (o, false);
				o.Components.Add(copy);
			}//foreach
			(o.transform.position, o.transform.rotation) = (position, rotation);
			return o;
		}//Instantiate

		public static void Destroy(GameObject obj, float seconds = 0) => obj.DieAt = Engine.Clock + seconds;
	}

	public class GameObject : Object {
		public string name, tag;
		public bool active = true;
		public readonly Transform transform;
		public readonly List<Component> Components = new();
		internal float DieAt = float.MaxValue;
		internal HashSet<GameObject> Touching = new();
		public GameObject(string name, bool inScene = true) {
			(this.name, transform) = (name, new Transform { gameObject = this });
			if (inScene) Engine.Objects.Add(this);
		}//GameObject

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			Components.Add(c);
			return c;
		}//AddComponent

		public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string t) => tag == t;
		public void SetActive(bool value) => active = value;
		public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.active && o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool Started;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		// Calls the script's own message.
		internal void Send(string message, params object[] args) {
			// Only non-public methods are found, unlike Unity, which also calls public message
			// methods.
			if (gameObject.active) GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
		}//Send
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = new() { q = N.Quaternion.Identity };
		N.Quaternion Turn => parent == null ? N.Quaternion.Identity : parent.rotation.q;
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = new(N.Vector3.Transform((value - (parent?.position ?? default)).V, N.Quaternion.Inverse(Turn)));
		}
		public Quaternion rotation {
			get => new() { q = Turn * localRotation.q };
			set => localRotation = new() { q = N.Quaternion.Inverse(Turn) * value.q };
		}
		public Vector3 eulerAngles {
			get {
				// The roll is dropped and z is always 0, unlike Unity's eulerAngles.
				var (x, y) = Aim(N.Vector3.Transform(N.Vector3.UnitZ, rotation.q));
				return new(x, y, 0);
			}
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}
		// Pitch and yaw that turn z to f; nothing here rolls.
		static (float, float) Aim(N.Vector3 f) => (Deg(-f.Y, Math.Sqrt(f.X * f.X + f.Z * f.Z)), Deg(f.X, f.Z));
		static float Deg(double y, double x) => (float)((Math.Atan2(y, x) * 180 / Math.PI + 360) % 360);
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void LookAt(Transform target) {
			var (x, y) = Aim((target.position - position).V);
			rotation = Quaternion.Euler(x, y, 0);
		}//LookAt
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity = new(velocity.V + force.V * Time.deltaTime);
	}

	public class BoxCollider : Component { public Vector3 size = new(1, 1, 1); }

	public class Collision { public GameObject gameObject; }

	public class Animator : Component {
		public readonly Dictionary<string, bool> Bools = new();
		public void SetBool(string name, bool value) => Bools[name] = value;
	}

	public class AudioSource : Component { public void Play() => Console.WriteLine("sound: " + gameObject.name); }

	public class Camera : Component {
		/// <summary>
		/// This takes the first camera in Engine.Objects, active or not and whatever its tag, and
		/// throws when there is none. Unity instead wants the MainCamera tag and gives null.
		/// </summary>
		public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).First(c => c != null);
	}

	// A frame is 0.02 s of game time.
	public static class Engine {
		public static readonly List<GameObject> Objects = new();
		internal static float Clock;

		public static void Frame() {
			List<MonoBehaviour> Live(bool started) => Objects.Where(o => o.active).SelectMany(o => o.Components).OfType<MonoBehaviour>().Where(b => b.Started == started).ToList();
			var fresh = Live(false);
			fresh.ForEach(b => b.Send("Awake"));
			fresh.ForEach(b => { b.Started = true; b.Send("Start"); });
			if (Time.timeScale > 0) {
				Live(true).ForEach(b => b.Send("FixedUpdate"));
				Step(Time.deltaTime);
			}//if
			Live(true).ForEach(b => b.Send("Update"));
			Clock += Time.deltaTime;
			Objects.RemoveAll(o => o.DieAt <= Clock + 1e-4f);
			Input.Last = new(Input.Held);
			SceneManagement.SceneManager.LoadPending();
		}//Frame

		// Gravity, landing, contacts.
		static void Step(float dt) {
			var boxes = Objects.Where(o => o.active && o.GetComponent<BoxCollider>() != null).ToList();
			foreach (var o in boxes.Where(o => o.GetComponent<Rigidbody>() != null)) {
				var body = o.GetComponent<Rigidbody>();
				body.velocity.y -= 9.81f * dt;
				var p = o.transform.position.V + body.velocity.V * dt;
				foreach (var f in boxes.Where(f => f != o && Touch(o, f, p, 0))) {
					float top = f.transform.position.y + Size(f).Y / 2;
					if (top < p.Y) (p.Y, body.velocity.y) = (top + Size(o).Y / 2, 0);
				}//foreach
				o.transform.position = new(p);
			}//foreach
			// Contacts go to any two touching boxes, with or without a Rigidbody, and no
			// OnCollisionExit is ever sent, unlike Unity.
			foreach (var a in boxes) {
				var now = boxes.Where(b => b != a && Touch(a, b, a.transform.position.V, 1e-3f)).ToHashSet();
				foreach (var b in now)
					foreach (var s in a.Components.OfType<MonoBehaviour>()) s.Send(a.Touching.Contains(b) ? "OnCollisionStay" : "OnCollisionEnter", new Collision { gameObject = b });
				a.Touching = now;
			}//foreach
		}//Step

		static N.Vector3 Size(GameObject o) => o.GetComponent<BoxCollider>().size.V;
		// Whether the boxes, a at p, lie within the margin.
		static bool Touch(GameObject a, GameObject b, N.Vector3 p, float margin) {
			var gap = N.Vector3.Abs(p - b.transform.position.V) - (Size(a) + Size(b)) / 2;
			return Math.Max(gap.X, Math.Max(gap.Y, gap.Z)) <= margin;
		}//Touch
	}
}

namespace UnityEngine.UI {
	public class Slider : Component { public float value; }

	public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string path; }

	public static class SceneManager {
		static readonly Dictionary<int, (string Path, Action Build)> Scenes = new();
		static int Active, Pending = -1;
		public static void Register(int index, string path, Action build) => Scenes[index] = (path, build);
		// Loads at the end of the frame.
		public static void LoadScene(int index) => Pending = index;
		public static void LoadScene(string path) => Pending = Scenes.First(s => s.Value.Path == path).Key;
		public static Scene GetActiveScene() => new() { path = Scenes[Active].Path };

		internal static void LoadPending() {
			if (Pending < 0) return;
			(Active, Pending) = (Pending, -1);
			Engine.Objects.Clear();
			Scenes[Active].Build();
		}//LoadPending
	}
}
