// The Player: loads the scene, reads commands (standard input, or a file given as argument) and
// after each one prints what a player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class TPlayer
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Start();
		Console.Write(Do("wait 0"));
		string line;
		while (!Application.IsQuit && (line = input.ReadLine()) != null) {
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			if (line.Trim() == "quit") break;
			Console.WriteLine("> " + line.Trim());
			Console.Write(Do(line));
		}
	}

	public static void Start()
	{
		Host.Reset();
		TScene.Build();
		Host.Load();
	}

	// Runs one command, then one second of frames, and returns the view.
	public static string Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		string said = null;
		switch (words[0]) {
		case "click":
			BoxCollider2D target = Live<BoxCollider2D>().FirstOrDefault(c => c.name == arg && c.enabled);
			if (target == null) said = "no active target " + arg;
			else Tap(Camera.main.WorldToScreenPoint(target.transform.position));
			break;
		case "tap":
			string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Tap(new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
			break;
		case "press":
			string[] path = arg.Split('/');
			Button button = Live<Button>().FirstOrDefault(b => b.name == path[path.Length - 1]
				&& (path.Length == 1 || Ancestors(b.transform).Any(a => a.name == path[0])));
			if (!EventSystem.Press(button)) said = "no active button " + arg;
			break;
		case "key":
			if (arg == "escape") Host.Key(KeyCode.Escape);
			else said = "unknown key " + arg;
			break;
		case "focus":
			Host.Focus();
			break;
		case "wait":
			Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		default:
			said = "unknown command " + words[0];
			break;
		}
		Host.Run(1f);
		return (said == null ? "" : "  " + said + "\n") + View();
	}

	// The tap circles up right after the last tap's press and release: they fade before the
	// second of frames that follows it ends.
	static int FCircles;

	static void Tap(Vector3 screen)
	{
		Host.Press(screen);
		FCircles = Circles();
	}

	static int Circles()
	{
		Transform circles = THelper.Get_GameObject("Circles").transform;
		return Enumerable.Range(0, circles.childCount).Count(c => circles.GetChild(c).gameObject.activeSelf);
	}

	static IEnumerable<T> Live<T>() where T : Component => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null);

	static IEnumerable<Transform> Ancestors(Transform t)
	{
		for (Transform p = t.parent; p != null; p = p.parent) yield return p;
	}

	// The open screen, each active panel of the Canvas with its visible texts (a panel with none by
	// its name), the tap circles, the item bar, and what was heard, shown, opened and logged since
	// the last view.
	public static string View()
	{
		StringBuilder sb = new StringBuilder();
		if (TScreens.Is_Active) sb.Append("  screen: ").Append(TScreens.Instance.Open_Name).Append('\n');
		GameObject canvas = THelper.Get_GameObject("Canvas");
		for (int i = 0; i < canvas.transform.childCount; i++) {
			Transform panel = canvas.transform.GetChild(i);
			if (!panel.gameObject.activeSelf) continue;
			// The leaderboard window is active from load but out of sight until the game shows it,
			// and the game counts it as closed till then.
			if (panel.name == "LeaderBoard_Window" && !TLeaderBoard_Window.Is_Active) continue;
			List<string> parts = panel.GetComponentsInChildren<Text>().Select(t => t.text).Where(t => !string.IsNullOrEmpty(t)).ToList();
			if (panel.name == "Item_Plane") parts.Add("items: " + Items(panel));
			if (panel.name == "Circles") {
				int n = Math.Max(FCircles, Circles());
				if (n == 0) continue;
				parts.Add(n + " circles");
			}
			// Overlays: their black level, the game's own only while it is not clear.
			if (panel.name == "Fader_Image" || panel.name == "Game_Plane") {
				float black = panel.GetComponent<Image>().color.a;
				if (panel.name == "Game_Plane" && black == 0) continue;
				parts.Add("black " + black.ToString("0.00"));
			}
			sb.Append("  [").Append(panel.name).Append(']');
			if (parts.Count > 0) sb.Append(' ').Append(string.Join(" | ", parts).Replace("\n", " "));
			sb.Append('\n');
		}
		FCircles = 0;
		foreach ((string kind, string text) in Host.Take()) sb.Append("  ").Append(kind).Append(": ").Append(text).Append('\n');
		return sb.ToString();
	}

	// Items in their slots; the selected slot is marked with *.
	static string Items(Transform plane)
	{
		List<string> items = new List<string>();
		for (int i = 0; i < 10; i++) {
			GameObject button = THelper.GetChild_GameObject(plane.gameObject, "Button" + i);
			Image icon = THelper.GetChild_Component<Image>(button, "Icon");
			bool selected = THelper.GetChild_Component<Image>(button, "Frame").color == new Color(1, 0.8f, 0, 1);
			if (icon.gameObject.activeSelf || selected)
				items.Add(i + (selected ? "*" : "") + ":" + (icon.gameObject.activeSelf && icon.sprite != null ? icon.sprite.texture.name : "empty"));
		}
		return items.Count == 0 ? "none" : string.Join(", ", items);
	}
}
