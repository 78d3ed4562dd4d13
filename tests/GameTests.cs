/*
 * Each test starts from Host.Start, reaches the game scene through Host.Step lines and checks
 * either the printed screen or Main's fields. The helpers steer by writing the ship's position
 * between frames instead of tilting, so an item can be avoided or met on purpose. Some tests set
 * Main's score and health or call its methods directly to reach a state without playing to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game's jobs, run through the example's scenes and the engine stand-in's frames. The stand-in's state is
// static, so the tests stay in this one class, which xunit runs one test at a time.
public class GameTests
{
	static Main main { get { return Host.main; } }
	static Transform ship { get { return GameObject.FindGameObjectWithTag("Player").transform; } }

	static void NewGame()
	{
		Host.Start();
		Host.Step("Return");
		// Return loads the game scene within its own frame. This empty step then runs that scene's
		// first Update, after which the falling-item test expects the one item 0.2 below z 17.
		Host.Step("");
	}

	// Keeps the ship on the far side of the field from the item, so that they never meet.
	static void Dodge(GameObject item)
	{
		// The values -3.545 and 2.375 are the ship's x bounds from the tilt test. An item above x
		// -0.5 sends the ship to the left bound, otherwise to the right, which keeps it at least
		// 2.875 units from any item in the range -3.5 to 2.4.
		ship.position = new Vector3(item.transform.position.x > -0.5f ? -3.545f : 2.375f, 0, -10);
	}

	// Runs frames until an item of the kind is in play, then puts the ship in its way until it is taken.
	static void Meet(bool bomb)
	{
		// Dodging the first item of the other kind lets it fall past and be replaced until one of
		// the wanted kind appears. The loop gives up after 5000 frames.
		for (int frame = 0; (bomb ? main.bombs : main.coins).Count == 0; frame++)
		{
			Assert.True(frame < 5000, "no item of that kind was made");
			Dodge((bomb ? main.coins : main.bombs)[0]);
			Host.Step("");
		}
		GameObject item = (bomb ? main.bombs : main.coins)[0];
		// With x matched and both at the ship's z of -10 when the item passes, the item comes
		// within the 1-unit trigger distance. The loop ends once the item is in neither list.
		ship.position = new Vector3(item.transform.position.x, 0, -10);
		while (main.bombs.Contains(item) || main.coins.Contains(item))
			Host.Step("");
	}

	[Fact]
	public void ReturnOrATapOnTheTitleStartsTheGame()
	{
		Host.Start();
		Assert.Equal("level 0", Host.Step(""));
		Assert.StartsWith("level 1", Host.Step("Return"));
		Host.Start();
		Assert.StartsWith("level 1", Host.Step("tap"));
	}

	[Fact]
	public void AnItemIsMadeAtTheTopAndFalls()
	{
		NewGame();
		GameObject item = main.bombs.Concat(main.coins).Single();
		Assert.InRange(item.transform.position.x, -3.5f, 2.4f);
		Assert.Equal(17 - 0.2f, item.transform.position.z, 3);
		Host.Step("");
		Assert.Equal(17 - 0.4f, item.transform.position.z, 3);
	}

	[Fact]
	public void ACoinCaughtAddsTenToTheScore()
	{
		NewGame();
		Meet(false);
		Assert.Equal(10, main.score);
		Assert.Single(main.bombs.Concat(main.coins));
		Assert.Contains("| Score: 10 |", Host.Step(""));
	}

	[Fact]
	public void ABombHitTakesAHeart()
	{
		NewGame();
		Meet(true);
		Assert.Equal(3, main.health);
		Assert.Contains("| hearts 3 |", Host.Step(""));
		Assert.Null(GameObject.Find("Heart4"));
	}

	[Fact]
	public void AMissedItemIsReplaced()
	{
		NewGame();
		GameObject item = main.bombs.Concat(main.coins).Single();
		while (main.bombs.Contains(item) || main.coins.Contains(item))
		{
			Dodge(item);
			Host.Step("");
		}
		Assert.InRange(item.transform.position.z, -14.2f, -14);
		Assert.Single(main.bombs.Concat(main.coins));
		Assert.Equal(0, main.score);
		Assert.Equal(4, main.health);
	}

	[Fact]
	public void AtNoHeartsTheGameOverScreenShowsTheScore()
	{
		NewGame();
		main.score = 40;
		main.health = 0;
		Assert.Equal("level 2 | Score: 40", Host.Step(""));

		// Two bombs that hit in the same frame take the last heart and one more.
		NewGame();
		while (main.bombs.Count < 2)
			main.addNewItem();
		main.health = 1;
		foreach (GameObject bomb in main.bombs)
			bomb.transform.position = ship.position;
		Assert.Equal("level 2 | Score: 0", Host.Step("5"));
	}

	[Fact]
	public void ReturnOnTheGameOverScreenStartsANewGame()
	{
		NewGame();
		main.score = 40;
		main.health = 0;
		Host.Step("");
		Host.Step("Return");
		Assert.StartsWith("level 1 | Score: 0 | hearts 4 |", Host.Step(""));
		// The holder kept for the game-over screen is gone, and the new game's own is the only one.
		Object.Destroy(GameObject.Find("ScoreLoader"));
		Assert.Null(GameObject.Find("ScoreLoader"));
	}

	[Fact]
	public void TiltingMovesTheShipAgainstItWithinBounds()
	{
		NewGame();
		Host.Step("tilt 1 1");
		Assert.Equal(-0.25f, ship.position.x, 3);
		Assert.Equal(-10.25f, ship.position.z, 3);
		Host.Step("40 tilt 5 5");
		// One tilt frame moved the ship 0.25 against each unit of tilt. So 40 frames at 5 would
		// move it 50 units, but it stops at x -3.545 and z -12.635, and at 2.375 and -8.865 the
		// other way, which is 1.885 either side of z -10.
		Assert.Equal(new Vector3(-3.545f, 0, -12.635f), ship.position);
		Host.Step("40 tilt -5 -5");
		Assert.Equal(new Vector3(2.375f, 0, -8.865f), ship.position);
	}

	[Fact]
	public void MoreItemsFallFasterAsTheScoreGrows()
	{
		NewGame();
		Assert.Equal(1, main.itemsInPlay);
		Assert.Equal(0.2f, main.dropSpeed);
		// Each pair is a score threshold and the drop speed expected after it. One point below
		// changes nothing, and reaching it adds exactly one item even when DropManage runs twice.
		foreach (var step in new[] { (10, 0.25f), (30, 0.25f), (60, 0.3f), (100, 0.3f), (150, 0.35f), (200, 0.35f) })
		{
			int items = main.itemsInPlay;
			main.score = step.Item1 - 1;
			main.DropManage();
			Assert.Equal(items, main.itemsInPlay);
			main.score = step.Item1;
			main.DropManage();
			main.DropManage();
			Assert.Equal(items + 1, main.itemsInPlay);
			Assert.Equal(items + 1, main.bombs.Count + main.coins.Count);
			Assert.Equal(step.Item2, main.dropSpeed);
		}
	}

	[Fact]
	public void EachHeartLostLeavesTheScene()
	{
		NewGame();
		// Setting health to 3 should leave Heart1 to Heart3 and remove Heart4, and so on down to
		// 1.
		foreach (int health in new[] { 3, 2, 1 })
		{
			main.health = health;
			main.CheckHealth();
			for (int i = 1; i <= 4; i++)
				Assert.Equal(i <= health, GameObject.Find("Heart" + i) != null);
		}
	}
}
