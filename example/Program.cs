/*
 * Runs the game's scripts from typed commands and prints the screen as text after the commands
 * that ask for it. Main boots the player on a saved-game file and a log file, then passes each
 * input line to Do until the game quits or input ends. Commands that act run one frame through
 * Frame, or many through wait, while touch and release only set the finger state that the next
 * frames read. Click and Show both find the scripts the same way, through Scripts: every behaviour
 * on an active scene object. A public method found there is called by Click and listed by Show as
 * a button.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: does the Unity player's part for the game's scripts. It reads one typed command a
/// line, runs frames of 1/60 s and prints what the screen shows.
/// </summary>
public static class Host
{
	public const string Help = "commands: touch X Y | release | key Escape | click METHOD [ARG] | slide SLIDER VALUE | wait SECONDS | show | quit\n";

	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "save.txt", args.Length > 1 ? args[1] : "player.log");
		Console.Write(Help + Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(Do(line));
	}

	public static void Boot(string prefsPath, string logPath)
	{
		// The scenes are added before Engine.Boot, which builds scene 0 at once.
		Scenes.Add();
		Engine.Boot(prefsPath, logPath, 0);
	}

	public static string Do(string line)
	{
		// An empty or all-space line gives no words and does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case null: break;
			case "touch": Engine.touch = new Vector2(Number(w[1]), Number(w[2])); break;
			case "release": Engine.touch = null; break;
			case "key":
				// The key is held for exactly one frame, so each key command is seen by one round
				// of Update calls.
				Engine.keys.Add(Enum.Parse<KeyCode>(w[1]));
				Frame();
				Engine.keys.Clear();
				break;
			case "click": return Click(w[1], w.ElementAtOrDefault(2));
			case "slide":
				GameObject.Find(w[1]).GetComponent<Slider>().value = Number(w[2]);
				Frame();
				break;
			case "wait":
				// Seconds become whole frames: wait 1 gives 60 frames, and wait 0.02 gives 1.2,
				// which rounds to 1. The loop stops early if the game quits.
				for (int i = (int)Math.Round(Number(w[1]) / Engine.FrameStep); i > 0 && !Engine.quit; i--) Engine.Step();
				break;
			case "show": return Show();
			case "quit": Engine.quit = true; break;
			default: return "unknown command: " + line + "\n" + Help;
		}
		return "";
	}

	// A frame that loads a scene is followed by the new scene's first frame, the one the player sees.
	static void Frame()
	{
		// The first Step returns true only when its frame ended in a scene load.
		if (Engine.Step()) Engine.Step();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static IEnumerable<MonoBehaviour> Scripts() => Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>());

	// What a button does: the public method of that name on the active behaviours, then the frame goes on.
	static string Click(string method, string arg)
	{
		// The targets are listed before any call, so objects a call makes or removes do not change
		// who is called. GetMethod with no flags finds only public methods.
		var targets = Scripts().Select(b => (b, m: b.GetType().GetMethod(method))).Where(t => t.m != null).ToList();
		foreach ((MonoBehaviour b, MethodInfo m) in targets)
		{
			// With no ARG, each parameter gets a new instance of its type, such as 0 for an int.
			object[] args = m.GetParameters().Select(p => arg == null ? Activator.CreateInstance(p.ParameterType) : Convert.ChangeType(arg, p.ParameterType)).ToArray();
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				// A script's exception is printed and the remaining targets still run.
				Console.Error.WriteLine(e.InnerException);
			}
		}
		Frame();
		return targets.Count == 0 ? "no button does " + method + "\n" : "";
	}

	// The screen as text: the scene, then each active object with what it shows.
	public static string Show()
	{
		StringBuilder s = new StringBuilder("== " + Scenes.names[Engine.loadedLevel] + (Time.timeScale == 0 ? " (time stopped)" : "") + " ==\n");
		foreach (GameObject g in Engine.SceneObjects().Where(g => g.transform.parent == null && g.activeInHierarchy)) Describe(g, 0, s);
		// Only public instance methods declared on the script's own class count. Trigger handlers
		// are left out, and duplicates across objects are listed once, as in "OnLevelCLick Int32".
		IEnumerable<string> buttons = Scripts().SelectMany(b => b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			.Where(m => !m.Name.StartsWith("OnTrigger")).Select(m => m.Name + string.Concat(m.GetParameters().Select(p => " " + p.ParameterType.Name))).Distinct();
		return s.Append("buttons: " + string.Join(", ", buttons) + "\n").ToString();
	}

	// Children that have none of their own are shown on their parent's line.
	static void Describe(GameObject g, int depth, StringBuilder s)
	{
		List<GameObject> kids = Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject).Where(k => k.activeInHierarchy).ToList();
		// This is also true when there are no children.
		bool flat = kids.All(k => k.transform.childCount == 0);
		s.Append(new string(' ', 2 * depth) + g.name + Parts(g));
		// When every child is a leaf, children that show nothing are left out entirely.
		if (flat) foreach (GameObject k in kids.Where(k => Parts(k) != "")) s.Append(" | " + k.name + Parts(k));
		s.Append('\n');
		if (!flat) foreach (GameObject k in kids) Describe(k, depth + 1, s);
	}

	static string Parts(GameObject g)
	{
		StringBuilder s = new StringBuilder();
		foreach (Component c in g.GetComponents<Component>())
		{
			switch (c)
			{
				case Text t when t.enabled: s.Append(" \"" + t.text + "\""); break;
				// A partly filled image shows its fill, for example "[fill 0.25]", and a full one
				// shows its sprite's name.
				case Image i when i.enabled: s.Append(i.fillAmount < 1 ? " [fill " + i.fillAmount.ToString("0.00") + "]" : " [" + i.sprite?.name + "]"); break;
				case SpriteRenderer r: s.Append(" [" + r.sprite?.name + "] at " + g.transform.position); break;
				case Slider l: s.Append(" slider " + l.value.ToString("0.00")); break;
				case ScrollRect r: s.Append(" scroll " + r.horizontalNormalizedPosition.ToString("0.00")); break;
				case AudioSource a: s.Append((a.isPlaying ? " playing" : " silent") + ", volume " + a.volume.ToString("0.00")); break;
				case Button b: s.Append(b.enabled ? " (button)" : " (button off)"); break;
				case Animator a: s.Append((a.state == "" ? "" : " anim " + a.state) + (a.speed == 0 ? " (stopped)" : "")); break;
			}
		}
		return s.ToString();
	}
}
