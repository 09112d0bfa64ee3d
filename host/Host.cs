// The program's start. Unity is not on this machine, so this does Unity's part for the game's
// scripts and no more: it builds each scene, runs frames at 50 a second, and takes typed commands
// for the input and for the engine events (animation states, movement, collisions) that the
// stand-in does not simulate.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Holds only the output sink; all scene, frame and input state lives in the static Engine, so
/// every Host shares one engine and each constructor wipes it.
/// </summary>
public class Host
{
	readonly Action<string> output;

	/// <summary>
	/// Resets the engine, routes its lines to the same sink as the host's logs, clears the static
	/// PersistentData.pd, and registers the scene builders before any Start can load one.
	/// </summary>
	public Host(Action<string> output)
	{
		this.output = output;
		Engine.Reset();
		Engine.Output = output;
		PersistentData.pd = null;
		Scenes.Register();
	}

	public static void Main(string[] args)
	{
		Host host = new Host(Console.WriteLine);
		// Arguments are joined with spaces into one scene name, so Title Screen may be given as
		// two words; with none the Splash scene loads.
		host.Start(args.Length > 0 ? string.Join(" ", args) : "Splash");
		string line;
		// Reads commands until input ends or Run returns false for quit.
		while ((line = Console.ReadLine()) != null && host.Run(line)) { }
	}

	public void Start(string scene)
	{
		Engine.LoadScene(scene);
	}

	/// <summary>Runs one command line; false at quit.</summary>
	public bool Run(string line)
	{
		// Words come from splitting on single spaces with empties dropped; rest is the trimmed
		// text after the first word, e.g. "click   Foo.Bar" gives rest "Foo.Bar".
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		try
		{
			switch (w[0])
			{
				case "quit": return false;
				// The click runs inside the frame, between FixedUpdate and Update, where NGUI
				// would deliver it.
				case "click": Engine.Frame(() => Click(rest)); break;
				// The press is seen by GetKeyDown in this frame; the release is seen only by the
				// next frame that runs.
				case "key": Engine.Press(rest); Engine.Frame(); Engine.Release(rest); break;
				case "hold": Engine.Press(rest); Engine.Frame(); break;
				case "release": Engine.Release(rest); Engine.Frame(); break;
				// mouse and axis only set input state and run no frame; the next command that runs
				// frames makes them seen.
				case "mouse": Engine.MoveMouse(Number(w[1]), Number(w[2])); break;
				case "mousedown": Engine.Press("mouse 0"); Engine.Frame(); break;
				case "mouseup": Engine.Release("mouse 0"); Engine.Frame(); break;
				case "axis": Engine.SetAxis("Horizontal", Number(w[1])); Engine.SetAxis("Vertical", Number(w[2])); break;
				case "wait": Wait(Number(w[1])); break;
				case "show": if (rest == "") ShowAll(); else Show(Find(rest)); break;
				case "load": Engine.LoadScene(rest); break;
				// Forces an Animator state by its base-layer path, the same form HashIDs hashes
				// its states from.
				case "anim": Find(w[1]).GetComponent<Animator>().Play("Base Layer." + w[2]); break;
				case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
				case "collide":
					// Collide returns false when either object is inactive, lacks a collider, the
					// pair is marked ignored, or a rigidbody has detection off.
					if (!Engine.Collide(Find(w[1]), Find(w[2]))) output("log no collision: it is ruled out or an object is inactive");
					break;
				default: output("log unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
		{
			// Only these input-shaped errors are reported here (a missing word, a bad number, an
			// unknown object, a missing component); any other exception propagates out of Run.
			output("log cannot " + line.Trim() + ": " + e.Message);
		}
		return true;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public void Wait(float seconds)
	{
		// wait 1 runs Math.Round(1 / 0.02) = 50 frames; a value as small as 0.005 rounds to 0 and
		// runs none.
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--) Engine.Frame();
	}

	/// <summary>As NGUI's button message: to the active script of the scene that declares the method.</summary>
	void Click(string name)
	{
		string script = null;
		int dot = name.IndexOf('.');
		// Only a dot after the first character splits the name: Foo.Bar targets method Bar on
		// scripts whose type is named Foo, while a leading dot leaves the name whole.
		if (dot > 0)
		{
			script = name.Substring(0, dot);
			name = name.Substring(dot + 1);
		}
		// Candidates need an active object, an enabled script, a method of that name and a type
		// not yet found, so several instances of one type count once and the first found gets the
		// call.
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (GameObject go in Engine.Objects)
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (go.activeInHierarchy && mb.enabled && (script == null || mb.GetType().Name == script)
					&& Engine.FindMethod(mb.GetType(), name) != null && !found.Exists(f => f.GetType() == mb.GetType()))
					found.Add(mb);
		// An ambiguous name is not invoked; the log suggests the dotted form. Invoke passes no
		// arguments, so a method that takes parameters does not run.
		if (found.Count == 0) output("log no active script has " + name);
		else if (found.Count > 1) output("log " + name + " is on " + string.Join(", ", found.ConvertAll(f => f.GetType().Name)) + ": click Script." + name);
		else Engine.Invoke(found[0], name);
	}

	/// <summary>ball, userN or compN (slot N of the current lineups), or an object's name.</summary>
	public static GameObject Find(string name)
	{
		// Special names resolve only when a GameController-tagged object with GameSetup exists; an
		// out-of-range userN or compN throws IndexOutOfRangeException, which Run reports.
		GameObject controller = GameObject.FindGameObjectWithTag("GameController");
		GameSetup game = controller == null ? null : controller.GetComponent<GameSetup>();
		if (game != null && name == "ball") return game.ball;
		if (game != null && name.StartsWith("user") && int.TryParse(name.Substring(4), out int u)) return game.curUserPlayers[u];
		if (game != null && name.StartsWith("comp") && int.TryParse(name.Substring(4), out int c)) return game.curCompPlayers[c];
		List<GameObject> all = Engine.Objects;
		// An active object with the name wins over an inactive one; among matches the earliest in
		// the engine's list is taken.
		GameObject go = all.Find(o => o.name == name && o.activeInHierarchy) ?? all.Find(o => o.name == name);
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	void ShowAll()
	{
		output("in scene " + Engine.SceneName);
		foreach (GameObject go in Engine.Objects)
		{
			UILabel label = go.GetComponent<UILabel>();
			// Only labels on objects active in the hierarchy are listed, in engine order.
			if (label != null && go.activeInHierarchy) output("label " + go.name + ": " + label.text);
		}
	}

	void Show(GameObject go)
	{
		UILabel label = go.GetComponent<UILabel>();
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		// An object faded by TweenAlpha without a label still reports the tween's value.
		float alpha = label != null ? label.alpha : tween != null ? tween.value : 1f;
		Vector3 p = go.transform.localPosition;
		// Position is local and printed with at most two decimals in invariant culture, so 1.5
		// prints as 1.5 and 3 as 3.
		output(string.Format(CultureInfo.InvariantCulture, "{0} active={1} position=({2:0.##}, {3:0.##}, {4:0.##}) alpha={5:0.##}{6}",
			go.name, go.activeInHierarchy, p.x, p.y, p.z, alpha, label != null ? " text=" + label.text : ""));
	}
}
