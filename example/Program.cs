// The example plays the engine's part: it makes each scene's objects, feeds tilt, touch and keys
// from commands read one a line, and runs frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each name's index is its level number: Menu is 0, Stage1 to Stage9 are 1 to 9 and
	/// Selectlevel is 10, which are the numbers MakeScene branches on.
	/// </summary>
	static readonly string[] scenes = { "Menu", "Stage1", "Stage2", "Stage3", "Stage4", "Stage5", "Stage6", "Stage7", "Stage8", "Stage9", "Selectlevel" };

	static void Main() {
		Open();
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Open() {
		// float.Parse reads the current culture, so "tilt 0.5" and "wait 0.017" parse the same on
		// any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.scenes = scenes;
		Engine.makeScene = MakeScene;
		// LoadLevel only queues the scene; the frame after it runs no scripts, since no objects
		// exist yet, then builds the Menu and starts its scripts.
		Application.LoadLevel("Menu");
		Engine.Frame();
	}

	public static void Command(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string name = words.Length > 1 ? words[1] : "";
		// Find skips inactive objects, so a missing or hidden name gives null here; click, touch
		// and leave then throw, and the catch below reports it.
		GameObject found = GameObject.Find(name);
		try {
			switch (words.Length > 0 ? words[0] : "") {
			case "click":
				// A click takes two frames, a press frame and then a release frame, aimed at the
				// object's centre so the raycast hits its box.
				Input.mousePosition = found.transform.position;
				Input.mouseDown = true;
				Engine.Frame();
				Input.mouseDown = false;
				Input.mouseUp = true;
				Engine.Frame();
				Input.mouseUp = false;
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				break;
			case "escape":
				Input.keyDown = KeyCode.Escape;
				Engine.Frame();
				Input.keyDown = null;
				break;
			case "wait":
				// Seconds become frames at 60 a second and are rounded: "wait 0.5" runs 30 frames
				// and "wait 0.017" runs round(1.02) = 1 frame.
				for (int frames = (int)Math.Round(float.Parse(name) * 60); frames > 0; frames--)
					Engine.Frame();
				break;
			case "touch":
			case "leave":
				Collider2D other = found.GetComponent<Collider2D>();
				// Touching the Destination trigger sends OnTriggerEnter2D with the collider
				// itself; touching a solid wall sends OnCollisionEnter2D with a Collision2D around
				// it.
				string contact = (other.isTrigger ? "OnTrigger" : "OnCollision") + (words[0] == "touch" ? "Enter2D" : "Exit2D");
				GameObject.Find("Piece").SendMessage(contact, other.isTrigger ? (object)other : new Collision2D { collider = other });
				Engine.Frame();
				break;
			case "show":
				// Show falls back to a search of every object because Find skips inactive ones,
				// such as views that are still hidden.
				Show(found ?? Engine.objects.First(o => o.name == name));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		// A name with no such object, or words that aren't numbers, end here.
		catch (Exception) {
			Console.WriteLine("can't do: " + line);
		}
	}

	static void Show(GameObject shown) {
		string line = shown.name + (shown.activeInHierarchy ? " active" : " inactive") + " at " + shown.transform.position;
		SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
		BoxCollider box = shown.GetComponent<BoxCollider>();
		TextMesh text = shown.GetComponent<TextMesh>();
		if (sprite != null)
			line += " " + sprite.color;
		if (box != null)
			line += box.enabled ? " collider on" : " collider off";
		if (text != null)
			line += " text " + text.text;
		Console.WriteLine(line);
	}

	// Scene files are not written: each scene's objects are made here, in the engine's script order.
	static void MakeScene(int level) {
		// Objects are made in the order the engine runs their scripts each frame, so the order of
		// these lines sets the script order.
		if (level == 0) {
			GameObject camera = new GameObject("Camera");
			camera.AddComponent<MenuScript>();
			camera.AddComponent<ChartboostAdCall>();
			Button("Play");
			Button("More");
			Button("Rate");
			new GameObject("Ball").AddComponent<NewBehaviourScript>();
		}
		else if (level == 10) {
			Selectlevel select = new GameObject("Camera").AddComponent<Selectlevel>();
			select.levels = new GameObject[9];
			for (int i = 0; i < 9; i++) {
				// Level buttons are made locked, grey and with their colliders off, so a ray
				// passes them by.
				GameObject button = select.levels[i] = Button((i + 1).ToString());
				button.tag = "Levels";
				button.GetComponent<SpriteRenderer>().color = Color.gray;
				button.GetComponent<BoxCollider>().enabled = false;
			}
			Button("back");
		}
		else {
			TimerScript timer = new GameObject("Timer").AddComponent<TimerScript>();
			timer.timetext = timer.gameObject.AddComponent<TextMesh>();
			RaycastingScript raycasting = new GameObject("Camera").AddComponent<RaycastingScript>();
			AccelerometerInput piece = new GameObject("Piece").AddComponent<AccelerometerInput>();
			foreach (string tag in new[] { "up", "down", "left", "right", "Destination" }) {
				GameObject wall = new GameObject(tag) { tag = tag };
				// Only Destination is a trigger, which decides the message that Command sends on a
				// touch.
				wall.AddComponent<Collider2D>().isTrigger = tag == "Destination";
			}
			raycasting.pauseb = Button("Pause");
			raycasting.pausemenu = View("Pausemenu", "Resume", "Retry", "Mainmenu");
			piece.completeview = View("Completeview", "Next");
			timer.failedview = View("Failedview", "Retry");
		}
	}

	// A button is an object with a SpriteRenderer and a BoxCollider, at a place of its own.
	static GameObject Button(string name) {
		GameObject button = new GameObject(name);
		// The constructor has already added the new object to the list, so the count includes it:
		// in the Menu, Camera is first, so Play lands at x 2 and More at x 3, one unit apart, and
		// their unit-wide boxes never overlap.
		button.transform.position = new Vector3(Engine.objects.Count, 0, 0);
		button.AddComponent<SpriteRenderer>();
		button.AddComponent<BoxCollider>();
		return button;
	}

	static GameObject View(string name, params string[] buttons) {
		GameObject view = new GameObject(name);
		foreach (string button in buttons)
			Button(button).transform.parent = view.transform;
		// The buttons are children, so hiding the view also takes them out of Find and the
		// raycast.
		view.SetActive(false);
		return view;
	}
}
