// The start: does the engine's part for the game and no more. It sets the data folder and the
// platform, loads the first scene, then runs one fixed-step frame at a time on typed commands.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	const string Help =
		"commands: key NAME down|up | press KEY | axis NAME VALUE | mouse down|up|move X Y | click X Y\n" +
		"  swipe up|down|left|right | button NAME (presses a menu button that is shown) | wait N (frames)\n" +
		"  state | texts | signin gamecenter|facebook|twitter [ALIAS] | reports | help | quit";

	public static int Main(string[] args)
	{
		// A --data flag wins over GAME_DATA, which wins over .frog-game in the home folder.
		string data = Setting(args, "--data", "GAME_DATA", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".frog-game"));
		Directory.CreateDirectory(data);
		Application.persistentDataPath = data;
		// Enum.Parse is case-sensitive and throws on an unknown name. This runs outside the loop's
		// try, so the start stops there.
		Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), Setting(args, "--platform", "GAME_PLATFORM", "IPhonePlayer"));
		Scenes.Hook();
		Engine.LoadScene(Scenes.First, false);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A null separator splits on any whitespace and empty words are dropped, so extra
			// spaces are harmless here.
			string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Blank and '#' lines are skipped without an echo, so example.txt can carry headings.
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			if (w[0] == "quit") break;
			// A failing command prints its error and the loop goes on. The end of input ends the
			// run as quit does.
			try { Run(w); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		return 0;
	}

	static string Setting(string[] args, string flag, string env, string fallback)
	{
		int i = Array.IndexOf(args, flag);
		// A flag given last, with no value after it, falls through to the environment.
		if (i >= 0 && i + 1 < args.Length) return args[i + 1];
		return Environment.GetEnvironmentVariable(env) ?? fallback;
	}

	static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	/// <summary>
	/// X and Y are screen pixels; z is 0.
	/// </summary>
	static Vector3 At(string[] w, int i) { return new Vector3(float.Parse(w[i]), float.Parse(w[i + 1]), 0); }

	public static void Run(string[] w)
	{
		switch (w[0])
		{
			case "help": Console.WriteLine(Help); break;
			// wait with no count runs one frame.
			case "wait": Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
			case "key": Input.SetKey(w[1], w[2] == "down"); Frames(1); break;
			// The key is held for 2 frames and released for 2, so both edges are seen.
			case "press": Input.SetKey(w[1], true); Frames(2); Input.SetKey(w[1], false); Frames(2); break;
			case "axis": Input.SetAxis(w[1], float.Parse(w[2])); Frames(1); break;
			case "mouse":
				if (w.Length > 3) Input.mousePosition = At(w, 2);
				// move only sets the position; down and up also set mouse button 0.
				if (w[1] != "move") Input.SetMouse(0, w[1] == "down");
				Frames(1);
				break;
			case "click":
				Input.mousePosition = At(w, 1);
				Input.SetMouse(0, true); Frames(1);
				// Down for one frame, then up for two more frames.
				Input.SetMouse(0, false); Frames(2);
				break;
			case "swipe": Swipe(w[1]); break;
			case "button": Button(w[1]); break;
			case "state": Scenes.PrintState(); break;
			case "texts": Scenes.PrintTexts(); break;
			case "signin": SignIn(w[1], w.Length > 2 ? w[2] : "player"); break;
			case "reports": Scenes.PrintReports(); break;
			default: Console.WriteLine("unknown command: " + w[0] + " (type help)"); break;
		}
	}

	// a finger that moves 40 pixels one way, as ZMobileInputManager reads touches
	static void Swipe(string dir)
	{
		// Any word other than up, down or left swipes right.
		Vector2 d = dir == "up" ? new Vector2(0, 40) : dir == "down" ? new Vector2(0, -40) : dir == "left" ? new Vector2(-40, 0) : new Vector2(40, 0);
		Touch t = new Touch();
		// The touch begins at (240, 160), moves 40 pixels in one frame and ends; 3 more frames let
		// the hop be read, 5 frames in all.
		t.phase = TouchPhase.Began; t.position = new Vector2(240, 160);
		Input.SetTouch(t); Frames(1);
		t.phase = TouchPhase.Moved; t.deltaPosition = d; t.position += d;
		Input.SetTouch(t); Frames(1);
		t.phase = TouchPhase.Ended; t.deltaPosition = Vector2.zero;
		Input.SetTouch(t); Frames(3);
	}

	// a menu button is pressed where the scene shows it: active, its collider on, its panel on screen
	static void Button(string message)
	{
		// The first shown match in FindObjectsOfType order is pressed. Its message goes to
		// m_Target, not to the button, and one frame runs.
		foreach (MenuButton button in UnityEngine.Object.FindObjectsOfType(typeof(MenuButton)))
			if (button.m_Message == message && button.collider.enabled && Scenes.Shown(button.transform))
			{
				button.m_Target.SendMessage(message);
				Frames(1);
				return;
			}
		// A button that isn't shown is only reported, so a script goes on; MenuTests relies on
		// this for presses on screens that lack the button.
		Console.WriteLine("no button " + message + " is shown");
	}

	static void SignIn(string service, string alias)
	{
		// The alias is used only for Game Center; the other two services just set a signed-in
		// flag.
		if (service == "gamecenter") GameCenterBinding.m_SignedInAlias = alias;
		else if (service == "facebook") FacebookAndroid.m_SignedIn = true;
		else if (service == "twitter") TwitterAndroid.m_SignedIn = true;
		else { Console.WriteLine("unknown service: " + service); return; }
		Console.WriteLine("signed in to " + service);
	}
}
