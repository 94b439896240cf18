// The start: does the Unity engine's part for the scripts. It builds the scene that they expect (blank objects stand for
// all art), runs the stand-in's frames, reads commands from standard input and prints what the screen would show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene that the game scripts expect, then drives it from standard input. Load resets
/// the engine and wires the objects in order: the SceneMenager with its camera and enemy-tank
/// prefab, its remaining null fields by reflection, a ChangeScene that shares three of its menu
/// objects, the base, the player with two cannons as children, and two plain boxes. Main runs one
/// frame so that every Start runs, prints Show's one-line state, then hands each input line to Do
/// until the game quits or input ends. The static fields are what Show and the tests read, so Load
/// must run first.
/// </summary>
public static class Game {
	public static SceneMenager sm;
	public static ChangeScene sc;
	public static GameObject player, dz1, dz2;

	// An object in the scene, or a prefab, with a box collider where it has a width.
	static GameObject Make (string tag, bool inScene, float x = 0, float z = 0, float width = 0, float depth = 0) {
		GameObject g = new GameObject (tag);
		g.transform.position = new Vector3 (x, 0, z);
		if (width > 0) {
			// The box is 10 tall, so objects that all sit at y 0 are always separated in x and z
			// only.
			g.AddComponent<Collider> ().size = new Vector3 (width, 10, depth);
		}
		if (inScene) {
			// Only objects in the scene get frames and show up in tag searches; the others stay as
			// prefabs that Instantiate copies.
			GameObject.scene.Add (g);
		}
		return g;
	}
	static GameObject Bullet<T> (string tag) where T : MonoBehaviour, new () {
		GameObject g = Make (tag, false, 0, 0, 1, 1);
		// The Rigidbody lets the engine move each copy by its velocity every frame.
		g.AddComponent<Rigidbody> ();
		g.AddComponent<T> ();
		return g;
	}
	static GameObject Cannon (string tag, float x, GameObject bullet) {
		GameObject g = Make (tag, true, x);
		// The position was stored while the cannon had no parent, so after parenting it counts as
		// an offset from the player: dz1 sits at (120 - 5, 0, 70) = (115, 0, 70) and follows the
		// player.
		g.transform.parent = player.transform;
		Strzel s = g.AddComponent<Strzel> ();
		s.pocisk = bullet;
		s.shot = Make ("", false);
		return g;
	}

	// The field is x 42 to 204, z 68 to 236; the enemies come from far z, the base lies just short of z 68.
	public static void Load () {
		Engine.Reset ();
		sm = Make ("SM", true).AddComponent<SceneMenager> ();
		sm.cam = Make ("cam", true, 120);
		// Make leaves y at 0; the camera starts at y 1, which is still within the tests' menu
		// height of 5 or less.
		sm.cam.transform.position = new Vector3 (120, 1, 0);
		sm.cam.AddComponent<CmMove> ();
		GameObject tank = sm.tankE = Make ("enemy", false, 0, 0, 10, 10);
		// A turn of 180 about y makes forward (sin 180, 0, cos 180) = (0, 0, -1), so the tank
		// faces low z, where the base lies.
		tank.transform.eulerAngles = new Vector3 (0, 180, 0);
		EnemyMove em = tank.AddComponent<EnemyMove> ();
		em.speed = 15;
		em.lufa = Make ("", false);
		em.bam = Make ("bam", false);
		tank.AddComponent<EnemyShot> ().pocisk = Bullet<EsHot> ("BadBullet");
		// Fields set above, such as cam and tankE, are skipped; a null Text field gets a blank
		// Text and a null GameObject field gets a new object in the scene, while a field of any
		// other type, such as the Slider, stays null until set below.
		foreach (var f in typeof (SceneMenager).GetFields ().Where (f => f.GetValue (sm) == null)) {
			f.SetValue (sm, f.FieldType == typeof (Text) ? new Text () : f.FieldType == typeof (GameObject) ? Make ("", true) : null);
		}
		// These texts exist only after the loop above has created them.
		sm.textR.text = "Play";
		sm.textL.text = "Leave";
		sm.wonb.SetActive (false);
		sm.pktttb.SetActive (false);
		sm.lifb.SetActive (false);
		sc = Make ("sc", true).AddComponent<ChangeScene> ();
		// ChangeScene gets the same objects, so hiding or showing them through either script acts
		// on one set.
		sc.Pal = sm.Pal;
		sc.lev = sm.lev;
		sc.bas = sm.bas;
		// The base box spans x 38 to 208 and z 57 to 67; its health slider is the same object as
		// the SceneMenager's zycieOO.
		Ostrzal ost = Make ("baza", true, 123, 62, 170, 10).AddComponent<Ostrzal> ();
		ost.health = sm.zycieOO = new Slider ();
		ost.bah = Make ("bah", false);
		player = Make ("Player", true, 120, 70);
		player.AddComponent<Animator> ();
		MovePlayer mp = player.AddComponent<MovePlayer> ();
		mp.speed = 30;
		mp.on = Make ("on", false);
		player.AddComponent<TopMove> ();
		dz1 = Cannon ("dz1", -5, Bullet<Bullet1> ("Bullet1"));
		dz2 = Cannon ("dz2", 5, Bullet<Bullet2> ("Bullet2"));
		Make ("colider", true, 123, 95, 170, 50);
		Make ("co", true, 123, 245, 170, 10);
		Make ("", true).AddComponent<Celownk> ();
	}

	// click N, leave, or SECONDS [KEY...] [MouseX=V]: that many seconds of frames with those keys held.
	public static void Do (string command) {
		string[] w = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w[0] == "click") {
			sc.Click (int.Parse (w[1]));
		} else if (w[0] == "leave") {
			sc.leave ();
		} else {
			// Keys are replaced on each command, not added, so a command without keys releases
			// them all. Input.before is kept, so a key held in two commands in a row counts as
			// pressed only once.
			Input.held.Clear ();
			Input.mouseX = 0;
			foreach (string k in w.Skip (1)) {
				if (k.StartsWith ("MouseX=")) {
					Input.mouseX = float.Parse (k.Substring (7));
				} else {
					// An unknown key name throws ArgumentException, which Main answers with the
					// usage line.
					Input.held.Add (Enum.Parse<KeyCode> (k));
				}
			}
			// The seconds are rounded to whole 0.02 s frames: "1.9" gives 95 frames, "0.01" gives
			// 0. The loop stops early once a script asks to quit.
			for (int i = Engine.Frames (float.Parse (w[0])); i > 0 && !Application.quitting; i--) {
				Engine.Frame ();
			}
		}
	}

	static string Seen (GameObject g, string text) {
		// A hidden object is shown as "-" rather than by its text.
		return g.activeSelf ? text : "-";
	}
	public static int Count (string tag) {
		// Only active objects in the scene are counted, so prefabs and hidden objects are left
		// out.
		return GameObject.FindGameObjectsWithTag (tag).Length;
	}
	public static string Show () {
		var enemies = GameObject.FindGameObjectsWithTag ("enemy").Select (e => $"{e.transform.position.x:0},{e.transform.position.z:0}");
		return $"{Time.time:0.00}s camera {sm.cam.transform.position.y:0.#} | menu {Seen (sm.Pal, sm.textR.text)} {Seen (sm.lev, sm.textL.text)} {Seen (sm.baseD, sm.choose.text)}"
			+ $" | {Seen (sm.pktttt, sm.pktt.text)} {Seen (sm.zycieO, sm.lif.text + " slider " + sm.zycieOO.value)} | wave {sm.wave.text}"
			+ $" | end {Seen (sm.wonb, sm.won.text)} {Seen (sm.pktttb, sm.pkttt.text)} {Seen (sm.lifb, sm.lif.text)}"
			+ $" | enemies {enemies.Count ()}: {string.Join (" ", enemies)} | bullets {Count ("Bullet1") + Count ("Bullet2")}, enemy's {Count ("BadBullet")} | on {Count ("on")}"
			+ $" | player {player.transform.position} IsDrive {player.GetComponent<Animator> ().GetBool ("IsDrive")}"
			+ $" | dz1 {dz1.transform.eulerAngles.z:0.#} dz2 {dz2.transform.eulerAngles.z:0.#} | cursor {(Cursor.visible ? "shown" : "hidden")}";
	}

	public static void Main () {
		Load ();
		// This first frame runs every Start before the first state is printed.
		Engine.Frame ();
		Console.WriteLine (Show ());
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			if (line.Trim () == "") {
				continue;
			}
			try {
				Do (line);
				// After a quit the loop ends, so "quit" is the last line printed.
				Console.WriteLine (Application.quitting ? "quit" : Show ());
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("commands: click N | leave | SECONDS [KEY...] [MouseX=V], keys " + string.Join (" ", Enum.GetNames<KeyCode> ()));
			}
		}
	}
}
