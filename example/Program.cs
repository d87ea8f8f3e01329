// Plays the Unity host's part for the level: builds its scene in code, takes typed input lines and
// runs frames of 1/60 s through the engine stand-in.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Scene names that build a bare menu holding only the quit script; any other name builds the
	/// parking level.
	/// </summary>
	static readonly string[] menus = { "main menu", "level complete", "CompleteScene" };

	public static void Main () {
		// Level1.1 is built first; lines then run until input ends or a script calls
		// Application.Quit.
		Load("Level1.1");
		string line;
		while (!Application.quitAsked && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Drops the scene and builds the named one: a menu holding quit, or the level.</summary>
	public static void Load (string level) {
		// An unknown name joins the scene list, so loadedLevel is its place in order of first load
		// and LoadLevel by index can find it.
		if (!Application.levels.Contains(level))
			Application.levels.Add(level);
		Application.loadedLevel = Application.levels.IndexOf(level);
		Application.loadedLevelName = level;
		// The pending request is cleared so the wait loop does not build the same level again.
		Application.levelToLoad = null;
		Screen.width = 1280;
		Screen.height = 720;
		// Objects and coroutines go, but the scripts' static fields keep their values.
		Engine.Clear();
		Console.WriteLine("loaded " + level);
		if (menus.Contains(level)) {
			new GameObject("menu").AddComponent<quit>();
			return;
		}
		GameObject car = new GameObject("Car");
		// AddComponent runs each Awake at once, so the fields set further down (targets, panels,
		// cameras) are in place only from Start, which runs on the first frame.
		car.AddComponent<CarControleScript>();
		car.AddComponent<WheelScript>();
		collision crash = car.AddComponent<collision>();
		car.AddComponent<AudioSource>();
		crash.crush = new AudioClip { name = "crush" };
		car.AddComponent<touching1>();
		car.AddComponent<slider>();
		car.AddComponent<wheel>().wheelTexture = new Texture2D();
		// Mark1 at 10,20 and the other marks at 12,20, 10,24 and 12,24 match the points' offsets,
		// so moving the car to 10,0,20 puts all four points on their marks.
		car.AddComponent<ParkingChecker>().target = Place(new GameObject("Mark1"), 10, 20);
		car.AddComponent<Timer>().style = new GUIStyle();
		car.AddComponent<TimeS>().timer = new Text();
		Point(car, "PointOne", 2, 0).AddComponent<DistanceTrackerOne>().target = Place(new GameObject("Mark2"), 12, 20);
		Point(car, "PointTwo", 0, 4).AddComponent<DistanceTrackerTwo>().target = Place(new GameObject("Mark3"), 10, 24);
		Point(car, "PointThree", 2, 4).AddComponent<d4>().target = Place(new GameObject("Mark4"), 12, 24);
		// These carry Colliders so collide and stay accept them; finish carries the Trigger that
		// enter looks for.
		new GameObject("hit").AddComponent<Collider>();
		new GameObject("Cube").AddComponent<Collider>();
		new GameObject("finish").AddComponent<Trigger>();
		crash.crashed = new GameObject("crashed");
		crash.pausepanel = new GameObject("pausepanel");
		crash.crashpanel = new GameObject("crashpanel");
		crash.timeoverpanel = new GameObject("timeoverpanel");
		crash.quitpanel = new GameObject("quitpanel");
		crash.mcam = new GameObject("mcam");
		crash.CameraOne = new GameObject("CameraOne");
		crash.CameraTwo = new GameObject("CameraTwo");
	}

	static Transform Place (GameObject thing, float x, float z) {
		thing.transform.position = new Vector3(x, 0, z);
		return thing.transform;
	}

	static GameObject Point (GameObject car, string name, float x, float z) {
		GameObject point = new GameObject(name);
		// The parent is set before Place, so x and z become offsets from the car rather than world
		// positions.
		point.transform.parent = car.transform;
		Place(point, x, z);
		return point;
	}

	public static T Find<T> () where T : Component {
		// Scans in scene order, inactive objects included, and gives null when no object has a T.
		return Engine.scene.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	/// <summary>Takes one input line; the README lists them.</summary>
	public static void Do (string line) {
		// Runs of spaces are dropped; an empty line falls through to default and is reported as
		// not understood.
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture, so 0.1 parses the same whatever the system culture.
		Func<int, float> number = i => float.Parse(word[i], CultureInfo.InvariantCulture);
		GameObject named = word.Length > 1 ? Engine.scene.Find(o => o.name == word[1]) : null;
		GameObject car = Engine.scene.Find(o => o.name == "Car");
		bool known = true;
		try {
			switch (word.Length == 0 ? "" : word[0]) {
			case "touch":
				// A line for a finger already down replaces it, so Began then Ended before a wait
				// leaves one Ended touch.
				Touch touch = new Touch { fingerId = int.Parse(word[1]), phase = Enum.Parse<TouchPhase>(word[2]), position = new Vector2(number(3), number(4)) };
				int index = Input.down.FindIndex(t => t.fingerId == touch.fingerId);
				if (index < 0)
					Input.down.Add(touch);
				else
					Input.down[index] = touch;
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(word[1]);
				break;
			case "click":
				known = false;
				// Calls the named public method declared on the script's own class on every active
				// script that has one; a one-parameter method is given 0.
				foreach (MonoBehaviour script in Engine.Scripts()) {
					MethodInfo button = script.GetType().GetMethod(word[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
					if (button != null) {
						button.Invoke(script, button.GetParameters().Length == 0 ? null : new object[] { 0 });
						known = true;
					}
				}
				break;
			case "tap":
				// The tap lasts one frame; any GUI.Button whose rect holds it returns true.
				GUI.tap = new Vector2(number(1), number(2));
				break;
			case "move":
				known = named != null;
				if (known)
					named.transform.position = new Vector3(number(2), number(3), number(4));
				break;
			case "collide":
			case "stay":
				// Sends one message in one frame; the named object must carry a Collider and the
				// car must exist.
				known = car != null && named?.GetComponent<Collider>() != null;
				if (known && word[0] == "collide")
					car.SendMessage("OnCollisionEnter", new Collision { gameObject = named });
				else if (known)
					car.SendMessage("OnTriggerStay", named.GetComponent<Collider>());
				break;
			case "enter":
				Trigger finish = Find<Trigger>();
				known = finish != null;
				finish?.gameObject.SendMessage("OnTriggerEnter", null);
				break;
			case "wait":
				// Seconds become frames of 1/60, at least one: wait 0.1 gives 6 frames, wait 0.017
				// rounds 1.02 to 1.
				for (int frame = Math.Max(1, (int)Math.Round(number(1) * 60)); frame > 0; frame--) {
					Engine.Step(1f / 60);
					// A level asked for during a frame is built before the next frame, so the rest
					// of the wait runs in the new scene.
					if (Application.levelToLoad != null)
						Load(Application.levelToLoad);
				}
				Print();
				break;
			default:
				known = false;
				break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			known = false;
		}
		if (!known)
			Console.WriteLine("not understood, skipped: " + line);
	}

	static void Print () {
		Console.WriteLine("level " + Application.loadedLevelName + (Application.quitAsked ? ", quit asked" : ""));
		foreach (string drawn in GUI.drawn)
			Console.WriteLine("  drew " + drawn);
		Console.WriteLine("  active: " + string.Join(" ", Engine.scene.Where(o => o.activeSelf).Select(o => o.name)));
		// On a menu there is no TimeS, so the time prints empty; the other values are static
		// fields of the scripts.
		Console.WriteLine("  time " + Find<TimeS>()?.timer.text + ", wheel " + wheel.GetAngle() + ", touching " + touching1.touching
			+ ", handbreak " + touching1.handbreak + ", gear " + slider.ReverseGear + ", torque " + CarControleScript.maxTorque
			+ ", parked " + ParkingChecker.IsParked);
	}
}
