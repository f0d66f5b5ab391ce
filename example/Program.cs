// The example host: does Unity's part for the game's scripts on the stand-in. It builds the scenes
// (Scenes.cs), starts in scene 0 and takes typed commands, one a line, on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Every Wait advances in steps of this length, so a wait is rounded to whole frames: wait 1
	/// runs 50 frames and wait 0.3 runs 15.
	/// </summary>
	const float frame = 0.02f;
	/// <summary>
	/// Set by the first Wait, which loads scene 0 at that point; Reset clears it so the next Wait
	/// loads scene 0 again.
	/// </summary>
	static bool started;

	public static void Main ()
	{
		Scenes.Register ();
		string line;
		// Reading stops at the end of input or as soon as a script has called Application.Quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Execute (line);
	}

	public static void Execute (string line)
	{
		// Splitting on single spaces keeps multi-word names whole: in "click Some Button", rest is
		// "Some Button", the full object name.
		string[] words = line.Trim ().Split (' ');
		string rest = string.Join (" ", words.Skip (1));
		// Blank lines and lines starting with # are skipped without being echoed.
		if (words [0] == "" || words [0].StartsWith ("#"))
			return;
		Console.WriteLine ("> " + line.Trim ());
		switch (words [0]) {
		case "click":
			Click (rest);
			break;
		case "key":
			Input.PressKey (Enum.Parse<KeyCode> (rest));
			break;
		// "touch 100 200 Began 0" adds a Began touch at (100, 200) for finger 0; too few words
		// throw out of Execute, which catches nothing here.
		case "touch":
			Input.AddTouch (new Touch { position = new Vector2 (number (words [1]), number (words [2])),
				phase = Enum.Parse<TouchPhase> (words [3]), fingerId = int.Parse (words [4]) });
			break;
		case "wait":
			Wait (number (rest));
			break;
		case "sdk":
			// Sets the reply U3dCallIOSBackString gives for that function; with no third word the
			// reply is empty.
			com.obritra.sdk.U3dPlugin.replies [words [1]] = words.Length > 2 ? words [2] : "";
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	// the active Button of that name; nothing when hidden or not interactable
	public static void Click (string name)
	{
		// GameObject.Find sees only active objects, so a button under a hidden parent reports "no
		// active button".
		GameObject g = GameObject.Find (name);
		Button b = g ? g.GetComponent<Button> () : null;
		if (!b || !b.enabled || !b.interactable) {
			Console.WriteLine ("no active button " + name);
			return;
		}
		// A handler's exception is recorded like one thrown during a frame, and the host goes on
		// with the next command.
		try {
			b.onClick.Invoke ();
		} catch (Exception e) {
			Engine.exceptions.Add (e);
			Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message);
		}
		quit_check ();
	}

	// frames of 0.02 s; the first wait starts the game in scene 0
	public static void Wait (float seconds)
	{
		if (!started) {
			started = true;
			Engine.LoadScene (0);
		}
		// The quit check is made on every pass, so the remaining frames are skipped once a script
		// quits.
		for (int i = 0; i < Math.Round (seconds / frame) && !Engine.quit; i++)
			Engine.Frame (frame);
		quit_check ();
	}

	static void quit_check ()
	{
		if (Engine.quit)
			Console.WriteLine ("Application.Quit");
	}

	public static void Reset ()
	{
		started = false;
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (GameObject root in Engine.root_objects)
			show (root.transform, 1);
		Console.WriteLine ("PlayerPrefs: " + string.Join (", ", PlayerPrefs.all.Select (p => p.Key + "=" + p.Value)));
	}

	static void show (Transform t, int depth)
	{
		GameObject g = t.gameObject;
		if (!g.activeInHierarchy)
			return;
		string line = new string (' ', depth * 2) + g.name;
		Text text = g.GetComponent<Text> ();
		Slider slider = g.GetComponent<Slider> ();
		Button button = g.GetComponent<Button> ();
		AudioSource audio = g.GetComponent<AudioSource> ();
		if (text && text.enabled)
			line += " \"" + text.text + "\"";
		if (slider)
			line += " slider " + slider.value;
		if (button)
			line += button.interactable ? " [button]" : " [button, not interactable]";
		if (audio)
			line += (audio.isPlaying ? " playing" : " stopped") + (audio.mute ? ", muted" : "");
		// The position is printed only when it is not at the origin.
		if (t.position.x != 0 || t.position.y != 0 || t.position.z != 0)
			line += " at " + t.position;
		Console.WriteLine (line);
		for (int i = 0; i < t.childCount; i++)
			show (t.GetChild (i), depth + 1);
	}
}
