/*
 * Checks the game end to end on the stub Engine. Each test loads a scene, drives it with Play's
 * Run, Hold, Press and Click or with single Engine.Frame calls of any length, and reads objects
 * back by name from Engine.objects. Engine, Input and Time are static, so every test begins by
 * loading a scene, which clears objects and coroutines, while Time.time keeps counting. Expected
 * numbers are traced from bar widths set by hand through one or a few frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests {

	/// <summary>
	/// Run(0) is needed because LoadScene only names the scene; the first frame builds it and calls
	/// each active, enabled script's Start and then Update.
	/// </summary>
	static void Load (string scene) {
		SceneManager.LoadScene (scene);
		Play.Run (0);
	}

	// The player stands where nothing spawns, out of any house.
	static GameObject Game () {
		Load ("Game");
		var player = Find ("player");
		player.transform.position = new Vector3 (117.5f, 117.5f, 0);
		Play.Press (KeyCode.Space);
		return player;
	}

	/// <summary>
	/// Templates made as prefabs are absent from Engine.objects, so a name like "food" finds the
	/// first spawned copy. First throws when nothing matches.
	/// </summary>
	static GameObject Find (string name) => Engine.objects.First (o => o.name == name);
	static string Text (string name) => Find (name).GetComponent<Text> ().text;
	static RectTransform Bar (string name) => Find (name).GetComponent<RectTransform> ();

	/// <summary>
	/// Placing the thing on the player's spot puts them within 1 unit on x and y, so the next
	/// frame's contact check sends OnCollisionEnter.
	/// </summary>
	static void Touch (GameObject thing) {
		thing.transform.position = Find ("player").transform.position;
		Play.Run (0);
	}

	[Fact]
	public void StartButtonLoadsGame () {
		Load ("Menu");
		Assert.True (Play.Click ("start"));
		Play.Run (0);
		Assert.Contains (Engine.objects, o => o.name == "player");
	}

	[Fact]
	public void HelpOpensAndEscapeCloses () {
		Load ("Menu");
		Play.Click ("help");
		Assert.True (Find ("help panel").activeInHierarchy);
		Assert.False (Find ("menu").activeInHierarchy);
		Play.Press (KeyCode.Escape);
		Assert.False (Find ("help panel").activeInHierarchy);
		Assert.True (Find ("menu").activeInHierarchy);
	}

	[Fact]
	public void ExitQuits () {
		Load ("Menu");
		var quit = false;
		Application.quitting += () => quit = true;
		Play.Click ("exit");
		Assert.True (quit);
	}

	[Fact]
	public void AxesMoveThePlayerAndEdgesSendItHome () {
		var player = Game ();
		Play.Hold ("Horizontal", -1, 1);
		// 60 frames of Horizontal -1 move the player from 117.5 to 107.5, which is 10 units a
		// second.
		Assert.Equal (107.5f, player.transform.position.x, 3);
		Assert.Equal (Mathf.Round (Bar ("hunger bar").sizeDelta.x) + "%", Text ("hunger"));
		Assert.Equal (Mathf.Round (Bar ("health bar").sizeDelta.x) + "%", Text ("health"));
		player.transform.position = new Vector3 (0, 119.95f, 0);
		// One upward frame adds about 0.167 to 119.95, and the test expects that crossing to send
		// the player back to the origin.
		Play.Hold ("Vertical", 1, 0);
		Assert.Equal (new Vector3 (0, 0, 0), player.transform.position);
	}

	[Fact]
	public void CameraEasesTowardThePlayer () {
		Game ();
		var camera = Find ("camera").transform;
		var x = camera.position.x;
		Play.Run (0);
		// Each frame the camera's x moves 5% of the way toward the player's 117.5, while z stays
		// at -10.
		Assert.Equal (x + (117.5f - x) * 0.05f, camera.position.x, 3);
		Assert.Equal (-10, camera.position.z);
	}

	[Fact]
	public void PauseStopsTimeAndResumeUndoesIt () {
		var player = Game ();
		player.SendMessage ("tired");
		Play.Press (KeyCode.Escape);
		// With timeScale 0, Engine's deltaTime is 0, so holding left for a second moves nothing
		// and neither bar changes.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("pause menu").activeInHierarchy);
		Assert.False (Find ("pause").activeInHierarchy || Find ("pause bar").activeInHierarchy);
		var bars = (Bar ("hunger bar").sizeDelta, Bar ("health bar").sizeDelta);
		Play.Hold ("Horizontal", -1, 1);
		Assert.Equal (117.5f, player.transform.position.x);
		Assert.Equal (bars, (Bar ("hunger bar").sizeDelta, Bar ("health bar").sizeDelta));
		Assert.True (Play.Click ("resume"));
		Assert.Equal (1, Time.timeScale);
		Assert.False (Find ("pause menu").activeInHierarchy);
		Assert.True (Find ("pause").activeInHierarchy && Find ("pause bar").activeInHierarchy);
	}

	[Fact]
	public void SpawnsFillTheirRanges () {
		Load ("Game");
		Play.Run (0);
		// Each tuple gives a name, the expected count and the largest |x| or |y| allowed.
		foreach (var (name, count, range) in new[] { ("food", 25, 100), ("enemy", 5, 100), ("house", 5, 100), ("point", 1500, 100), ("cash", 3, 115) }) {
			var all = Engine.objects.FindAll (o => o.name == name);
			Assert.Equal (count, all.Count);
			Assert.All (all, o => Assert.True (range >= System.Math.Abs (o.transform.position.x) && range >= System.Math.Abs (o.transform.position.y)));
		}
		var colours = Engine.objects.FindAll (o => o.name == "point").Select (o => o.GetComponent<SpriteRenderer> ().color).ToList ();
		Assert.All (colours, c => Assert.True (c.r is 0 or 1 && c.g is 0 or 1 && c.b is 0 or 1));
		Assert.True (colours.Distinct ().Count () > 1);
	}

	[Fact]
	public void FoodFeedsUpTo90ThenShowsFullForASecond () {
		var player = Game ();
		var hunger = Bar ("hunger bar");
		var food = Find ("food");
		var full = Find ("full").GetComponent<Text> ();
		hunger.sizeDelta = new Vector2 (50, 20);
		Touch (food);
		// 50 plus 10 from the food, less one frame's 0.01 drain, gives 59.99. The food is also
		// expected to move off the player.
		Assert.Equal (59.99f, hunger.sizeDelta.x, 3);
		Assert.NotEqual (player.transform.position, food.transform.position);
		Play.Run (0);
		hunger.sizeDelta = new Vector2 (95, 20);
		Touch (food);
		// At 95, above the cap of 90, eating adds nothing and only the 0.01 drain applies. "full"
		// shows, and 61 frames later it is hidden again.
		Assert.Equal (94.99f, hunger.sizeDelta.x, 3);
		Assert.True (full.enabled);
		Play.Run (1.02f);
		Assert.False (full.enabled);
	}

	[Fact]
	public void HungerDrainsTurnsRedAndStopsAtEmpty () {
		var player = Game ();
		var hunger = Bar ("hunger bar");
		var colour = Find ("hunger bar").GetComponent<Image> ();
		hunger.sizeDelta = new Vector2 (20.5f, 20);
		Play.Run (0);
		// One frame drains 0.01: 20.5 gives 20.49 and the bar stays green, while 20.005 gives
		// 19.995, below 20, and the bar turns red.
		Assert.Equal (20.49f, hunger.sizeDelta.x, 3);
		Assert.Equal (Color.green, colour.color);
		hunger.sizeDelta = new Vector2 (20.005f, 20);
		Play.Run (0);
		Assert.Equal (Color.red, colour.color);
		hunger.sizeDelta = new Vector2 (0.005f, 20);
		// Food is moved away so none is eaten. 0.005 less 0.01 is expected to stop at 0, and the
		// player to go home.
		Engine.objects.FindAll (o => o.name == "food").ForEach (o => o.transform.position = new Vector3 (200, 0, 0));
		Play.Run (0);
		Assert.Equal (0, hunger.sizeDelta.x);
		Assert.Equal (new Vector3 (0, 0, 0), player.transform.position);
	}

	[Fact]
	public void PointsCountOnTheScore () {
		var player = Game ();
		var point = Find ("point");
		// Substring skips "Score: ", which is 7 characters; the cash test skips the 13 characters
		// of "Cash Money: $".
		var score = int.Parse (Text ("score").Substring (7));
		Touch (point);
		Assert.Equal ("Score: " + (score + 1), Text ("score"));
		Assert.NotEqual (player.transform.position, point.transform.position);
	}

	[Fact]
	public void CashAddsFifteen () {
		var player = Game ();
		var cash = Find ("cash");
		var money = int.Parse (Text ("cash money").Substring (13));
		Touch (cash);
		Assert.Equal ("Cash Money: $" + (money + 15), Text ("cash money"));
		Assert.NotEqual (player.transform.position, cash.transform.position);
	}

	[Fact]
	public void ThreeDaysTireThePlayer () {
		Game ();
		var health = Bar ("health bar");
		health.sizeDelta = new Vector2 (99.8f, 20);
		// A 40-second frame advances the day in one step. Health goes from 99.8 to 100.3 after the
		// first day and holds through two more, and then one normal frame takes 0.05 from it.
		Engine.Frame (40);
		Assert.Equal ("Day: 1", Text ("day"));
		Assert.Equal (100.3f, health.sizeDelta.x, 3);
		Engine.Frame (40);
		Engine.Frame (40);
		Assert.Equal (100.3f, health.sizeDelta.x, 3);
		Play.Run (0);
		Assert.Equal (100.25f, health.sizeDelta.x, 3);
	}

	[Fact]
	public void HouseRestsAndHidesThePlayerUntilSpace () {
		var player = Game ();
		var health = Bar ("health bar");
		player.SendMessage ("tired");
		health.sizeDelta = new Vector2 (50, 20);
		Touch (Find ("house"));
		Engine.Frame (40);
		Engine.Frame (40);
		Engine.Frame (40);
		Play.Run (0);
		Assert.Equal ("Day: 3", Text ("day"));
		// Three days inside the house and one more frame take health from 50 to 51.95.
		Assert.Equal (51.95f, health.sizeDelta.x, 3);
		Assert.False (player.GetComponent<SpriteRenderer> ().enabled || player.GetComponent<TrailRenderer> ().enabled);
		Play.Press (KeyCode.Space);
		Assert.True (player.GetComponent<SpriteRenderer> ().enabled && player.GetComponent<TrailRenderer> ().enabled);
	}

	[Fact]
	public void EnemyMovesStraightAtThePlayer () {
		var player = Game ();
		var foe = Find ("enemy").transform;
		foe.position = player.transform.position + new Vector3 (6, -8, 0);
		Play.Run (0);
		// The offset (6, -8) has length 10, so the unit direction back to the player is (-0.6,
		// 0.8). At 5 units a second, one frame moves the enemy 5/60 along it.
		Assert.Equal (123.5f - 0.6f * 5 / 60, foe.position.x, 4);
		Assert.Equal (109.5f + 0.8f * 5 / 60, foe.position.y, 4);
	}

	[Fact]
	public void EmptyBarsShowTheDeathBoard () {
		var player = Game ();
		Assert.False (Play.Click ("restart"));
		Bar ("hunger bar").sizeDelta = new Vector2 (0, 20);
		// Two frames of 1/60 s, which the board is expected to show as 0.03s.
		Play.Run (2 / 60f);
		Assert.True (Find ("death board").activeInHierarchy);
		Assert.Equal ("You starved!", Text ("way of death"));
		Assert.Equal (Text ("score"), Text ("score before"));
		Assert.Equal ("Time: 0.03s", Text ("time"));
		Game ().SendMessage ("tired");
		// After tired, health drops 0.05 a frame, as in the three-days test, so 0.03 empties in
		// one frame.
		Bar ("health bar").sizeDelta = new Vector2 (0.03f, 20);
		Play.Run (0);
		Assert.Equal ("You were killed!", Text ("way of death"));
	}

	[Fact]
	public void BoardRestartsOrGoesBackToMenu () {
		var player = Game ();
		Bar ("hunger bar").sizeDelta = new Vector2 (0, 20);
		Play.Run (0);
		Assert.True (Play.Click ("restart"));
		Play.Run (0);
		Assert.NotSame (player, Find ("player"));
		Assert.False (Find ("death board").activeInHierarchy);
		Bar ("hunger bar").sizeDelta = new Vector2 (0, 20);
		Play.Run (0);
		Assert.True (Play.Click ("menu"));
		Play.Run (0);
		Assert.True (Find ("menu").activeInHierarchy);
	}
}
