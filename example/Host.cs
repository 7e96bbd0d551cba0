// The example host: plays Unity's part. It loads the scene asked for, runs frames and feeds the
// player's input from commands, one a line (see README).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads the same on any machine locale; a
	/// malformed number throws and ends the run.
	/// </summary>
	static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>Registers the scenes and loads the one named.</summary>
	public static void Start (string scene)
	{
		// sceneLoaded is null until the first Start sets it, so a later Start neither registers
		// the scenes again nor replaces the load message.
		if (Engine.sceneLoaded == null) {
			Scenes.Register ();
			Engine.sceneLoaded = name => Console.WriteLine ("scene " + name);
		}
		// Cleared so that a quit from an earlier run does not stop the loop in Run or the frames
		// in Frames at once.
		Engine.quit = false;
		Engine.Load (scene);
		// The scene's first frame, as Unity shows it on load.
		Engine.Frame ();
	}

	public static void Run (TextReader commands)
	{
		string line;
		// Stops at the end of input or as soon as a command sets Engine.quit; lines after that are
		// never read.
		while (!Engine.quit && (line = commands.ReadLine ()) != null)
			Command (line);
		// Unity saves PlayerPrefs when the player quits.
		PlayerPrefs.Save ();
	}

	static void Frames (float seconds, Action<float> each = null)
	{
		// The duration is rounded to whole frames, with at least one. With a frame step of 0.02 s,
		// "wait 0.5" runs 25 frames, and a zero duration still runs one.
		int n = Math.Max (1, (int)Math.Round (seconds / Time.frameStep));
		for (int i = 0; i < n && !Engine.quit; i++) {
			if (each != null)
				each ((float)i / n);
			Engine.Frame ();
		}
	}

	static void Touch (float x, float y)
	{
		// Commands give fractions from the top-left, while mouse positions count from the
		// bottom-left, so y is flipped: (0.5, 0.2) on an 800x600 screen becomes (400, 480).
		Input.mousePosition = new Vector3 (x * Screen.width, (1 - y) * Screen.height, 0);
	}

	static GameObject Named (string name)
	{
		return Engine.SceneObjects ().Find (go => go.name == name);
	}

	public static void Command (string line)
	{
		// Runs of spaces give no empty words, and a blank line does nothing.
		string[] a = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		switch (a [0]) {
		case "wait":
			Frames (F (a [1]));
			break;
		case "key":
		// "key" holds for one frame, since Frames(0) still runs one; "hold" holds for a[2]
		// seconds. The frame after the release lets scripts see the key come up.
		case "hold":
			var key = (KeyCode)Enum.Parse (typeof(KeyCode), a [1]);
			Input.held.Add (key);
			Frames (a [0] == "key" ? 0 : F (a [2]));
			Input.held.Remove (key);
			Engine.Frame ();
			break;
		case "tap":
		case "touch":
			Touch (F (a [1]), F (a [2]));
			Input.mouseHeld = true;
			Frames (a [0] == "tap" ? 0 : F (a [3]));
			Input.mouseHeld = false;
			Engine.Frame ();
			break;
		case "drag":
			Touch (F (a [1]), F (a [2]));
			Input.mouseHeld = true;
			// Each frame moves the touch linearly from (a1, a2) towards (a3, a4) over a5 seconds.
			Frames (F (a [5]), t => Touch (F (a [1]) + (F (a [3]) - F (a [1])) * t, F (a [2]) + (F (a [4]) - F (a [2])) * t));
			// Sets the exact end point, so the release frame sees the touch at (a3, a4).
			Touch (F (a [3]), F (a [4]));
			Input.mouseHeld = false;
			Engine.Frame ();
			break;
		case "click":
			// An optional fourth word names the object passed to the method.
			Click (Named (a [1]), a [2], a.Length > 3 ? Named (a [3]) : null);
			Engine.Frame ();
			break;
		case "screen":
			foreach (GUI.Drawn d in GUI.screen)
				Console.WriteLine ("  " + d);
			// Lists the names of scene objects whose Menu has isOpen set.
			Console.WriteLine ("  open panels: " + string.Join (", ", Engine.SceneObjects ().Where (go => go.GetComponent<Menu> () != null && go.GetComponent<Menu> ().isOpen).Select (go => go.name)));
			break;
		case "prefs":
			// Sorted by key, so the output order does not depend on storage order.
			foreach (var pref in PlayerPrefs.All.OrderBy (p => p.Key))
				Console.WriteLine ("  " + pref.Key + " = " + pref.Value);
			break;
		case "show":
			// The rest of the line is joined back, so names with spaces such as "Main Camera"
			// work.
			string name = string.Join (" ", a.Skip (1));
			GameObject shown = Named (name);
			if (shown == null) {
				Console.WriteLine ("no object " + name);
				break;
			}
			Console.WriteLine ("  " + shown.name + " at " + shown.transform.position + (shown.activeInHierarchy ? " active" : " inactive") + ": " + string.Join (", ", shown.GetComponents<Behaviour> ().Select (b => b.GetType ().Name + (b.enabled ? "" : " (off)"))));
			if (shown.GetComponent<AudioSource> () != null)
				Console.WriteLine ("  played: " + string.Join (", ", shown.GetComponent<AudioSource> ().played));
			if (shown.GetComponent<UnityEngine.UI.Text> () != null)
				Console.WriteLine ("  text: " + shown.GetComponent<UnityEngine.UI.Text> ().text);
			Animator animator = shown.GetComponent<Animator> ();
			if (animator != null)
				Console.WriteLine ("  animator: " + string.Join (", ", animator.parameters.Keys.Cast<string> ().OrderBy (k => k).Select (k => k + " = " + animator.parameters [k])));
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>A uGUI button's click: calls the method on the object's component that has it.</summary>
	static void Click (GameObject target, string method, GameObject argument)
	{
		// Components are tried in order, and only the first one with a public method of that name
		// is called.
		foreach (Component c in target.GetComponents<Component> ()) {
			var m = c.GetType ().GetMethod (method);
			if (m == null)
				continue;
			// If the method's first parameter is a Menu, the argument object's Menu component is
			// passed; otherwise the GameObject itself. With no argument the method is invoked with
			// no parameters.
			object arg = argument == null ? null : m.GetParameters () [0].ParameterType == typeof(Menu) ? (object)argument.GetComponent<Menu> () : argument;
			m.Invoke (c, arg == null ? null : new[] { arg });
			return;
		}
		Console.WriteLine ("no method " + method + " on " + target.name);
	}
}
