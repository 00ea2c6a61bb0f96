// Stand-in for Unity's static services (not Unity's code): time, input, prefs kept in memory for the
// run, level loading, the Android bridge (which only records its calls), logging and WaitForSeconds.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {

		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get { return (float)Engine.now; } }

		/// <summary>1/60 s times timeScale.</summary>
		public static float deltaTime { get; internal set; }

		public static float timeScale = 1;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {

		internal static HashSet<string> pending = new HashSet<string> (), down = new HashSet<string> (), up = new HashSet<string> ();
		internal static bool pendingClick, click;

		public static Vector3 mousePosition { get; internal set; }

		internal static void NextFrame () {
			up = down;
			down = pending;
			pending = new HashSet<string> ();
			click = pendingClick;
			pendingClick = false;
		}

		internal static void Reset () {
			pending.Clear ();
			down.Clear ();
			up.Clear ();
			pendingClick = click = false;
			mousePosition = Vector3.zero;
		}

		public static bool GetKeyDown (string name) {
			return down.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKeyDown (key.ToString ().ToLowerInvariant ());
		}

		public static bool GetKeyUp (KeyCode key) {
			return up.Contains (key.ToString ().ToLowerInvariant ());
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && click;
		}
	}

	public static class PlayerPrefs {

		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		/// <summary>0 when the key is unset.</summary>
		public static int GetInt (string key) {
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android
	}

	public static class Application {

		public static int loadedLevel { get; internal set; }

		public static RuntimePlatform platform { get; internal set; }

		/// <summary>The scene is emptied and the level's builder run at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.levelToLoad = index;
		}

		/// <summary>A request that the host reads.</summary>
		public static void Quit () {
			Engine.QuitRequested = true;
		}
	}

	/// <summary>Records each call by method name; there is no Java here.</summary>
	public class AndroidJavaObject {

		public static readonly List<string> calls = new List<string> ();

		public void Call (string methodName) {
			calls.Add (methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass (string className) {
		}

		public T CallStatic<T> (string methodName) where T : AndroidJavaObject, new() {
			calls.Add (methodName);
			return new T ();
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
