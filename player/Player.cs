// Stands in for the engine's player: loads the scenes, runs frames and takes typed commands as the
// screen's input, then prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public static class Player {

	public static void Main () {
		Boot ();
		Console.WriteLine (Screen ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine (Command (line));
		}
	}

	/// <summary>
	/// A fresh start: registers the scene builders and loads Title.
	/// </summary>
	public static void Boot () {
		Engine.Reset ();
		Engine.scenes["Title"] = Scenes.Title;
		Engine.scenes["chrScene"] = Scenes.Characters;
		Engine.scenes["Game"] = Scenes.Game;
		Application.LoadLevel ("Title");
		// Loads Title, starts its objects, then the GameManager that they call.
		Frames (3 / 60.0);
	}

	static void Frames (double seconds) {
		for (int i = 0; i < Math.Round (seconds * 60) && !Engine.quit; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// click NAME, hold S, wait S, back, video finished|skipped|failed. Returns the screen, or what
	/// was wrong, in which case nothing happens.
	/// </summary>
	public static string Command (string line) {
		string[] words = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string verb = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1] : "";
		bool timed = double.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0;
		if (verb == "click") {
			Button button = Engine.objects.Where (o => o.name == arg && o.activeInHierarchy).Select (o => o.GetComponent<Button> ()).FirstOrDefault (b => b != null);
			if (button == null) {
				return "no active button: " + arg;
			}
			button.onClick.Invoke ();
		} else if (verb == "hold" && timed) {
			Input.mouseDown = true;
			Frames (seconds);
			Input.mouseUp = true;
		} else if (verb == "wait" && timed) {
			Frames (seconds);
		} else if (verb == "back" && arg == "") {
			Input.key = KeyCode.Escape;
		} else if (verb == "video" && Enum.TryParse (arg, true, out ShowResult result) && Enum.IsDefined (result)) {
			if (!Advertisement.End (result)) {
				return "no video on show";
			}
		} else {
			return "unknown command: " + line;
		}
		Frames (2 / 60.0);
		return Screen ();
	}

	public static string Screen () {
		return "scene " + Engine.scene + string.Concat (Engine.objects.Where (o => o.activeInHierarchy).Select (o => {
			Transform t = o.transform;
			Text label = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			return string.Format (CultureInfo.InvariantCulture, "\n{0} x={1:0.00} y={2:0.00} sx={3:0.00} sy={4:0.00}", o.name, t.position.x, t.position.y, t.localScale.x, t.localScale.y)
				+ (label != null ? " text=\"" + label.text + "\"" : "") + (image != null ? " sprite=" + image.sprite?.name : "");
		}));
	}
}
