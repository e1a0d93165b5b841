/*
 * Runs the game without a window. Main opens a scene, Menu unless an argument names another, then
 * reads commands from standard input until input ends or a frame sets Engine.quit. Each command
 * sets one kind of input on Engine or sends a message to a named object, then runs frames. Open
 * hands Build to Engine as the scene builder, so every Application.LoadLevel rebuilds through the
 * same name switch. Build creates only the objects and components that the scripts look up by
 * name, with empty textures, styles and clips.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the host's part, building the objects of each scene and running the frames, and
/// takes the user's input as commands from standard input, one a line.
/// </summary>
public static class Program
{
	static readonly string[] missions = { "DaoTau", "BenCang", "PhucKich", "GiaiCuu", "NhiemVuCuoiCung" };

	public static void Main (string[] args)
	{
		// With no argument the menu opens first; any other name must be one that Build knows.
		Open (args.Length > 0 ? args [0] : "Menu");
		string line;
		// The loop stops at the end of input or once a frame has set Engine.quit, for instance
		// through Application.Quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Open (string scene)
	{
		Engine.quit = false;
		// Set before Load because Load calls it, and Engine keeps it for every later level change.
		Engine.build = Build;
		Engine.Load (scene);
		Console.WriteLine ("scene " + scene);
	}

	/// <summary>
	/// Carries out one command, runs its frames, then prints the scene when it changed and the
	/// captions OnGUI drew.
	/// </summary>
	public static void Run (string line)
	{
		string scene = Application.loadedLevelName;
		// Only the first space splits, so "click New Game" gives the command "click" and the
		// argument "New Game"; a line without a space gets an empty argument.
		string[] words = line.Split (' ', 2);
		string argument = words.Length > 1 ? words [1] : "";
		// Every command except wait runs exactly one frame, and Frame clears click, typed and
		// slide after OnGUI, so input set here is seen only in that frame.
		int frames = 1;
		switch (words [0]) {
		case "click":
			Engine.click = argument;
			break;
		case "type":
			Engine.typed = argument;
			break;
		case "slide":
			Engine.slide = float.Parse (argument, CultureInfo.InvariantCulture);
			break;
		case "down":
			Send (argument, "OnMouseDown", null);
			break;
		case "up":
			Send (argument, "OnMouseUp", null);
			break;
		case "hit":
			string[] names = argument.Split (' ');
			// For "hit ProcessBar End", ProcessBar receives OnCollisionEnter, and End becomes the
			// collision's gameObject.
			Send (names [0], "OnCollisionEnter", new Collision (GameObject.Find (names [1])));
			break;
		case "wait":
			frames = int.Parse (argument);
			break;
		case "show":
			Show (argument);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
		// A quit during the frames skips the rest, so "wait 50" may run fewer than 50 frames.
		for (int i = 0; i < frames && !Engine.quit; i++)
			Engine.Frame ();
		// Compared with the name read before the command, so a level loaded at the end of any of
		// the frames is reported once.
		if (Application.loadedLevelName != scene)
			Console.WriteLine ("scene " + Application.loadedLevelName);
		// Only the captions of the last frame run are printed, since Frame clears the list first.
		if (Engine.captions.Count > 0)
			Console.WriteLine (string.Join (" | ", Engine.captions));
	}

	static void Send (string name, string message, object value)
	{
		GameObject target = GameObject.Find (name);
		if (target)
			target.SendMessage (message, value);
		else
			Console.WriteLine ("no " + name);
	}

	static void Show (string name)
	{
		GameObject target = GameObject.Find (name);
		Console.WriteLine (target ? name + " at " + target.transform.position + " turned " + target.transform.rotation.eulerAngles : "no " + name);
	}

	static void Build (string scene)
	{
		// An unknown name prints a message and builds nothing, after Load has already destroyed
		// the old scene's objects.
		if (scene == "Menu")
			BuildMenu ();
		else if (scene == "SelectRound")
			BuildSelectRound ();
		else if (Array.IndexOf (missions, scene) >= 0)
			BuildMission (scene);
		else
			Console.WriteLine ("no scene " + scene);
	}

	static void BuildMenu ()
	{
		new GameObject ("Main Camera");
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.click_btn = new AudioClip ();
		// One empty texture, one style and one skin are shared by all of these fields.
		menu.firstlangtexture = menu.secondlangtexture = menu.rateme = menu.moreapp = menu.help = new Texture2D ();
		menu.Buttonz = menu.Buttonzs = menu.Textz = menu.TextSmall = new GUIStyle ();
		menu.Slider = new GUISkin ();
	}

	static void BuildSelectRound ()
	{
		new GameObject ("MainCam").AddComponent<SelectRound> ().click_btn = new AudioClip ();
		// The slots sit at x 0, -5 and 5, and every mission below starts at x 5, on the right
		// slot.
		Place ("position center", 0);
		Place ("position left", -5);
		Place ("position right", 5);
		new GameObject ("clock1");
		foreach (string mission in missions)
			Place (mission, 5);
		new GameObject ("AdmobMIRETRAObject").AddComponent<AdmobMIRETRA> ();
		new GameObject ("left").AddComponent<MoveLeft> ();
		new GameObject ("right").AddComponent<MoveRight> ();
		new GameObject ("menu").AddComponent<MoveMenu> ();
	}

	static void Place (string name, float x)
	{
		new GameObject (name).transform.position = new Vector3 (x, 0, 0);
	}

	static void BuildMission (string mission)
	{
		new GameObject (mission);
		// Control sits on an object named Menu, which is the object that HidenMenuInGame moves.
		new GameObject ("Menu").AddComponent<Control> ();
		foreach (string button in new[] { "Resume", "Again", "Quit", "Restart" })
			new GameObject (button).AddComponent<MenuInGame> ();
		GameObject gun = new GameObject ("sung");
		gun.AddComponent<DriveFlak37> ();
		gun.AddComponent<Shot> ();
		new GameObject ("weapon_dan_mau").AddComponent<ParticleSystem> ();
		new GameObject ("lua_dau_sung");
		new GameObject ("tiengsung").AddComponent<AudioSource> ().enabled = false;
		new GameObject ("rotor").AddComponent<TrucThangQuay> ();
		GameObject bar = new GameObject ("ProcessBar");
		bar.AddComponent<ProcessBar> ();
		// The clip is named progress because Animation's indexer returns a state only for its own
		// clip's name.
		bar.AddComponent<Animation> ().clip = new AnimationClip { name = "progress" };
		new GameObject ("End");
	}
}
