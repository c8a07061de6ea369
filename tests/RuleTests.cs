using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on: picking by weight, the allowed pieces, the pieces' outcomes, the save
// file, the unlocked level and the level table.
public class RuleTests : GameTest
{
	static readonly string[] loops = { "l0", "l1", "l2", "l3", "l4", "l5", "L6", "L7" };

	static ControllerScript Controller => ControllerScript.CONTROLLER.GetComponent<ControllerScript>();

	static GameObject[] AllPieces() => Pieces("circles").Concat(Pieces("others")).Concat(Pieces("catchme")).ToArray();

	/// <summary>The game scene, showing level 1's start message.</summary>
	static ControllerScript Game()
	{
		Start();
		OpenLevel(1);
		return Controller;
	}

	/// <summary>Starts a level at once ("w") instead of level 1's message; its first pieces spawn.</summary>
	static ControllerScript Level(string type, string code, int[] weights, int count = 5, int level = 1, float timer = 0, float rate = 20)
	{
		ControllerScript c = Game();
		GameObject warning = Player.Find("Warning");
		warning.GetComponent<WarningScript>().CancelInvoke("StartLevel");
		warning.SetActive(false);
		c.GenerateLevel(type, level, count, new[] { rate, rate, 1f }, timer, code, 50, weights, "w");
		Player.Wait(2);
		return c;
	}

	/// <summary>A running level with its spawn loop stopped and no pieces.</summary>
	static ControllerScript Empty(string type, string code = "0")
	{
		ControllerScript c = Level(type, code, new[] { 1 });
		foreach (string loop in loops)
			c.CancelInvoke(loop);
		foreach (GameObject g in AllPieces())
			Object.Destroy(g);
		Player.Wait(1);
		return c;
	}

	/// <summary>Puts a piece at (0, y) as the spawn loops do; it moves down for direction 1.</summary>
	static GameObject Place(GameObject prefab, float y, int direction)
	{
		GameObject g = Object.Instantiate(prefab, new Vector3(0, y, 0), Quaternion.identity);
		Controller.control(direction, g);
		return g;
	}

	static bool Failed(int steps)
	{
		Player.Wait(steps);
		return Text("gov/CurrentLevel") == "FAIL!";
	}

	/// <summary>Names of the pieces spawned in the next steps (each removed once seen).</summary>
	static List<string> Spawned(int steps, int count)
	{
		var names = new List<string>();
		for (int i = 0; i < steps && names.Count < count; i++)
		{
			foreach (GameObject g in AllPieces())
			{
				names.Add(g.name.Replace("(Clone)", ""));
				Object.Destroy(g);
			}
			Engine.Step();
		}
		return names;
	}

	[Theory]
	[InlineData(3, new[] { 10, 10, 10 }, 0)] // every roll is within the first total
	[InlineData(3, new[] { 0, 10, 10 }, 1)] // above the first total, within the second
	[InlineData(2, new[] { 0, 0, 10 }, 0)] // the roll lies past the entries checked: index 0
	public void PickByChanceFollowsTheRunningTotals(int count, int[] totals, int expected)
	{
		ControllerScript c = Game();
		for (int i = 0; i < 100; i++)
			Assert.Equal(expected, c.PickByChance(count, new List<int>(totals)));
	}

	[Theory]
	[InlineData("l1", "06", new[] { 0 }, "catchme")] // the missing weight for catchme is 1
	[InlineData("l1", "06", new[] { 0, 1, 1000, 0 }, "catchme")] // extra weights dropped from the end
	[InlineData("l3", "34", new[] { 1, 0 }, "number1 number2")] // horizontal levels split equally
	public void GenerateLevelFitsTheWeightsToTheAllowedPieces(string type, string code, int[] weights, string expected)
	{
		Level(type, code, weights, count: 12, rate: 40);
		List<string> names = Spawned(600, 12);
		Assert.Equal(12, names.Count);
		Assert.Equal(expected, string.Join(" ", names.Distinct().OrderBy(n => n)));
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("l0", "01234567", "sides bomb ob_reverse open catchme Rball")]
	[InlineData("l5", "01234567", "sides ob_reverse")]
	[InlineData("L7", "01234567", "number1 number2")]
	[InlineData("l2", "9x", "sides sides")]
	public void AllowedObjectsFollowTheLevelType(string type, string code, string expected)
	{
		ControllerScript c = Game();
		ControllerScript.type = type;
		Assert.Equal(expected, string.Join(" ", c.AllowedObjects(code)).Replace("(Clone)", ""));
	}

	// White is on the left: beyazsol (2) must go left, siyahsag (1) right, beyazsag (0) passes.
	[Theory]
	[InlineData(2, "left", false)]
	[InlineData(1, "right", false)]
	[InlineData(2, "right", true)]
	[InlineData(1, "left", true)]
	[InlineData(2, "", true)] // must be swiped, leaves the screen
	[InlineData(0, "", false)] // needn't be touched, passes
	[InlineData(0, "tap", true)]
	public void SideBallsMustGoToTheirColour(int side, string action, bool fails)
	{
		ControllerScript c = Empty("l1");
		int remain = ControllerScript.remain;
		GameObject ball = Place(c.sb[side], 200, 1);
		if (action == "tap")
			Player.Tap(ball);
		else if (action != "")
			Player.Swipe(ball, action);
		Assert.Equal(fails, Failed(200));
		if (!fails)
			Assert.Equal(remain - 1, ControllerScript.remain);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ATappedBombExplodesAndFails(bool tap)
	{
		ControllerScript c = Empty("l1");
		int remain = ControllerScript.remain;
		GameObject bomb = Place(c.bomb, 200, 1);
		if (tap)
		{
			Player.Tap(bomb);
			Assert.NotNull(Player.Find("explosion(Clone)"));
		}
		Assert.Equal(tap, Failed(200));
		if (!tap)
			Assert.Equal(remain - 1, ControllerScript.remain);
	}

	[Fact]
	public void TheReverserSwapsTheSidesAndTurnsTheBalls()
	{
		ControllerScript c = Empty("l1");
		int remain = ControllerScript.remain;
		Place(c.sb[2], -100, 1); // must go left while white is left
		Player.Tap(Place(c.ob_reverse, 300, 1));
		Assert.True(Player.Find("obj_whitepart(Clone)").transform.position.x > 0);
		Assert.True(Player.Find("obj_blackpart(Clone)").transform.position.x < 0);
		Player.Swipe(Pieces("circles").Single(), "right");
		Assert.False(Failed(100));
		Assert.Equal(remain - 2, ControllerScript.remain);
	}

	[Theory]
	[InlineData("l2", true)]
	[InlineData("l1", false)] // leaving the screen does the same
	[InlineData("l2", false)]
	public void TheRballTurnsEveryPiece(string type, bool tap)
	{
		int down = type == "l1" ? 1 : -1;
		ControllerScript c = Empty(type);
		GameObject ball = Place(c.sb[0], 0, down);
		GameObject rball = Place(c.Rball, tap ? 300 : -1000 * down, down);
		if (tap)
			Player.Tap(rball);
		else
			Player.Wait(25);
		Assert.Equal(type == "l1" ? "l2" : "l1", ControllerScript.type);
		float y = ball.transform.position.y;
		Player.Wait(5);
		Assert.Equal(down, System.Math.Sign(ball.transform.position.y - y)); // it turned
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ACatchmeMustBeTapped(bool tap)
	{
		ControllerScript c = Empty("l1");
		int remain = ControllerScript.remain;
		GameObject catchme = Place(c.v_catchme, 200, 1);
		if (tap)
		{
			Player.Tap(catchme);
			Assert.Equal(remain - 1, ControllerScript.remain);
		}
		Assert.Equal(!tap, Failed(200));
	}

	// At 60 frames a second over 50 physics steps some frames run none, and a slow frame several: a tap
	// or a piece leaving the screen still counts once.
	[Theory]
	[InlineData("catchme", true, 0)]
	[InlineData("catchme", true, 2)]
	[InlineData("Rball", true, 0)]
	[InlineData("Rball", true, 2)]
	[InlineData("bomb", true, 2)]
	[InlineData("beyazsag", false, 2)]
	[InlineData("bomb", false, 2)]
	[InlineData("ob_reverse", false, 2)]
	public void APieceCountsOnceInAFrameWithNoOrSeveralPhysicsSteps(string piece, bool tap, int physicsSteps)
	{
		ControllerScript c = Empty("l1");
		int remain = ControllerScript.remain;
		GameObject prefab = piece == "catchme" ? c.v_catchme : piece == "Rball" ? c.Rball : piece == "bomb" ? c.bomb : piece == "ob_reverse" ? c.ob_reverse : c.sb[0];
		GameObject g = Place(prefab, tap ? 200 : -2000, 1);
		if (tap)
		{
			Engine.Press(Camera.main.WorldToScreenPoint(g.transform.position));
			Engine.Step(null, physicsSteps);
			Engine.Step(); // the finger is still down
			Engine.Release();
		}
		else
			Engine.Step(null, physicsSteps);
		Engine.Step();
		Assert.Equal(remain - 1, ControllerScript.remain);
		if (piece == "Rball")
			Assert.Equal("l2", ControllerScript.type); // turned once, not back
		while (Player.Find("explosion(Clone)") != null)
			Engine.Step(null, physicsSteps);
		Assert.Equal(1, ControllerScript.v_life); // the controller took the life lost and reset it
	}

	[Fact]
	public void ATappedOpenBecomesAnotherPieceInItsPlace()
	{
		ControllerScript c = Empty("l1", "05");
		Player.Tap(Place(c.v_open, 200, 1));
		Assert.Empty(Pieces("others"));
		GameObject piece = Pieces("circles").Single();
		Assert.Equal(0, piece.transform.position.x);
		Assert.InRange(piece.transform.position.y, 100, 199);
	}

	// number1 is tapped above the line, number2 below it.
	[Theory]
	[InlineData("l3", 0, 300, true, false)]
	[InlineData("l3", 1, 300, true, true)]
	[InlineData("l4", 1, -300, true, false)]
	[InlineData("l4", 0, -300, true, true)]
	[InlineData("L6", 0, 100, false, true)] // number1 falls below the line
	[InlineData("L7", 1, -100, false, true)] // number2 rises above the line
	public void NumberBallsAreTappedOnTheirSideOfTheLine(string type, int number, float y, bool tap, bool fails)
	{
		ControllerScript c = Empty(type, "34");
		int remain = ControllerScript.remain;
		GameObject ball = Place(c.rb[number], y, type == "l3" || type == "L6" ? 1 : -1);
		if (tap)
			Player.Tap(ball);
		Assert.Equal(fails, Failed(150));
		if (!fails)
			Assert.Equal(remain - 1, ControllerScript.remain);
	}

	[Fact]
	public void TwoL0CirclesMeetingFailTheLevel()
	{
		ControllerScript c = Empty("l0");
		ControllerScript.type = "l1";
		GameObject down = Place(c.sb[2], 300, 1);
		ControllerScript.type = "l2";
		GameObject up = Place(c.sb[1], -300, -1);
		Player.Wait(25); // they meet long before either leaves the screen
		Assert.NotNull(down.GetComponent<VibrateObj>());
		Assert.NotNull(up.GetComponent<VibrateObj>());
		Assert.True(Failed(100));
	}

	[Fact]
	public void TheL5TimerRunningOutFailsTheLevel()
	{
		Level("l5", "0", new[] { 1 }, count: 6, timer: 1);
		Assert.False(Failed(30));
		Assert.True(Failed(100));
		Assert.Contains("RETRY LEVEL | 1", Player.Show());
	}

	[Theory]
	[InlineData(null, 0, 1, 1)]
	[InlineData("{not json", 0, 1, 1)]
	[InlineData("{\"vhighscore\":12,\"LastLevel\":30,\"LastLevelPlayed\":25}", 12, 30, 25)]
	[InlineData("{\"vhighscore\":-4,\"LastLevel\":0,\"LastLevelPlayed\":-2}", 0, 1, 1)]
	public void LoadingTheSaveFile(string file, int highscore, int last, int played)
	{
		string path = Path.Combine(saveFolder, "savedata.dat");
		if (file != null)
		{
			File.WriteAllText(path, file);
			(ControllerScript.v_highscore, objstart.LASTLEVEL, objstart.LASTLEVELPLAYED) = (99, 77, 66);
		}
		SaveLoad.Load();
		Assert.True(File.Exists(path));
		Assert.Equal((highscore, last, played), (ControllerScript.v_highscore, objstart.LASTLEVEL, objstart.LASTLEVELPLAYED));
	}

	[Theory]
	[InlineData("fail", 12, 5, 12, "RETRY LEVEL | 12")]
	[InlineData("fail", 3, 9, 9, "RETRY LEVEL | 3")]
	[InlineData("fail", 170, 100, 100, "RETRY LEVEL | 170")]
	[InlineData("success", 12, 5, 13, "NEXT LEVEL | 13")]
	[InlineData("success", 3, 9, 9, "NEXT LEVEL | 4")]
	public void LevelLostMovesTheLastLevelOnlyForward(string outcome, int level, int last, int expected, string shown)
	{
		ControllerScript c = Game();
		ControllerScript.LEVEL = level;
		objstart.LASTLEVEL = last;
		c.LevelLost(outcome);
		Assert.Equal(expected, objstart.LASTLEVEL);
		Assert.Contains(shown, Player.Show());
	}

	[Fact]
	public void ClearingLevel170FinishesTheGame()
	{
		Level("l1", "0", new[] { 1 }, count: 1, level: 170);
		foreach (GameObject g in AllPieces())
			Object.Destroy(g);
		Player.Wait(60);
		Assert.Equal("SUCCESS!", Text("gov/CurrentLevel"));
		Assert.DoesNotContain("NEXT LEVEL", Player.Show());
		Assert.Equal((170, 170), (objstart.LASTLEVEL, objstart.CURRENTLEVEL));
		Assert.Contains("Analytics: Complete 170", Printed);
	}

	[Fact]
	public void EveryLevelOfTheTableStarts()
	{
		ControllerScript c = Game();
		objstart loader = Player.Find("levelloading(Clone)").GetComponent<objstart>();
		for (int level = 1; level <= 170; level++)
		{
			loader.Nextlevel(level - 1);
			if (Player.Find("tutorial") != null)
				Player.Tap("tutorial/OK");
			if (Player.Find("Warning") != null)
				Player.Wait(105); // the message, then the level starts with "w"
			Player.Wait(3);
			Assert.True(Engine.Errors.Count == 0, $"level {level}: {string.Join("; ", Engine.Errors)}");
			Assert.True(AllPieces().Length > 0, $"level {level} spawned nothing");
			Assert.True(ControllerScript.typecopy != "l5" || ControllerScript.countercopy % 2 == 0, $"level {level}: odd l5 count");
			c.LevelLost("fail");
			Player.Wait(1); // the pieces go at the end of the step, as before the next tap
		}
	}
}
