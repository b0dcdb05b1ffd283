using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the start's scene through its commands, as a player does, and reads what show prints.
public static class Play
{
	// Loads the scene afresh, with no saved game and the game's static state as a new run has it.
	public static string Load() {
		PlayerPrefs.Open(null);
		ManagerItem.isStart = false;
		ManagerItem.isHardmode = false;
		Config.row = 6;
		Config.col = 14;
		ControlClick.isHint = false;
		ControlClick.isSoundWin = false;
		ControlClick.fillAmount = 1;
		return Capture(Host.Load);
	}

	// Title, then a mode button, then the tiles settle.
	public static string Start(string mode) {
		Load();
		return Do("tap 640 360", "press " + mode, "wait 3");
	}

	public static string Do(params string[] commands) {
		return Capture(() => {
			foreach (string command in commands) {
				Host.Command(command);
			}
		});
	}

	public static string Capture(Action action) {
		TextWriter screen = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(screen);
		}
		return output.ToString();
	}

	// The text after "name: " on the line that show prints for it, or null.
	public static string Read(string shown, string name) {
		string line = Lines(shown).FirstOrDefault(l => l.StartsWith(name + ": "));
		return line == null ? null : line.Substring(name.Length + 2);
	}

	public static string[] Lines(string shown) {
		return shown.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd()).ToArray();
	}

	// The tile grid that show prints, as sprite names by row and column ("." for none).
	public static string[][] Grid(string shown) {
		string[] lines = Lines(shown);
		int header = Array.FindIndex(lines, l => l.StartsWith("y \\ x"));
		if (header < 0) {
			return new string[0][];
		}
		return lines.Skip(header + 1).TakeWhile(l => char.IsDigit(l[0])).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray()).ToArray();
	}

	public static List<string> Tiles(string shown) {
		return Grid(shown).SelectMany(row => row).Where(name => name != ".").ToList();
	}

	// Where the screen shows the tile that stands at cell (i, j).
	public static Vector3 Pixel(Vector2 cell) {
		Item tile = UnityEngine.Object.FindObjectsOfType<Item>().First(t => t._i == (int)cell.x && t._j == (int)cell.y);
		return Camera.main.WorldToScreenPoint(tile.transform.position);
	}

	public static string Tap(Vector2 cell) {
		Vector3 p = Pixel(cell);
		return Do("tap " + p.x + " " + p.y);
	}

	// A pair that the game's own search finds joinable.
	public static List<Vector2> Joinable() {
		return ControlClick.search(new List<Vector2>());
	}

	// Matches joinable pairs until none is left, letting the tiles settle after each.
	public static string ClearBoard() {
		string output = "";
		for (List<Vector2> pair = Joinable(); pair.Count == 2; pair = Joinable()) {
			output += Tap(pair[0]) + Tap(pair[1]) + Do("wait 2.5");
		}
		return output;
	}
}
