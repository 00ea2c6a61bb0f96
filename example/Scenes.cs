// The host's part, as Unity's build settings, scenes and inspector would do it: the scene builders make
// the objects and set the fields the scripts use; Do runs one typed command. All game logic is in src/.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>Starts anew with every scene registered, loads the level and runs its first frame.</summary>
	public static void Open (int level) {
		Engine.Reset ();
		for (int i = 0; i <= 12; i++) {
			int n = i;
			Engine.Scene (n, () => Build (n));
		}
		Application.LoadLevel (level);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>The object of that name, the active one first.</summary>
	public static GameObject Find (string name) {
		return Engine.Objects.Where (g => g.name == name).OrderBy (g => !g.activeInHierarchy).FirstOrDefault ();
	}

	/// <summary>One command: wait S, key NAME, click NAME, call METHOD [ARG], show NAME, prefs KEY [VALUE], load N.</summary>
	public static void Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length < 2) {
			return;
		}
		switch (w [0]) {
		case "wait":
			Engine.Run (float.Parse (w [1], CultureInfo.InvariantCulture));
			return;
		case "key":
			Engine.Press (w [1]);
			break;
		case "click":
			GameObject g = Find (w [1]);
			if (g == null || !g.activeInHierarchy) {
				Console.WriteLine ("no active object " + w [1]);
				return;
			}
			Engine.Click (g.transform.position - Camera.main.transform.position);
			break;
		case "call":
			MonoBehaviour script = Engine.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).FirstOrDefault (s => s.GetType ().GetMethod (w [1]) != null);
			if (script == null) {
				Console.WriteLine ("no script has " + w [1]);
				return;
			}
			MethodInfo method = script.GetType ().GetMethod (w [1]);
			method.Invoke (script, w.Length > 2 ? new[] { Convert.ChangeType (w [2], method.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture) } : null);
			break;
		case "show":
			Show (Find (w [1]));
			return;
		case "prefs":
			if (w.Length > 2) {
				PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
			}
			Console.WriteLine (w [1] + " = " + PlayerPrefs.GetInt (w [1]));
			return;
		case "load":
			Application.LoadLevel (int.Parse (w [1]));
			break;
		default:
			Console.WriteLine ("unknown command " + w [0]);
			return;
		}
		Engine.Frame ();
	}

	static void Show (GameObject g) {
		if (g == null) {
			Console.WriteLine ("no object of that name");
			return;
		}
		Console.WriteLine (g.name + (g.activeInHierarchy ? " active" : " inactive") + " at " + g.transform.position);
		foreach (Component c in g.GetComponents<Component> ().Skip (1)) {
			string s = "  " + c.GetType ().Name;
			if (c is Behaviour b) {
				s += b.enabled ? " on" : " off";
			}
			if (c is Collider box) {
				s += box.enabled ? " on" : " off";
			}
			if (c is Animation a) {
				s += ", playing " + a.playing;
			}
			if (c is TextMesh t) {
				s += ": " + t.text;
			}
			if (c is MeshRenderer r) {
				s += ", material " + r.material.name;
			}
			Console.WriteLine (s);
		}
	}

	static void Build (int level) {
		Console.WriteLine ("level " + level + " loaded");
		if (level == 1) {
			GunScreen ();
		} else if (level >= 3) {
			Level (level);
		}
	}

	static GameObject Make (string name, float x, float y, float z, GameObject parent = null, bool active = true) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		g.transform.parent = parent ? parent.transform : null;
		g.SetActive (active);
		return g;
	}

	/// <summary>A clickable object in front of the camera at screen point (x, y).</summary>
	static GameObject Button (string name, float x, float y, GameObject parent = null, bool active = true) {
		GameObject g = Make (name, x, y, 1, parent, active);
		g.AddComponent<BoxCollider> ();
		return g;
	}

	/// <summary>A hidden dialog with its buttons in one row.</summary>
	static GameObject Dialog (string name, float row, params string[] buttons) {
		GameObject g = Make (name, 0, 0, 2, null, false);
		for (int i = 0; i < buttons.Length; i++) {
			Button (buttons [i], -8 + 2 * i, row, g);
		}
		return g;
	}

	static GameObject MainCamera () {
		GameObject cam = Make ("Main Camera", 0, 0, 0);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.AddComponent<AudioSource> ();
		return cam;
	}

	static void GunScreen () {
		GunSelection s = MainCamera ().AddComponent<GunSelection> ();
		s.txTotalSocre = Make ("score", 0, 6, 3).AddComponent<TextMesh> ();
		s.Locked = Make ("Locked", 0, -6, 3);
		s.Guns = new[] { Make ("gun0", 0, 0, 3), Make ("gun1", 0, 0, 3, null, false) };
		s.right = Button ("right", 4, 0);
		s.left = Button ("left", -4, 0);
		s.Select = Button ("Select", 0, -3);
		s.buyButton = Button ("buyButton", 3, -3);
		s.backButton = Button ("backButton", -3, -3);
		s.buttonClick = new AudioClip ();
	}

	static void Level (int level) {
		GameObject cam = MainCamera ();
		GameDialogs d = cam.AddComponent<GameDialogs> ();
		cam.AddComponent<TimeController> ().enabled = false;
		GamePlayButtons p = cam.AddComponent<GamePlayButtons> ();
		if (level >= 4) {
			cam.AddComponent<GamePlayScript> ();
		}
		d.Cam = cam.GetComponent<Camera> ();
		d.success = Dialog ("success", 4, "Button_next", "home");
		d.failed = Dialog ("failed", 6, "Button_restart", "Button_main");
		d.gameover = Dialog ("gameover", 8, "Button_restart", "Button_Exit");
		d.timesup = Dialog ("timesup", 10, "Button_restart", "Button_main");
		d.refill = Dialog ("refill", 12, "Button_refill");
		d.paused = Dialog ("paused", 14, "Button_resume", "Button_main");
		d.allBG = Dialog ("allBG", 0);
		d.MD = Dialog ("mission", -4, "play");
		d.MD.SetActive (true);
		d.loading = Make ("loading", 0, 0, 2, null, false);
		d.joyStick = Make ("joystick", -8, -8, 1, null, false);
		d.BtnPunch = Make ("BtnPunch", -6, -8, 1, null, false);
		d.gameUI = Make ("gameUI", 0, 0, 2, null, false);
		Make ("carUI", 0, 0, 2, d.gameUI);
		d.BtnCharacter = Make ("character", -4, -8, 1);
		d.gas = Make ("gas", 0, 0, 1);
		d.back = Make ("back", 0, 0, 1);
		d.left = Make ("left", 0, 0, 1);
		d.right = Make ("right", 0, 0, 1);
		d.handbreak = Make ("handbreak", 0, 0, 1);
		foreach (GameObject control in new[] { d.gas, d.back, d.left, d.right, d.handbreak }) {
			control.AddComponent<Image> ();
		}
		d.carCam = Make ("carCam", 120, 3, 115);
		d.characterPos = Make ("characterPos", 115, 0, 120);

		// The car: its collider is reached at child 1/2/0/0.
		d.car = Make ("car", 120, 0, 120);
		d.car.AddComponent<RadarSystem> ();
		d.car.AddComponent<Rigidbody> ();
		Make ("body", 120, 0, 120, d.car);
		GameObject frame = Make ("frame", 120, 0, 120, d.car);
		Make ("seat", 120, 0, 120, frame);
		Make ("door", 120, 0, 120, frame);
		GameObject hitbox = Make ("hitbox", 120, 0, 120, Make ("wheel", 120, 0, 120, Make ("axle", 120, 0, 120, frame)));
		hitbox.AddComponent<BoxCollider> ().enabled = false;

		// GamePlayButtons' pause menu; GameDialogs finds the pause button as controllers/pause.
		p.pauseButton = Button ("pause", 8, -8, Make ("controllers", 0, 0, 1));
		p.buttonClick = new AudioClip ();
		p.dia_pause = Make ("menu", 0, 0, 2, null, false);
		p.button_res = Button ("menu_resume", 4, -6, null, false);
		p.button_rest = Button ("menu_restart", 6, -6, null, false);
		p.button_main = Button ("menu_main", 8, -6, null, false);
		p.button_levels = Button ("levels", 10, -6);
		p.button_levels.tag = "levels";

		// The enemies, made before the player whose enemyDetector lists them.
		GameObject enemies = Make ("enemies", 100, 0, 110);
		GameObject[] fighters = { Make ("enemy1", 100, 0, 107, enemies), Make ("enemy2", 106, 0, 107, enemies) };
		GameObject player = Make ("player", 100, 0, 100);
		player.tag = "Player";
		d.player = player;
		enemyDetector e = player.AddComponent<enemyDetector> ();
		player.AddComponent<LookAtTarget2> ();
		player.AddComponent<Animation> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<FPSInputController> ().enabled = false;
		e.player = player;
		e.Enemies = new GameObject[20];
		fighters.CopyTo (e.Enemies, 0);
		e.newMaterial = new Material { name = "hit" };
		e.reactSound = new AudioClip ();
		e.punchSound = new AudioClip ();
		e.deathSound = new AudioClip ();
		foreach (GameObject f in fighters) {
			Vector3 at = f.transform.position;
			f.transform.rotation = Quaternion.LookRotation (player.transform.position - at);
			f.AddComponent<EnemyMovement> ();
			f.AddComponent<distanceMeter> ();
			f.AddComponent<LookAtTarget> ().enabled = false;
			f.AddComponent<Animation> ();
			f.AddComponent<BoxCollider> ();
			GameObject body = Make ("body", at.x, at.y, at.z, f);
			Make ("part1", at.x, at.y, at.z, body).AddComponent<MeshRenderer> ().material = new Material { name = "skin" };
			Make ("part2", at.x, at.y, at.z, body).AddComponent<MeshRenderer> ().material = new Material { name = "skin" };
		}

		// The shooter stands beyond its 20-unit range until the player comes.
		GameObject shooter = Make ("shooter", 130, 0, 100);
		EnemyMovement2 m = shooter.AddComponent<EnemyMovement2> ();
		m.minRange = 3;
		m.maxRange = 20;
		EnemybulletShooter gun = shooter.AddComponent<EnemybulletShooter> ();
		gun.spawner = Make ("spawner", 130, 0, 101, shooter).transform;
		GameObject bullet = Make ("bullet", 130, -20, 100);
		bullet.AddComponent<Rigidbody> ();
		bullet.AddComponent<BoxCollider> ();
		gun.bullet = bullet.transform;

		// The helicopter flies down to its landing pad with the enemies hidden until it touches.
		GameObject pad = Make ("pad", 90, 0, 100);
		pad.AddComponent<BoxCollider> ();
		GameObject heli = Make ("helicopter", 90, 10, 100);
		GameObject rotor = Make ("rotor", 90, 11, 100, heli);
		rotor.AddComponent<HelliRotor> ().rotationsPerMinute = 300;
		HelliTarget t = heli.AddComponent<HelliTarget> ();
		HelliFollow follow = heli.AddComponent<HelliFollow> ();
		heli.AddComponent<HelliEffect> ();
		heli.AddComponent<Rigidbody> ();
		heli.AddComponent<BoxCollider> ();
		t.target = pad.transform;
		t.enmeies = enemies.transform;
		t.speed = 5;
		t.hellisound = heli.AddComponent<AudioSource> ();
		t.hellicopter = heli.transform;
		follow.target = player.transform;
		follow.target2 = rotor.transform;
	}
}
