// The short example that does the engine's part: it builds a scene (Scenes.cs), runs its frames,
// takes the commands of shared/SCENE.md one a line from standard input and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Player
{
	/// <summary>
	/// Main loads this file before the scene is built, so every Start already sees the saved
	/// values, and saves it again after the command loop ends; the name is relative, so it resolves
	/// against the working directory.
	/// </summary>
	public const string PrefsFile = "PlayerPrefs.txt";

	/// <summary>
	/// Frames run after every command that acts.
	/// </summary>
	const int After = 3;

	/// <summary>
	/// Built once in the constructor; Do reads its nameField, Screen reads its groups, debugGui and
	/// steph, and the test scene leaves all of them null.
	/// </summary>
	public readonly Scenes scene;
	/// <summary>
	/// Sparks already printed: HashSet.Add returns false for these, so each spark object appears in
	/// the effects line only once while this Player lives.
	/// </summary>
	HashSet<GameObject> effectsShown = new HashSet<GameObject>();
	/// <summary>
	/// For each source, how many entries of its played list have been printed. If played holds 5
	/// and this says 3, Screen prints entries 4 and 5 and stores 5.
	/// </summary>
	Dictionary<AudioSource, int> shotsShown = new Dictionary<AudioSource, int>();

	/// <summary>
	/// Options: test, debug, area N.
	/// </summary>
	public Player(string[] args)
	{
		// The value is the word after "area"; without "area", -1 goes to BuildMain, which leaves
		// the background override off.
		int area = Array.IndexOf(args, "area");
		// "test" wins over everything else, so debug and area are ignored with it.
		scene = Array.IndexOf(args, "test") >= 0 ? Scenes.BuildTest()
			: Scenes.BuildMain(Array.IndexOf(args, "debug") >= 0, area >= 0 ? int.Parse(args[area + 1]) : -1);
		// Gives Start and the first Updates a chance to run before Main prints the first screen.
		Run(After);
	}

	static int Main(string[] args)
	{
		PlayerPrefs.Load(PrefsFile);
		Player player = new Player(args);
		Console.Write(player.Screen());
		string line;
		// Ends at end of input or when Do returns false; prefs are saved in both cases.
		while((line = Console.ReadLine()) != null && player.Do(line))
		{
		}
		PlayerPrefs.Save(PrefsFile);
		return 0;
	}

	public void Run(int frames)
	{
		// Stops early once the game sets Application.quit, so no frame runs after quitting.
		for(int i = 0; i < frames && !Application.quit; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>
	/// Carries out one command and prints the screen; false once the player is to end.
	/// </summary>
	public bool Do(string line)
	{
		// Splitting into at most two parts keeps the rest of the line whole, so "type Ann Lee"
		// gives the command "type" and the argument "Ann Lee".
		string[] word = line.Trim().Split(' ', 2);
		string arg = word.Length > 1 ? word[1] : "";
		GameObject target;
		switch(word[0])
		{
		case "wait":
			// Seconds become frames at 60 a second: "wait 1.25" runs 75 frames.
			Run((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 60));
			break;
		case "show":
			// Runs no frames; it only falls through to print the screen.
			break;
		case "click":
			// GameObject.Find takes the first active object in the scene, in creation order, so
			// inactive menus and prefabs are never hit.
			target = GameObject.Find(arg);
			if(target == null)
			{
				// Answer prints only the message and keeps the session going; no screen is
				// printed.
				return Answer("no " + arg + " on screen");
			}
			target.SendMessage("OnClick");
			Run(After);
			break;
		case "press":
			Input.Down(arg);
			// The key stays down for exactly one frame, because the engine clears key-downs at the
			// end of each frame; it is then released and the usual frames follow.
			Run(1);
			Input.Up(arg);
			Run(After);
			break;
		case "touch":
			string[] xy = arg.Split(' ');
			// "touch x y" is a screen point in pixels; Scenes lays the touch rects out on an 800 x
			// 480 screen.
			Input.Tap(new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
			Run(After);
			break;
		case "slide":
			string[] nameValue = arg.Split(' ');
			target = GameObject.Find(nameValue[0]);
			if(target == null || target.GetComponent<UISlider>() == null)
			{
				return Answer("no slider " + nameValue[0] + " on screen");
			}
			// The slider fires its onChange list only when the new value differs from the old one.
			target.GetComponent<UISlider>().value = float.Parse(nameValue[1], CultureInfo.InvariantCulture);
			Run(After);
			break;
		case "type":
		case "enter":
			// The test scene has no name field, so type and enter are refused there.
			if(scene.nameField == null || !scene.nameField.gameObject.activeInHierarchy)
			{
				return Answer("no NameField on screen");
			}
			if(word[0] == "type")
			{
				// Replaces the whole field; an empty argument brings back the label's first text.
				scene.nameField.value = arg;
			}
			else
			{
				scene.nameField.Submit();
			}
			Run(After);
			break;
		case "quit":
			return false;
		default:
			return Answer("unknown command: " + line);
		}
		// A command can make the game quit; then no screen is printed and Main's loop ends.
		if(Application.quit)
		{
			return false;
		}
		Console.Write(Screen());
		return true;
	}

	static bool Answer(string text)
	{
		Console.WriteLine(text);
		return true;
	}

	/// <summary>
	/// What the game shows now, as text, and what it played and spawned since the last screen.
	/// </summary>
	public string Screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat(CultureInfo.InvariantCulture, "frame {0}, time {1:0.00}s\n", Engine.frame, Engine.time);
		string stateName = "";
		// The state's name is found by reflection over C's public fields: the field whose name
		// starts with "state_" and whose value equals the current state. If several match, the
		// last one wins; if none matches, the name stays empty.
		foreach(FieldInfo f in typeof(C).GetFields())
		{
			if(f.Name.StartsWith("state_") && (int)f.GetValue(null) == GameState.gameState)
			{
				stateName = f.Name;
			}
		}
		s.Append("state " + GameState.gameState + " " + stateName + "\n");
		// The test scene has no groups; the debug GUI goes last, and when it is null the check
		// below skips it.
		List<GameObject> shown = new List<GameObject>(scene.groups ?? new GameObject[0]);
		shown.Add(scene.debugGui);
		foreach(GameObject group in shown)
		{
			if(group != null && group.activeInHierarchy)
			{
				s.Append(group.name + ":");
				// Only active components come back, depth first, so a hidden child such as
				// AreYouSure prints nothing.
				foreach(Component c in group.GetComponentsInChildren<Component>())
				{
					if(c is UILabel label)
					{
						// "A\nB\n" prints as "A | B".
						s.Append(" \"" + label.text.TrimEnd('\n').Replace("\n", " | ") + "\"");
					}
					else if(c is UISlider slider)
					{
						s.AppendFormat(CultureInfo.InvariantCulture, " {0}={1:0.00}", c.name, slider.value);
					}
					else if(c is MenuStateButtons || c is GameButtonsControls)
					{
						s.Append(" [" + c.name + "]");
					}
				}
				s.Append("\n");
			}
		}
		StringBuilder enemies = new StringBuilder(), pieces = new StringBuilder(), audio = new StringBuilder(), shots = new StringBuilder(), effects = new StringBuilder();
		foreach(object o in GameManager.quEnemies)
		{
			GameObject e = (GameObject)o;
			enemies.Append(" " + e.tag + Place(e));
		}
		foreach(GameObject o in Engine.Objects)
		{
			if(!o.inScene || !o.activeInHierarchy)
			{
				continue;
			}
			// Copies of the Piece prefabs keep their names; only enabled ones are listed, each
			// with its x.
			if(o.name.StartsWith("Piece") && o.renderer.enabled)
			{
				pieces.AppendFormat(CultureInfo.InvariantCulture, " {0} {1:0.00}", o.name, o.transform.position.x);
				TransSwitch trans = o.GetComponent<TransSwitch>();
				if(trans != null && trans.incoming.activeInHierarchy)
				{
					pieces.Append(" +Incoming");
				}
				if(trans != null && trans.outgoing.activeInHierarchy)
				{
					pieces.Append(" +Outgoing");
				}
			}
			if(o.name.StartsWith("Spark") && effectsShown.Add(o))
			{
				effects.Append(" " + o.name + Place(o));
			}
			AudioSource source = o.GetComponent<AudioSource>();
			if(source == null)
			{
				continue;
			}
			if(source.isPlaying)
			{
				audio.AppendFormat(CultureInfo.InvariantCulture, " {0} {1:0.00}", o.name, source.volume);
			}
			// For a source not seen before, GetValueOrDefault gives 0, so all of its one-shots
			// print the first time.
			foreach(KeyValuePair<AudioClip, float> shot in source.played.Skip(shotsShown.GetValueOrDefault(source)))
			{
				shots.AppendFormat(CultureInfo.InvariantCulture, " {0} {1:0.00}", shot.Key.name, shot.Value);
			}
			shotsShown[source] = source.played.Count;
		}
		// Without Steph (the test scene) the enemies, Steph and background lines are left out.
		if(scene.steph != null)
		{
			s.Append("enemies:" + enemies + "\n");
			// An Animator "state" that was never set reads as 0.
			s.Append("Steph: state " + scene.steph.GetComponent<Animator>().GetInteger("state") + Place(scene.steph) + "\n");
			s.Append("background:" + pieces + "\n");
		}
		s.Append("audio:" + audio + "; one-shots:" + shots + "\n");
		s.Append("effects:" + effects + "\n");
		return s.ToString();
	}

	static string Place(GameObject o)
	{
		return string.Format(CultureInfo.InvariantCulture, " ({0:0.00}, {1:0.00})", o.transform.position.x, o.transform.position.y);
	}
}
