// Stands in for the Unity engine: the scene, its frame loop and the devices, as the host drives them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>The host's part of the engine: the scene, and one call a frame.</summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Empties the scene and sets the clock and the devices back.</summary>
		public static void Reset() {
			objects.Clear();
			coroutines.Clear();
			touching.Clear();
			Time.time = 0;
			Input.mousePosition = Vector3.zero;
			Input.mouseButtons = new bool[3];
			Input.axes.Clear();
			Screen.showCursor = true;
			Screen.lockCursor = false;
			Application.loadedLevelName = null;
		}

		/// <summary>Plays one frame: Awake and Start of new behaviours, triggers, Update, coroutines, bodies, OnGUI.</summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> fresh = All<MonoBehaviour>().Where(b => !b.awake).ToList();
			foreach (MonoBehaviour behaviour in fresh) {
				behaviour.awake = true;
				Send(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in fresh) Send(behaviour, "Start");

			List<Collider> colliders = All<Collider>();
			HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a || !b || a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					overlaps.Add((a, b));
					foreach (string message in touching.Contains((a, b)) ? new[] { "OnTriggerStay" } : new[] { "OnTriggerEnter", "OnTriggerStay" }) {
						Trigger(a, b, message);
						Trigger(b, a, message);
					}
				}
			}
			touching = overlaps;

			foreach (MonoBehaviour behaviour in All<MonoBehaviour>()) if (behaviour && behaviour.enabled) Send(behaviour, "Update");
			foreach (Coroutine coroutine in coroutines.ToList()) {
				if (coroutine.resumeAt <= Time.time && !coroutine.Step()) coroutines.Remove(coroutine);
			}
			foreach (Rigidbody body in All<Rigidbody>()) body.transform.position += body.velocity * deltaTime;
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in All<MonoBehaviour>()) if (behaviour && behaviour.enabled) Send(behaviour, "OnGUI");
		}

		/// <summary>Every component of that type in the scene, as it stands now.</summary>
		internal static List<T> All<T>() => objects.ToList().SelectMany(o => o.components.OfType<T>()).ToList();

		/// <summary>Tells every behaviour on one side, with the other side's collider.</summary>
		static void Trigger(Collider side, Collider other, string message) {
			foreach (MonoBehaviour behaviour in side.gameObject.components.OfType<MonoBehaviour>().ToList()) if (behaviour && other) Send(behaviour, message, other);
		}

		static void Send(MonoBehaviour behaviour, string message, params object[] arguments) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null && method.GetParameters().Length == arguments.Length) method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	public static class Time {
		public static float time, deltaTime;
	}

	/// <summary>Holds what the host sets.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetMouseButton(int button) => mouseButtons[button];
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool showCursor = true, lockCursor;
	}

	/// <summary>Keeps what was drawn in the last OnGUI.</summary>
	public static class GUI {
		public static int depth;
		public static List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();
		public static void Label(Rect position, Texture image) => drawn.Add((position, image));
	}

	/// <summary>No scenes are written: a loaded level starts empty but for what was kept.</summary>
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			foreach (GameObject o in Engine.objects.ToList()) if (!o.kept) Object.Destroy(o);
		}
	}

	public static class Physics {
		/// <summary>The nearest collider sphere that the ray meets from outside within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider collider in Engine.All<Collider>()) {
				Vector3 toCentre = collider.transform.position - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction), gap = collider.radius * collider.radius - Vector3.Dot(toCentre, toCentre) + along * along;
				float reach = along - MathF.Sqrt(gap);
				if (gap < 0 || reach < 0 || reach > distance) continue;
				distance = reach;
				found = true;
				hitInfo.point = ray.origin + ray.direction * reach;
				hitInfo.normal = (hitInfo.point - collider.transform.position).normalized;
				hitInfo.transform = collider.transform;
			}
			return found;
		}
	}
}
