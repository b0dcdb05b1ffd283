/*
 * Builds the scene that the engine would load for this game, runs its player loop, and carries out
 * the player's commands, printing what the screen shows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Load() {
		// Player.Clear must come first, because each new GameObject adds itself to the scene as it
		// is built; running Load again this way starts from an empty scene.
		Player.Clear();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// The camera looks along +z from z = -10 with orthographic size 5, so on the 1280 by 720
		// screen one pixel is 10/720 world units and world (0, 0) lands at pixel (640, 360).
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<Config>();
		camera.AddComponent<Matrix>();
		ManagerItem manager = camera.AddComponent<ManagerItem>();
		ControlClick control = camera.AddComponent<ControlClick>();

		GameObject item = new GameObject("item");
		item.tag = "Item";
		item.AddComponent<SpriteRenderer>();
		item.AddComponent<BoxCollider>();
		item.AddComponent<Item>();
		// The item is a template: once out of the scene its scripts get no Awake, Start or Update
		// and a tap never hits its collider, while manager.item still holds it.
		Player.Remove(item);

		// Both ends of a new line start at the origin, so Show leaves these lines out until the
		// game moves their ends apart.
		control.lineRd1 = Make<LineRenderer>("line1", null);
		control.lineRd2 = Make<LineRenderer>("line2", null);
		control.lineRd3 = Make<LineRenderer>("line3", null);
		control.border1 = Border("border1");
		control.border2 = Border("border2");
		control.soundClick = Make<AudioSource>("soundClick", null);
		control.soundFusion = Make<AudioSource>("soundFusion", null);
		control.soundWin = Make<AudioSource>("soundWin", null);
		control.soundLose = Make<AudioSource>("soundLose", null);
		control.soundSwap = Make<AudioSource>("soundSwap", null);
		control.soundWrong = Make<AudioSource>("soundWrong", null);
		GameObject audioButton = Make<AudioSource>("audioButton", null);

		GameObject canvas = new GameObject("Canvas");
		ButtonScript buttons = canvas.AddComponent<ButtonScript>();
		GameObject uiBG = Child("UIBG", canvas);
		Label(uiBG, "HighScore", TextScript.State.HighScore);
		GameObject uiGameMode = Child("UIGameMode", canvas);
		Button(uiGameMode, "NewGame", manager.ButtonNewGame);
		Button(uiGameMode, "Continue", manager.ButtonContinue);
		Button(uiGameMode, "HardMode", manager.ButtonHardMode);
		Button(uiGameMode, "Campaign", manager.ButtonCampain);
		GameObject hardMode = Child("HardMode", canvas);
		Make<Text>("HardModeOn", hardMode).GetComponent<Text>().text = "HARD MODE";
		GameObject uiReady = Child("UIReady", canvas);
		Button(uiReady, "Ready", buttons.ReadyButton);
		GameObject uiInGame = Child("UIInGame", canvas);
		Button(uiInGame, "Pause", buttons.PauseButton);
		Button(uiInGame, "Hint", buttons.HintButton);
		Label(uiInGame, "Time", TextScript.State.time);
		Label(uiInGame, "Stage", TextScript.State.Stage);
		Label(uiInGame, "Score", TextScript.State.Score);
		Label(uiInGame, "Hints", TextScript.State.Hint);
		Make<Image>("Bar", uiInGame).AddComponent<ProgressBar>();
		GameObject uiPause = Child("UIPause", canvas);
		Button(uiPause, "Resume", buttons.ResumeButton);
		Button(uiPause, "Replay", buttons.ReplayPauseButton);
		Button(uiPause, "Menu", buttons.MenuPauseButton);
		GameObject uiVictory = Child("UIVictory", canvas);
		Button(uiVictory, "Next", buttons.NextLevelButton);
		Button(uiVictory, "Replay", buttons.ReplayVictoryButton);
		Button(uiVictory, "Menu", buttons.MenuVictoryButton);
		GameObject uiTimeOut = Child("UITimeOut", canvas);
		Button(uiTimeOut, "Replay", buttons.ReplayTimeOutButton);
		Button(uiTimeOut, "Next", buttons.NextLevelTimeOutButton);
		Button(uiTimeOut, "Menu", buttons.MenuTimeOutButton);
		// Hides the elements of every panel but UIBG and leaves the panels themselves active;
		// Press and Show skip the hidden buttons and texts, and their scripts get Awake and Start
		// only in the first frame after they are shown.
		foreach (Transform panel in canvas.transform) {
			foreach (Transform child in panel) {
				child.gameObject.SetActive(panel.gameObject == uiBG);
			}
		}

		// These references are all set before the Frame below, the first time any script's Awake
		// or Start runs.
		manager.item = item;
		manager.UIBG = uiBG;
		manager.UIInGame = uiInGame;
		manager.UIReady = uiReady;
		manager.UIGameMode = uiGameMode;
		manager.HardMode = hardMode;
		manager.audioButton = audioButton;
		control.UIVictory = uiVictory;
		control.UITimeOut = uiTimeOut;
		buttons.UIReady = uiReady;
		buttons.UIBG = uiBG;
		buttons.UIInGame = uiInGame;
		buttons.UIPause = uiPause;
		buttons.UIVictory = uiVictory;
		buttons.UITimeOut = uiTimeOut;
		buttons.audioButton = audioButton;
		buttons.hintBorder1 = control.border1;
		buttons.hintBorder2 = control.border2;
		// One frame runs Awake and then Start on each active script, then FixedUpdate and Update,
		// and moves the clock on by 1/60 s.
		Player.Frame();
	}

	/// <summary>
	/// A parent of null leaves the object at the scene root.
	/// </summary>
	static GameObject Child(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.SetParent(parent.transform);
		}
		return go;
	}

	static GameObject Make<T>(string name, GameObject parent) where T : Component, new() {
		GameObject go = Child(name, parent);
		go.AddComponent<T>();
		return go;
	}

	static GameObject Border(string name) {
		GameObject border = Make<SpriteRenderer>(name, null);
		border.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("border");
		// Parks the border below the screen: world y = -10 maps to pixel y = 360 - 720 = -360, so
		// Show leaves it out until the game moves it.
		border.transform.position = new Vector3(0, -10, 0);
		return border;
	}

	static void Label(GameObject panel, string name, TextScript.State state) {
		// Each label is a Text whose GameObject also carries a TextScript set to the given state.
		Make<Text>(name, panel).AddComponent<TextScript>().state = state;
	}

	static void Button(GameObject panel, string name, Action handler) {
		Make<Button>(name, panel).GetComponent<Button>().onClick.AddListener(handler);
	}

	public static void Command(string line) {
		// Empty entries are dropped, so repeated spaces are allowed; a blank line does nothing,
		// and an unknown word, a wrong word count or an unparsable number prints the usage line.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y, seconds;
		if (words.Length == 0) {
			return;
		}
		if (words[0] == "tap" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y)) {
			// The tap is stored and used up by the very next Frame, which casts a ray from that
			// pixel and sends OnMouseDown to the object it hits.
			Player.Tap(x, y);
			Player.Frame();
		} else if (words[0] == "press" && words.Length == 2) {
			Press(words[1]);
		} else if (words[0] == "wait" && words.Length == 2 && Number(words[1], out seconds)) {
			// Game time runs at 60 frames a second: wait 1.5 runs 90 frames, while wait 0.005
			// gives 0.3, which rounds to no frames at all.
			for (int i = 0; i < Math.Round(seconds * 60); i++) {
				Player.Frame();
			}
		} else if (words[0] == "show" && words.Length == 1) {
			Show();
		} else {
			Console.WriteLine("commands: tap X Y | press NAME | wait SECONDS | show");
		}
	}

	static bool Number(string word, out float value) {
		// The invariant culture makes "1.5" parse under any system locale, while "1,5" fails and
		// ends in the usage line.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Press(string name) {
		// Only active buttons are found, in scene order, so a name that several panels use, such
		// as Replay or Menu, picks the first one created among those shown.
		Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
		if (button == null) {
			Console.WriteLine("no visible button " + name);
			return;
		}
		// The listeners are called directly, with no raycast, and the frame that follows shows
		// their effects.
		button.onClick.Invoke();
		Player.Frame();
	}

	// What a player sees: the texts, the bar, the buttons, then the sprites at their screen pixels,
	// the tiles as a grid of sprite names (a selected, tilted tile is marked *).
	static void Show() {
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) {
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		}
		foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>()) {
			// fillAmount is a fraction: 0.4567 prints as 45.7%.
			Console.WriteLine(image.gameObject.name + ": " + Math.Round(image.fillAmount * 100, 1) + "%");
		}
		Console.WriteLine("buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name)));
		Camera camera = Camera.main;
		List<(string name, int x, int y)> tiles = new List<(string name, int x, int y)>();
		foreach (SpriteRenderer sprite in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>()) {
			Vector3 p = camera.WorldToScreenPoint(sprite.transform.position);
			// A renderer with no sprite is skipped, as is one whose position falls off the screen;
			// only the position is tested, not the sprite's size.
			if (sprite.sprite == null || p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) {
				continue;
			}
			if (sprite.tag == "Item") {
				// Tiles go to the grid instead, named by their sprite, with * when turned about z,
				// at rounded pixels.
				tiles.Add((sprite.sprite.name + (sprite.transform.localEulerAngles.z != 0 ? "*" : ""), (int)Math.Round(p.x), (int)Math.Round(p.y)));
			} else {
				Console.WriteLine(sprite.gameObject.name + " (" + sprite.sprite.name + ") at " + Pixel(p));
			}
		}
		foreach (LineRenderer line in UnityEngine.Object.FindObjectsOfType<LineRenderer>()) {
			Vector3 from = camera.WorldToScreenPoint(line.GetPosition(0)), to = camera.WorldToScreenPoint(line.GetPosition(1));
			// Lines whose two ends round to the same pixel, such as ones still at the origin, are
			// left out.
			if (Pixel(from) != Pixel(to)) {
				Console.WriteLine(line.gameObject.name + " from " + Pixel(from) + " to " + Pixel(to));
			}
		}
		if (tiles.Count == 0) {
			return;
		}
		// Columns are the distinct tile x pixels from left to right and rows the distinct y pixels
		// from the top down, since screen y grows upward; tiles at (600, 400), (680, 400) and
		// (600, 320) give a row 400 with two names and a row 320 with one name and then ".".
		List<int> xs = tiles.Select(t => t.x).Distinct().OrderBy(v => v).ToList();
		Console.WriteLine(tiles.Count + " tiles, tap at x, y:");
		Console.WriteLine("y \\ x " + string.Concat(xs.Select(v => v.ToString().PadRight(8))));
		foreach (int y in tiles.Select(t => t.y).Distinct().OrderByDescending(v => v)) {
			string[] cells = xs.Select(v => ".").ToArray();
			foreach (var tile in tiles.Where(t => t.y == y)) {
				// Two tiles at the same rounded pixel share a cell, and the one found later is
				// printed.
				cells[xs.IndexOf(tile.x)] = tile.name;
			}
			// Cells are padded to 8 characters, so a name of 8 or more runs into the next column.
			Console.WriteLine(y.ToString().PadRight(6) + string.Concat(cells.Select(c => c.PadRight(8))));
		}
	}

	static string Pixel(Vector3 p) {
		// Math.Round rounds halves to even, so 640.5 prints as 640 and 641.5 as 642.
		return Math.Round(p.x) + ", " + Math.Round(p.y);
	}
}
