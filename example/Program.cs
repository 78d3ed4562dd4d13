// The host's part, which Unity plays in the real game: it builds the three scenes, runs a frame for each
// line of input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Invariant culture makes float.Parse of tilt values and the {0:0.00} positions in At use a dot on
// any machine, so "tilt 0.5 1" parses and a position prints as (0.00, -10.00).
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
	Console.WriteLine(Host.Step(line));

public static class Host
{
	/// <summary>
	/// BuildGame sets this each time it builds the game scene. Screen reads its bombs and coins
	/// only when a Player-tagged object exists, and in this file only BuildGame makes one.
	/// </summary>
	public static Main main;

	public static void Start()
	{
		Application.levels[0] = () => new GameObject("Title").AddComponent<StartGame>();
		Application.levels[1] = BuildGame;
		Application.levels[2] = () =>
		{
			new GameObject("ScoreText").AddComponent<GUIText>();
			new GameObject("GameOver").AddComponent<GameOver>();
		};
		// LoadLevel only records the request. The Frame that follows builds the title scene and
		// sends it Awake, so the first Step already reports level 0.
		Application.LoadLevel(0);
		Application.Frame();
	}

	static void BuildGame()
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<Collider>();
		player.transform.position = new Vector3(0, 0, -10);
		new GameObject("Orbit") { tag = "Orbit" };
		foreach (string kind in new[] { "Bomb", "Coin" })
		{
			GameObject item = new GameObject(kind) { tag = kind };
			item.AddComponent<ItemDrop>().isBomb = kind == "Bomb";
			item.AddComponent<ItemHit>();
			item.AddComponent<Collider>();
			// Both templates sit at z 1000, far beyond the 1-unit trigger distance from the ship
			// at z -10, so they never touch it.
			item.transform.position = new Vector3(0, 0, 1000);
		}
		new GameObject("ScoreLoader").AddComponent<ScoreLoad>();
		for (int i = 1; i <= 4; i++)
			new GameObject("Heart" + i);
		new GameObject("Score").AddComponent<GUIText>();
		GameObject game = new GameObject("Game");
		game.AddComponent<TouchInput>().isMobile = true;
		main = game.AddComponent<Main>();
		// The lists can be set after AddComponent because Application.Frame sends Awake only after
		// this builder returns.
		main.bombs = new List<GameObject>();
		main.coins = new List<GameObject>();
	}

	// One line of input: an optional number of frames, then Return, tap or tilt X Y, pressed in each of them.
	public static string Step(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames;
		// For example, "40 tilt 5 5" gives 40 frames with tilt (5, 5), and an empty line gives one
		// frame with no input.
		if (words.Length > 0 && int.TryParse(words[0], out frames))
			words = words.Skip(1).ToArray();
		else
			frames = 1;
		// The input is set once, held through all the frames and cleared below. A tilt without two
		// following words is ignored, and a non-number after tilt makes float.Parse throw.
		for (int i = 0; i < words.Length; i++)
			if (words[i] == "Return")
				Input.keysDown.Add(KeyCode.Return);
			else if (words[i] == "tap")
				Input.touches.Add(new Touch { tapCount = 1 });
			else if (words[i] == "tilt" && i + 2 < words.Length)
				Input.acceleration = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), 0);
		for (int i = 0; i < frames; i++)
			Application.Frame();
		Input.keysDown.Clear();
		Input.touches.Clear();
		Input.acceleration = Vector3.zero;
		return Screen();
	}

	// The loaded level, each text shown, the hearts left, and (x, z) of the ship and of each falling item.
	static string Screen()
	{
		List<string> shown = new List<string> { "level " + Application.loadedLevel };
		foreach (GameObject text in new[] { GameObject.Find("Score"), GameObject.Find("ScoreText") })
			if (text != null)
				shown.Add(text.guiText.text);
		GameObject ship = GameObject.FindGameObjectWithTag("Player");
		if (ship != null)
		{
			// Each heart is a plain named object, so the count is how many of Heart1 to Heart4 are
			// still in the scene.
			shown.Add("hearts " + Enumerable.Range(1, 4).Count(i => GameObject.Find("Heart" + i) != null));
			shown.Add("ship " + At(ship));
			shown.Add(string.Join(" ", main.bombs.Select(b => "bomb " + At(b)).Concat(main.coins.Select(c => "coin " + At(c)))));
		}
		return string.Join(" | ", shown);
	}

	static string At(GameObject o) { return string.Format("({0:0.00}, {1:0.00})", o.transform.position.x, o.transform.position.z); }
}
