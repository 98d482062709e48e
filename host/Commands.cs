// The typed commands of the start: press a button or toggle by name, tap, drag, pinch, the back key, click an on-screen
// GUI button, let time pass, show the screen and the saved state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Commands
{
	public const string Help =
		"commands: press NAME | tap X Y | ground X Z | drag X1 Y1 X2 Y2 SECONDS | pinch IN|OUT | back | click LABEL | wait SECONDS | show | save | quit";

	public static void Start()
	{
		EngineHost.Reset();
		QuadUI.Interactive = true;
		Scenes.Register();
		EngineHost.LoadScene("Scene_Main");
		EngineHost.Run(0.5f);
	}

	// Runs one command and returns what it shows.
	public static string Run(string line)
	{
		// Splits into the command and the rest, so the argument may hold spaces, as for click
		// labels.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? words[1].Trim() : "";
		int count;
		// Checking the numbers before the switch keeps the index reads below in range. For
		// example, "tap 5" answers "tap takes 2 numbers". Numbers must be separated by single
		// spaces, since a double space adds an empty word that fails to parse.
		if (s_Numbers.TryGetValue(words[0], out count) && !Numbers(arg, count)) return words[0] + " takes " + count + (count == 1 ? " number" : " numbers") + "\n" + Help;
		switch (words[0])
		{
			case "press": return Press(arg);
			case "tap":
				{
					string[] xy = arg.Split(' ');
					Tap(new Vector2(F(xy[0]), F(xy[1])));
					return "tapped " + arg;
				}
			case "ground":
				{
					string[] xz = arg.Split(' ');
					Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(F(xz[0]), 0, F(xz[1])));
					Tap(new Vector2(p.x, p.y));
					return "tapped ground " + arg;
				}
			case "drag":
				{
					string[] a = arg.Split(' ');
					// Seconds become frames, at least one. For example, 0.5 s with 0.02 s frames
					// gives 25.
					int frames = Math.Max(1, (int)Math.Round(F(a[4]) / EngineHost.FrameTime));
					Touches(new[] { new Vector2(F(a[0]), F(a[1])) }, new[] { new Vector2(F(a[2]), F(a[3])) }, frames);
					return "dragged " + arg;
				}
			case "pinch":
				{
					// two fingers either side of the screen's middle, 400 pixels apart and pinched to 200 (IN), or the other way (OUT)
					if (arg != "IN" && arg != "OUT") return "pinch IN or pinch OUT";
					float from = arg == "IN" ? 200 : 100, to = arg == "IN" ? 100 : 200;
					Touches(new[] { new Vector2(640 - from, 360), new Vector2(640 + from, 360) },
						new[] { new Vector2(640 - to, 360), new Vector2(640 + to, 360) }, 10);
					return "pinched " + arg;
				}
			case "back":
				EngineHost.KeyDown(KeyCode.Escape);
				EngineHost.Frame();
				return "back key";
			case "click":
				EngineHost.ClickGUI(arg);
				// Two frames let the GUI click be handled and its result drawn.
				EngineHost.Frame(); EngineHost.Frame();
				return "clicked " + arg;
			case "wait":
				EngineHost.Run(F(arg));
				return "waited " + arg + " s";
			case "show": return Show();
			case "save": return SavedState();
			case "help": return Help;
			default: return "unknown command: " + words[0] + "\n" + Help;
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// The numbers each command takes; a line without them all is answered with the commands and not run.
	static readonly Dictionary<string, int> s_Numbers = new Dictionary<string, int> { { "tap", 2 }, { "ground", 2 }, { "drag", 5 }, { "wait", 1 } };
	static bool Numbers(string arg, int count)
	{
		string[] n = arg.Split(' ');
		// Extra numbers pass and are ignored. An empty argument fails, because "" does not parse.
		return n.Length >= count && Array.TrueForAll(n, s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
	}

	// The fingers go down, move over the frames and lift, each frame run.
	static void Touches(Vector2[] from, Vector2[] to, int moveFrames)
	{
		EngineHost.Touches(from, to, moveFrames);
		// One frame for the fingers going down, moveFrames for moving, and one for lifting.
		for (int i = 0; i < moveFrames + 2; i++) EngineHost.Frame();
	}

	// A touch down in one frame and up in the next.
	static void Tap(Vector2 p) { Touches(new[] { p }, new[] { p }, 0); }

	static string Press(string name)
	{
		foreach (GameObject go in EngineHost.LiveObjects())
		{
			if (go.name != name) continue;
			Button2D btn = go.GetComponent<Button2D>();
			// An object with this name that refuses the press is skipped, and only the first that
			// accepts is pressed.
			if (btn == null || !btn.Press()) continue;
			EngineHost.Frame();
			btn.Release();
			EngineHost.Frame();
			Toggle2D tgl = btn as Toggle2D;
			// The toggle state is read after the release frame, so it shows the result of the
			// press.
			return "pressed " + name + (tgl == null ? "" : " (now " + (tgl.val ? "on" : "off") + ")");
		}
		return name + " cannot be pressed now";
	}

	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + EngineHost.CurrentScene);
		List<string> screens = new List<string>(), texts = new List<string>(), buttons = new List<string>();
		foreach (GameObject go in EngineHost.LiveObjects())
		{
			Screen2D scr = go.GetComponent<Screen2D>();
			if (scr != null && (scr.state == ScreenState.Open || scr.state == ScreenState.Expanded)) screens.Add(go.name);
			TextMesh text = go.GetComponent<TextMesh>();
			// A text is listed only when it is not empty, shown, and not fully transparent.
			if (text != null && text.text != "" && Element2D.IsShown(go) && text.renderer.material.color.a > 0) texts.Add(go.name + ": " + text.text);
			Button2D btn = go.GetComponent<Button2D>();
			if (btn != null && btn.CanTouch) buttons.Add(go.name + (btn is Toggle2D ? (((Toggle2D)btn).val ? "[on]" : "[off]") : ""));
		}
		sb.AppendLine("open screens: " + string.Join(", ", screens));
		sb.AppendLine("buttons: " + string.Join(", ", buttons));
		sb.AppendLine("texts:");
		foreach (string t in texts) sb.AppendLine("  " + t.Replace("\n", " / "));
		if (EngineHost.CurrentScene == "Scene_GamePlay") sb.Append(Scenes.GamePlayView());
		foreach (string g in EngineHost.GUIDrawn) sb.AppendLine("gui " + g);
		return sb.ToString().TrimEnd();
	}

	// The save files as they stand in the data folder.
	public static string SavedState()
	{
		StringBuilder sb = new StringBuilder();
		string dir = Application.persistentDataPath;
		sb.AppendLine("data folder: " + dir);
		foreach (string file in new[] { "Version.xml", "SaveData.xml", "RankData.xml", "ContinueData", "Backup.xml" })
		{
			string path = Path.Combine(dir, file);
			if (!File.Exists(path)) { sb.AppendLine(file + ": none"); continue; }
			string text = File.ReadAllText(path);
			// Only the .xml files are reduced to values; ContinueData is shown as it is. Malformed
			// XML throws XmlException.
			if (file.EndsWith(".xml")) text = Values(text, file == "RankData.xml");
			sb.AppendLine(file + ": " + (text == "" ? "(empty)" : text));
		}
		return sb.ToString().TrimEnd();
	}

	// The file's values; the rank file's only where a stage was cleared.
	static string Values(string xml, bool nonZeroOnly)
	{
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.LoadXml(xml);
		List<string> values = new List<string>();
		foreach (System.Xml.XmlNode n in doc.DocumentElement.SelectNodes("//*[not(*)]"))
			if (!nonZeroOnly || n.InnerText != "0") values.Add(n.Name.TrimStart('_') + "=" + n.InnerText);
		// A rank file holding only zeros reads "no clears".
		return nonZeroOnly && values.Count == 0 ? "no clears" : string.Join(" ", values);
	}
}
