// The host's part, as Unity's editor, input and physics do it: builds the scene, runs its first frame,
// then reads commands, one a line, and runs one frame after each but run and show.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Everything here works on Engine's statics, so Start must run before any Command, and a later
/// Start discards the scene and every script with it.
/// </summary>
public static class Game {

	public static void Main () {
		Start ();
		string line;
		// Quitting is checked before each read, so once a command quits the game no further line
		// is taken. An exception is printed and the loop goes on, so a line such as "run x" ends
		// nothing.
		while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine ("Error: " + e.Message);
			}
		}
	}

	/// <summary>Loads GampePlayScene with no input held and runs its first frame.</summary>
	public static void Start () {
		// The input statics outlive a scene, so they are cleared here; otherwise an axis or tilt
		// set before a restart would still steer the new scene.
		Engine.Quitting = false;
		Engine.Horizontal = 0;
		Engine.Acceleration = Vector3.zero;
		// LoadScene calls SceneLoader at once, so it has to be set first.
		Engine.SceneLoader = Scene.Build;
		Engine.LoadScene ("GampePlayScene");
		Engine.Frame ();
	}

	public static void Command (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// first and second are null when the line has fewer words; for example "key" alone sets
		// KeyDown to null.
		string first = words.Length > 1 ? words[1] : null, second = words.Length > 2 ? words[2] : null;
		// Only show and run return early. Every other command falls through to the single frame at
		// the end, which delivers what it queued.
		switch (words[0]) {
		case "show":
			Show ();
			return;
		case "run":
			// A missing count makes int.Parse throw; zero or a negative count runs no frame.
			for (int i = int.Parse (first); i > 0; i--) Engine.Frame ();
			return;
		case "tap":
			Tap (first, second);
			break;
		case "key":
			Engine.KeyDown = first;
			break;
		case "axis":
			Engine.Horizontal = float.Parse (first, CultureInfo.InvariantCulture);
			break;
		case "tilt":
			Engine.Acceleration = new Vector3 (float.Parse (first, CultureInfo.InvariantCulture), 0, 0);
			break;
		case "enter":
		case "stay":
		case "exit":
			// Capitalizes the verb onto the message name: "exit" becomes "OnTriggerExit".
			var trigger = "OnTrigger" + char.ToUpper (words[0][0]) + words[0].Substring (1);
			// The collider defaults to the bus's, its CharacterController, so "enter SpeedZone"
			// tells SpeedZone's scripts that the bus came in.
			Engine.Send (Named (first), trigger, Named (second ?? "PlayerCar").GetComponent<Collider> ());
			break;
		case "hit":
			Engine.Send (Named ("PlayerCar"), "OnControllerColliderHit", new ControllerColliderHit (Named (first)));
			break;
		default:
			throw new ArgumentException ("unknown command " + words[0]);
		}
		Engine.Frame ();
	}

	static GameObject Named (string name) {
		return Engine.Find (name) ?? throw new ArgumentException ("no object " + name);
	}

	/// <summary>The button or touch event wired to the method: the scene's script that has it.</summary>
	static void Tap (string method, string number) {
		// Scripts are searched in object creation order, and only public methods the script's own
		// type declares count. The first match wins, with the number parsed as its one int
		// argument. DoNotWrapExceptions lets the game's own exception reach Main unchanged.
		foreach (var script in Engine.Objects.SelectMany (o => o.GetComponents<MonoBehaviour> ())) {
			var found = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (found != null) {
				found.Invoke (script, BindingFlags.DoNotWrapExceptions, null, number == null ? null : new object[] { int.Parse (number) }, null);
				return;
			}
		}
		throw new ArgumentException ("no button calls " + method);
	}

	static void Show () {
		var gui = guiScript.GameMangInstance;
		// Array fields are flattened and single GameObject fields wrapped. Fields of other types
		// give null and are dropped, as are objects not active in the hierarchy, so parts of a
		// hidden menu are not listed.
		var shown = typeof (guiScript).GetFields ()
			.SelectMany (f => f.GetValue (gui) as GameObject[] ?? new[] { f.GetValue (gui) as GameObject })
			.Where (o => o != null && o.activeInHierarchy).Select (o => o.name);
		var bus = Player.PlayerScript;
		Console.WriteLine ("mainState: " + gui.mainState);
		Console.WriteLine ("level: " + LevelManager.Instance.currLevel);
		Console.WriteLine ("on screen: " + string.Join (", ", shown));
		foreach (var text in Engine.Objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null && t.text != "")) {
			Console.WriteLine (text.gameObject.name + ": " + text.text);
		}
		Console.WriteLine ("bus: speed " + bus.speed.ToString ("F2") + ", position " + bus.transform.position + ", facing " + bus.transform.localEulerAngles.y.ToString ("F0"));
		Console.WriteLine ("saved: " + (File.Exists (PlayerPrefs.FilePath) ? string.Join (", ", File.ReadAllLines (PlayerPrefs.FilePath)) : ""));
	}
}
