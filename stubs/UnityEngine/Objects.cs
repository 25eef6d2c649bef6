// Stands in for the Unity engine: game objects, their components and the assets they hold.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object compares equal to null and tests false.
		public static bool operator ==(Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Destruction is immediate here: the object tests false and leaves Engine.objects at once,
		/// while Unity waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) => obj.Remove();
		internal virtual void Remove() => destroyed = true;

		/// <summary>
		/// Only a GameObject is accepted and a component throws an InvalidCastException here, while
		/// Unity keeps that component's whole GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		/// <summary>Puts a copy of a GameObject, with a copy of each component, in the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject(source.name) { tag = source.tag };
			copy.components.Clear();
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				// Awake and Start of the copy wait for the next Engine.Frame, while Unity calls
				// Awake inside Instantiate.
				if (clone is MonoBehaviour behaviour) behaviour.awake = false;
				copy.components.Add(clone);
			}
			copy.transform = (Transform)copy.GetComponent(typeof(Transform));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;

		/// <summary>An asset (a prefab) stays out of the scene: only its copies play.</summary>
		public GameObject(string name = "GameObject", bool asset = false) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (!asset) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			// The new component's Awake waits for the next Engine.Frame, while Unity runs it
			// inside AddComponent.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

		internal override void Remove() {
			base.Remove();
			foreach (Component component in components) component.destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
		public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));

		internal override void Remove() {
			base.Remove();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;

		/// <summary>Runs the routine to its first yield now; the engine resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Step()) Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		internal bool Step() {
			if (!owner || !routine.MoveNext()) return false;
			resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>No parenting: local rotation is the rotation.</summary>
	public class Transform : Component {
		public Vector3 position;
		Quaternion turn = Quaternion.identity;
		public Quaternion rotation { get => turn; set => turn = value.Normalized(); }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward => turn * Vector3.forward;
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public Vector3 TransformDirection(Vector3 direction) => turn * direction;
		public void Rotate(Vector3 axis, float angle) => rotation = turn * Quaternion.AngleAxis(angle, axis);
	}

	/// <summary>A plain sphere round its object's position.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class CharacterController : Collider {
		public void Move(Vector3 motion) => transform.position += motion;
	}

	/// <summary>Unit mass; the engine moves it by its velocity each frame.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * Time.deltaTime;
	}

	public class Camera : Behaviour {
		public Color backgroundColor;
		public static Camera main => (Camera)GameObject.FindWithTag("MainCamera")?.GetComponent(typeof(Camera));

		/// <summary>The screen's centre looks along forward; a 60 degree field of view spans its height.</summary>
		public Ray ScreenPointToRay(Vector3 position) {
			float scale = MathF.Tan(MathF.PI / 6) / (Screen.height / 2f);
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
			return new Ray(transform.position, transform.rotation * offset);
		}
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Material : Object {
		public Texture mainTexture;
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
		public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class GUITexture : Behaviour {
		public Texture texture;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	/// <summary>Keeps every clip it played.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public List<AudioClip> played = new List<AudioClip>();
		public void Play() => played.Add(clip);
		/// <summary>
		/// volumeScale is ignored and the clip is only recorded, where Unity scales its volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}
}
