// Stand-in for Unity's object model (not Unity's code): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members that the scripts, the example and the tests call.
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661 // == compares references, as Equals does

namespace UnityEngine {

	public class Object {

		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Gone { get { return destroyed; } }

		static bool IsNull (Object o) {
			return ReferenceEquals (o, null) || o.Gone;
		}

		/// <summary>A destroyed object tests false and equals null.</summary>
		public static implicit operator bool (Object o) {
			return !IsNull (o);
		}

		public static bool operator == (Object a, Object b) {
			return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		/// <summary>Copies a GameObject with its components' fields and its children.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject g = Copy ((GameObject)original, null);
			g.name = original.name + "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		static GameObject Copy (GameObject source, Transform parent) {
			GameObject g = new GameObject (source.name);
			g.tag = source.tag;
			g.SetActive (source.activeSelf);
			g.transform.position = source.transform.position;
			g.transform.rotation = source.transform.rotation;
			g.transform.parent = parent;
			foreach (Component c in source.components.Skip (1)) {
				Component copy = (Component)c.MemberwiseClone ();
				if (copy is MonoBehaviour b) {
					b.started = false;
				}
				g.Add (copy);
			}
			foreach (Transform child in source.transform.children) {
				Copy (child.gameObject, g.transform);
			}
			return g;
		}

		public static void Destroy (Object o) {
			GameObject g = (GameObject)o;
			g.destroyed = true;
			g.transform.parent = null;
			Engine.objects.Remove (g);
			foreach (Transform child in g.transform.children.ToArray ()) {
				Destroy (child.gameObject);
			}
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.ActiveComponents<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();

		public string tag = "Untagged";

		public Transform transform { get; }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; } = true;

		/// <summary>Itself and every parent active.</summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			Add (transform);
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		internal void Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy) {
				Engine.Send (c, "Awake");
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			Add (c);
			return c;
		}

		/// <summary>The first component assignable to T, in the order added, Transform first.</summary>
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>An active object by name; "a/b" walks from a to its child b.</summary>
		public static GameObject Find (string path) {
			string[] names = path.Split ('/');
			foreach (GameObject g in Engine.objects) {
				Transform t = g.name == names [0] ? g.transform : null;
				for (int i = 1; i < names.Length && t; i++) {
					t = t.children.FirstOrDefault (c => c.name == names [i]);
				}
				if (t && t.gameObject.activeInHierarchy) {
					return t.gameObject;
				}
			}
			return null;
		}

		public static GameObject FindWithTag (string tag) {
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } }

		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> () {
			return gameObject.GetComponents<T> ();
		}
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	/// <summary>A script: the engine sends it Awake, Start, Update and OnCollisionEnter by name.</summary>
	public class MonoBehaviour : Behaviour {

		internal bool started;

		public void StartCoroutine (string methodName) {
			Engine.StartRoutine (this, methodName);
		}

		public void StartCoroutine (string methodName, object value) {
			Engine.StartRoutine (this, methodName, value);
		}

		public void StopCoroutine (string methodName) {
			Engine.StopRoutines (this, methodName);
		}

		public void StopAllCoroutines () {
			Engine.StopRoutines (this, null);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>Positions are world positions: children do not follow their parent.</summary>
	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}

		public void Rotate (Vector3 eulerAngles) {
			rotation = rotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		/// <summary>Moves in local space, along the object's own axes.</summary>
		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}
	}
}
