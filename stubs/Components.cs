// Stand-in for Unity's built-in components (not Unity's code): camera, raycasts and box colliders,
// rigidbodies, sound, animation, meshes and text, with only the members that the scripts call.
using System;
using System.Linq;

namespace UnityEngine {

	/// <summary>A plain orthographic camera: a screen point (x, y) is the same offset from its position.</summary>
	public class Camera : Behaviour {

		/// <summary>The enabled Camera on the object tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag ("MainCamera");
				return g ? g.GetComponents<Camera> ().FirstOrDefault (c => c.enabled) : null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (transform.position + new Vector3 (position.x, position.y, 0), transform.forward);
		}
	}

	public struct Ray {

		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {

		public Collider collider;
	}

	public static class Physics {

		/// <summary>The nearest enabled collider of an active object that the ray crosses.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.ActiveComponents<Collider> ().Where (c => c.enabled)) {
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
				float near = 0, far = float.MaxValue;
				for (int k = 0; k < 3; k++) {
					if (d [k] == 0) {
						if (o [k] < lo [k] || o [k] > hi [k]) {
							far = -1;
						}
						continue;
					}
					float t1 = (lo [k] - o [k]) / d [k], t2 = (hi [k] - o [k]) / d [k];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near < nearest) {
					nearest = near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider;
		}
	}

	public class Collider : Component {

		public bool enabled = true;

		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }

		internal bool Overlaps (Collider other) {
			return Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y && Min.z < other.Max.z && other.Min.z < Max.z;
		}
	}

	/// <summary>A box around its object's position, without rotation or scale.</summary>
	public class BoxCollider : Collider {

		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 Min { get { return transform.position + center - size * 0.5f; } }
		internal override Vector3 Max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Rigidbody : Component {

		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collision {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public float volume = 1;

		public void PlayOneShot (AudioClip clip) {
		}
	}

	public static class AudioListener {

		public static float volume = 1;
	}

	/// <summary>Plays one clip at a time; the clip playing can be read.</summary>
	public class Animation : Behaviour {

		public string playing { get; private set; }

		public void CrossFade (string animation) {
			playing = animation;
		}

		public void Stop (string name) {
			if (playing == name) {
				playing = null;
			}
		}
	}

	public class Material : Object {
	}

	public class MeshRenderer : Component {

		public Material material;
	}

	public class TextMesh : Component {

		public string text;
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
	}
}
