/*
 * Runs the game without a screen. The static constructor registers the Menu and Game builders with
 * Engine. Main loads the menu, then turns each console line into held axis input, a key press or a
 * button click, followed by frames of 1/60 second, and prints a text snapshot after each command.
 * Menu and Game build the scene's objects and wire the scripts' fields by hand through the Sprite,
 * Bar, Label and Button helpers. Input lives in the stub's static tables, so Hold and Press set it
 * just before the frames they run, and the tests drive the game through these same methods.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: builds the scenes "Menu" and "Game" from the scripts and plays them from typed commands.
public static class Play {

	static void Main () {
		var quit = false;
		// Anything that raises Application.quitting, such as the stub's Quit, ends the loop once
		// the current command's screen is printed.
		Application.quitting += () => quit = true;
		SceneManager.LoadScene ("Menu");
		// LoadScene only records the name, so this first command runs one frame, which builds the
		// menu before the first snapshot.
		var line = "wait 0";
		do {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// In a do-while, continue jumps to the condition, so a blank line reads the next one
			// without running a frame or printing.
			if (words.Length == 0) continue;
			// The optional second word is seconds, parsed with the invariant culture so "0.5"
			// reads the same in every locale. Without it a command lasts 1 second, and an
			// unparsable number throws FormatException, which Main does not catch.
			var seconds = words.Length > 1 ? float.Parse (words[1], CultureInfo.InvariantCulture) : 1;
			switch (words[0]) {
			case "up": Hold ("Vertical", 1, seconds); break;
			case "down": Hold ("Vertical", -1, seconds); break;
			case "right": Hold ("Horizontal", 1, seconds); break;
			case "left": Hold ("Horizontal", -1, seconds); break;
			case "wait": Hold ("Vertical", 0, seconds); break;
			case "esc": Press (KeyCode.Escape); break;
			case "space": Press (KeyCode.Space); break;
			default:
				// Any other word names a button. The click happens before the frame, so a scene
				// load it asks for is built during that frame, and an unknown name still runs one
				// frame.
				if (!Click (words[0])) Console.WriteLine ("No such button: " + words[0]);
				Run (0);
				break;
			}
			Console.WriteLine (Screen ());
		} while (!quit && (line = Console.ReadLine ()) != null);
	}

	/// <summary>
	/// As a static constructor this runs before Play's first member is used, so tests that call
	/// SceneManager.LoadScene and then Play.Run find both scenes registered by the time
	/// Engine.Frame builds one.
	/// </summary>
	static Play () {
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Game"] = Game;
	}

	// Frames at 60 a second, at least one.
	public static void Run (float seconds) {
		// The count is seconds times 60, rounded, and at least 1: 1.02 s gives 61 frames, 2/60 s
		// gives 2 and 0 gives 1. Each frame passes 1/60, which Engine multiplies by
		// Time.timeScale.
		for (var i = 0; i < Math.Max (1, Math.Round (seconds * 60)); i++) Engine.Frame (1 / 60f);
	}

	public static void Hold (string axis, float value, float seconds) {
		Input.axes[axis] = value;
		Run (seconds);
		Input.axes[axis] = 0;
	}

	public static void Press (KeyCode key) {
		// Engine clears pressed keys at the end of each frame, so the key counts as down for
		// exactly this one frame.
		Input.pressed.Add (key);
		Run (0);
	}

	public static bool Click (string name) {
		// Takes the first match in Engine.objects order. Buttons under an inactive parent, such as
		// the death board's, can't be clicked. onClick runs at once, with no frame, so callers run
		// frames to see its effects.
		var button = Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy && o.GetComponent<Button> () != null);
		button?.GetComponent<Button> ().onClick ();
		return button != null;
	}

	// The renderer's plain stand-in: texts, buttons and the sprites in view.
	public static string Screen () {
		var live = Engine.objects.Where (o => o.activeInHierarchy).ToList ();
		var view = live.Find (o => o.name == "camera")?.transform.position ?? default;
		var texts = live.Select (o => o.GetComponent<Text> ()).Where (t => t?.enabled == true).Select (t => t.gameObject.name + ": " + t.text);
		var buttons = live.Where (o => o.GetComponent<Button> () != null).Select (o => "[" + o.name + "]");
		// A sprite is listed if its renderer is enabled and it lies within 9 units across and 5
		// units up or down of the camera, which sits at the origin when no camera object exists.
		var sprites = live.Where (o => o.GetComponent<SpriteRenderer> ()?.enabled == true
			&& Math.Abs (o.transform.position.x - view.x) <= 9 && Math.Abs (o.transform.position.y - view.y) <= 5)
			.Select (o => o.name + " (" + (int) Mathf.Round (o.transform.position.x) + ", " + (int) Mathf.Round (o.transform.position.y) + ")");
		return string.Join ("\n", texts) + "\n" + string.Join (" ", buttons) + "\n" + string.Join (", ", sprites) + "\n";
	}

	public static void Menu () {
		var scripts = new GameObject ("menu scripts");
		var help = scripts.AddComponent<Help> ();
		help.Menu = new GameObject ("menu");
		help.HelpPanel = new GameObject ("help panel");
		help.HelpPanel.SetActive (false);
		Label ("keys", "Arrows or WASD move, Escape pauses and closes help, Space leaves a house.", help.HelpPanel);
		Button ("start", scripts.AddComponent<StartGame> ().startGame, help.Menu);
		Button ("help", help.Open, help.Menu);
		Button ("exit", scripts.AddComponent<Exit> ().leave, help.Menu);
	}

	public static void Game () {
		var hunger = Bar ("hunger bar");
		var health = Bar ("health bar");
		// Only the player is made with prefab false. The other sprites stay out of Engine.objects,
		// so they get no frames and are only handed to the scripts' fields.
		var player = Sprite ("player", 11, false);
		player.AddComponent<TrailRenderer> ();
		var move = player.AddComponent<PlayerMove> ();
		move.hunger = hunger;
		move.health = health;
		move.percentHungry = Label ("hunger", "");
		move.percentDead = Label ("health", "");
		var eat = player.AddComponent<eatScript> ();
		eat.hunger = hunger;
		eat.full = Label ("full", "Full!");
		eat.full.enabled = false;
		var score = player.AddComponent<addScore> ();
		score.scoreBoard = Label ("score", "Score: 0");
		score.points = Sprite ("point", 10);
		score.points.AddComponent<pointColour> ().points = score.points.GetComponent<SpriteRenderer> ();
		player.AddComponent<CashMoneyPlusPlus> ().cashMoneyCount = Label ("cash money", "Cash Money: $0");
		var hungry = player.AddComponent<hungry> ();
		hungry.hunger = hunger;
		hungry.hColour = hunger.gameObject.AddComponent<Image> ();
		var day = Label ("day", "Day: 0");
		var cycle = day.gameObject.AddComponent<dayCycle> ();
		cycle.day = day;
		cycle.player = player;
		move.pause = Button ("pause", move.escape);
		move.pTwo = new GameObject ("pause bar");
		move.menu = new GameObject ("pause menu");
		move.menu.SetActive (false);
		Button ("resume", move.escape, move.menu);
		var camera = new GameObject ("camera");
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<CameraFollow> ().player = player;
		var spawner = new GameObject ("spawner");
		spawner.AddComponent<foodSpawn> ().food = Sprite ("food", 9);
		spawner.AddComponent<scoring> ().points = score.points;
		spawner.AddComponent<CashMoney> ().cashMoney = Sprite ("cash", 12);
		var home = Sprite ("house", 0);
		home.AddComponent<house> ().player = player;
		home.GetComponent<house> ().day = day;
		spawner.AddComponent<houseSpawn> ().house = home;
		var foe = Sprite ("enemy", 0);
		foe.AddComponent<enemy> ().player = player.transform;
		spawner.AddComponent<ESpawn> ().ePrefab = foe;
		// The death board starts inactive, so its labels and its restart and menu buttons stay
		// hidden and unclickable until it is shown.
		var end = new GameObject ("death").AddComponent<death> ();
		end.score = score.scoreBoard;
		end.starved = hunger;
		end.killed = health;
		end.board = new GameObject ("death board");
		end.board.SetActive (false);
		end.wayOfDeath = Label ("way of death", "", end.board);
		end.scoreBefore = Label ("score before", "", end.board);
		end.time = Label ("time", "", end.board);
		end.board.AddComponent<restart> ();
		Button ("restart", () => end.board.SendMessage ("Reload"), end.board);
		Button ("menu", end.board.AddComponent<BackToMenu> ().back, end.board);
	}

	static GameObject Sprite (string name, int layer, bool prefab = true) {
		var sprite = new GameObject (name, prefab) { layer = layer };
		sprite.AddComponent<SpriteRenderer> ();
		return sprite;
	}

	static RectTransform Bar (string name) {
		var bar = new GameObject (name).AddComponent<RectTransform> ();
		bar.sizeDelta = new Vector2 (100, 20);
		return bar;
	}

	static Text Label (string name, string text, GameObject parent = null) {
		var label = new GameObject (name) { parent = parent }.AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Button (string name, Action click, GameObject parent = null) {
		var button = new GameObject (name) { parent = parent };
		button.AddComponent<Button> ().onClick = click;
		return button;
	}
}
