// The host's part for the race scripts: it builds the scenes, runs frames at 30 a second of game
// time and turns the commands read from standard input into taps, collisions and triggers.
using System;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Returned for an unknown command, a wrong number of arguments or a number that fails to
	/// parse.
	/// </summary>
	const string Usage = "usage: pref KEY VALUE | wait SECONDS | tap X Y | hit TAG | enter TAG | log TAG | load | zone X Y Z W H D | gizmos";
	/// <summary>
	/// Set by Build on every scene load and null in the main menu; Run treats a null car as "no
	/// level is loaded".
	/// </summary>
	static GameObject car, log, zone;
	static RCCAIBrakeZonesContainer container;

	public static void Main () {
		Start();
		// Reads commands until the end of input and prints each one's result.
		for (string line; (line = Console.ReadLine()) != null; )
			Console.WriteLine(Run(line));
	}

	public static void Start () {
		Engine.scenes = new[] { "MainMenu", "Level1", "Level2" };
		Engine.buildScene = Build;
		Application.LoadLevel("Level1");
	}

	// A level is a car with the race screen, a cargo log, the zone that counts fallen logs and a
	// brake-zone container; the main menu has none of them.
	static void Build (string scene) {
		Console.WriteLine("scene " + scene + " loaded");
		// Clears the previous scene's references, so after "MainMenu" is loaded, the level
		// commands are refused instead of reaching stale objects.
		car = log = zone = null;
		container = null;
		if (scene == "MainMenu")
			return;
		car = Make("Player");
		car.AddComponent<GameGUI>();
		log = Make("wood");
		log.AddComponent<woodcollision1>();
		log.AddComponent<BoxCollider>();
		zone = Make("Untagged");
		zone.AddComponent<Controller>();
		container = Make("Untagged").AddComponent<RCCAIBrakeZonesContainer>();
	}

	static GameObject Make (string tag) {
		return new GameObject { tag = tag };
	}

	public static string Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The key is the first word plus the argument count: "tap 0.5 0.43" gives "tap/2", and an
		// empty line gives "/-1", which falls to the usage text.
		string command = words.FirstOrDefault() + "/" + (words.Length - 1);
		if (car == null && command is "hit/1" or "enter/1" or "log/1" or "load/0" or "zone/6" or "gizmos/0")
			return "no level is loaded";
		try {
			// Only these commands take numbers; a word like "x" makes float.Parse throw
			// FormatException, which is caught below and answered with the usage text.
			float[] numbers = command is "wait/1" or "tap/2" or "zone/6" ? words.Skip(1).Select(w => float.Parse(w)).ToArray() : null;
			switch (command) {
			case "pref/2":
				// "pref level 1" stores the int 1, while "pref Steering button" stores the string
				// "button".
				if (int.TryParse(words[2], out int value))
					PlayerPrefs.SetInt(words[1], value);
				else
					PlayerPrefs.SetString(words[1], words[2]);
				break;
			case "wait/1":
				// Game seconds times 30, rounded, gives the frame count: 0.1 gives 3 frames and
				// 157.5 gives 4725.
				for (int frame = 0; frame < Math.Round(numbers[0] * 30); frame++)
					Engine.Frame(1 / 30f);
				break;
			case "tap/2":
				// The tap is given as fractions of the screen and converted to pixels; one frame
				// is then run with it.
				GUI.tap = new Vector3(numbers[0] * Screen.width, numbers[1] * Screen.height, 0);
				Engine.Frame(1 / 30f);
				break;
			case "hit/1":
				// The car receives a collision with a newly made object bearing the given tag.
				car.SendMessage("OnCollisionEnter", new Collision { gameObject = Make(words[1]) });
				break;
			case "enter/1":
				car.SendMessage("OnTriggerEnter", Make(words[1]).AddComponent<BoxCollider>());
				break;
			case "log/1":
				log.SendMessage("OnCollisionEnter", new Collision { gameObject = Make(words[1]) });
				break;
			case "load/0":
				// The log's own collider enters the zone, so Controller finds woodcollision1 on it
				// and counts one fallen log.
				zone.SendMessage("OnTriggerEnter", log.GetComponent<BoxCollider>());
				break;
			case "zone/6":
				BoxCollider brakeZone = Make("Untagged").AddComponent<BoxCollider>();
				brakeZone.gameObject.AddComponent<RCCAIBrakeZone>();
				brakeZone.transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
				brakeZone.size = new Vector3(numbers[3], numbers[4], numbers[5]);
				container.brakeZones.Add(brakeZone.transform);
				break;
			case "gizmos/0":
				// Cleared first, so the reply lists only the cubes drawn by this call.
				Gizmos.cubes.Clear();
				container.gameObject.SendMessage("OnDrawGizmos");
				return string.Join("\n", Gizmos.cubes.Select(c => "cube " + c.matrix + " " + c.color + " size " + c.size).DefaultIfEmpty("no cubes"));
			default:
				return Usage;
			}
		} catch (FormatException) {
			return Usage;
		}
		// Every command that doesn't return earlier reports the drawn GUI, the freeze state, the
		// scene and all prefs.
		return string.Join("\n", GUI.drawn) + "\ntimeScale " + Time.timeScale + ", audio paused " + AudioListener.pause
			+ ", scene " + Application.loadedLevelName + "\nprefs: " + string.Join(", ", PlayerPrefs.keys.Select(k => k.Key + "=" + k.Value));
	}
}
