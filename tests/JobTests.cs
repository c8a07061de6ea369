/*
 * Plays each job through the game's own scenes and input: taps, swipes, focus and back-key events,
 * and waits. It checks the visible texts, the save file and the printed analytics, ads and
 * leaderboard lines. Mistake, Play and Pick build on WaitForBall to reach a game-over screen or
 * type a level. Plain compares texts without markup.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/DESIGN.md, played through the host's scenes and input.
public class JobTests : GameTest
{
	[Fact]
	public void StartSpawnsTheLoaderOnceAndResumesAtTheSavedLevel()
	{
		// Writing the save before Start lets loading read it. The button shows LastLevelPlayed 7,
		// not LastLevel 9.
		File.WriteAllText(Path.Combine(saveFolder, "savedata.dat"), "{\"vhighscore\":3,\"LastLevel\":9,\"LastLevelPlayed\":7}");
		Start();
		Assert.Equal("LEVEL 7", Text("LEVEL/Text"));
		Player.Tap("HS");
		// Returning to the menu scene must not create a second loader, so exactly one
		// "levelloading(Clone)" may exist.
		UnityEngine.SceneManagement.SceneManager.LoadScene(0);
		Player.Wait(2);
		Assert.Single(Engine.Objects, g => g.name == "levelloading(Clone)");
		Assert.Equal("main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void WinningALevelShowsSuccessAndSavesProgress()
	{
		Start();
		OpenLevel(1);
		Player.Wait(120); // the start message, then the first spawns
		Assert.NotEmpty(Pieces("colored"));
		Assert.NotEmpty(Pieces("circles"));
		Play();
		Assert.Equal("SUCCESS!", Text("gov/CurrentLevel"));
		Assert.Contains("NEXT LEVEL | 2", Player.Show());
		Assert.Contains("\"LastLevel\":2", File.ReadAllText(Path.Combine(saveFolder, "savedata.dat")));
		Assert.Contains("Analytics: Complete 1", Printed);
	}

	[Fact]
	public void AWrongSwipeFailsTheLevel()
	{
		Start();
		OpenLevel(4);
		Mistake();
		Assert.Equal("FAIL!", Text("gov/CurrentLevel"));
		Assert.Equal("RETRY LEVEL | 4", Plain("gov/CurrentLevel/RetryNext"));
		Assert.Contains("Analytics: Fail 4", Printed);
		Assert.Empty(Pieces("colored"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NextAndRetryStartTheLevelAndPastTheLastLevelTheMenuReturns()
	{
		Start();
		// 169 is one below 170, so winning it offers level 170, and winning that runs past the
		// table.
		OpenLevel(169);
		Play();
		Assert.Equal("NEXT LEVEL | 170", Plain("gov/CurrentLevel/RetryNext"));
		Player.Tap("gov/next");
		Mistake(); // level 170 started
		Assert.Equal("RETRY LEVEL | 170", Plain("gov/CurrentLevel/RetryNext"));
		// After a failure the same button retries: its screen goes and pieces spawn again.
		Player.Tap("gov/next");
		Player.Wait(2);
		Assert.Null(Player.Find("gov/next"));
		Assert.NotEmpty(Pieces("colored"));
		Play();
		Assert.Equal("SUCCESS!", Text("gov/CurrentLevel"));
		Player.Tap("gov/next");
		// After 98 waits the game scene is still active. By 102 the menu has returned.
		Assert.Equal("CONGRATULATIONS!\n NEW LEVELS COMING SOON!", Text("objcanvas/Warning/warningtext"));
		Player.Wait(98);
		Assert.Equal("game", SceneManager.GetActiveScene().name);
		Player.Wait(4);
		Assert.Equal("main", SceneManager.GetActiveScene().name);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EndlessModeCountsTheScoreAndSavesAndReportsANewHighScore()
	{
		Start();
		Assert.True(Player.Tap("HS"));
		// The done condition stops play once the score reaches 5, rather than at a game-over
		// screen.
		Play(() => ControllerScript.v_score >= 5);
		Player.Wait(1);
		Assert.Equal("5", Text("ScoreText"));
		Mistake();
		Assert.Equal("SCORE | 5", Plain("gov/panel/Score"));
		Assert.Equal("HIGHSCORE | 5", Plain("gov/panel/HighScore"));
		// The folder starts empty, so 5 is a new high score and is written to the save.
		Assert.Contains("\"vhighscore\":5", SaveFile);
		// \S+ accepts any leaderboard id; only the reported score is pinned.
		Assert.Matches(@"Leaderboard \S+: reported 5", Printed);
		Player.Tap("gov/next");
		Player.Wait(20);
		Assert.Null(Player.Find("gov/panel"));
		Assert.NotEmpty(Pieces("colored"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void Level6ShowsTheTutorialThenTheStartMessageFor2Seconds()
	{
		Start();
		OpenLevel(6);
		Assert.Equal("READY!", Text("tutorial/OK/Text"));
		Assert.Null(Player.Find("objcanvas/Warning"));
		Assert.True(Player.Tap("OK"));
		Assert.Null(Player.Find("tutorial"));
		Assert.Equal("NOW THEY COME FROM BELOW!", Text("objcanvas/Warning/warningtext"));
		Player.Wait(95);
		Assert.NotNull(Player.Find("objcanvas/Warning"));
		Assert.Empty(Pieces("colored"));
		Player.Wait(5);
		Assert.Null(Player.Find("objcanvas/Warning"));
		Assert.NotEmpty(Pieces("colored"));
		Assert.Equal(6, ControllerScript.LEVEL);
	}

	[Fact]
	public void TheLevelPickerSetsTheLevelOnTheMenuAndOnTheGameOverScreen()
	{
		Start();
		objstart.LASTLEVEL = 5;
		Pick("SelectLevel", "3");
		Assert.Equal("LEVEL 3", Text("LEVEL/Text"));
		Assert.Null(Player.Find("SelectLevel/LastLevel"));
		Pick("SelectLevel", "6");
		// With 5 unlocked, neither typing 6 nor an empty entry moves the level off 3.
		Pick("SelectLevel", "");
		Assert.Equal("LEVEL 3", Text("LEVEL/Text"));
		Player.Tap("SelectLevel");
		// A press away from the picker closes it, so LastLevel is gone.
		Engine.Press(new Vector3(100, 100));
		Player.Wait(2);
		Engine.Release();
		Assert.Null(Player.Find("SelectLevel/LastLevel"));
		Player.Tap("SelectLevel");
		// The LastLevel button jumps straight to LASTLEVEL, here 5.
		Player.Tap("SelectLevel/LastLevel");
		Player.Wait(1);
		Assert.Equal("LEVEL 5", Text("LEVEL/Text"));

		OpenLevel(4);
		Mistake();
		// Raising the unlocked level to 9 lets 7 be picked on the game-over screen.
		objstart.LASTLEVEL = 9;
		Pick("gov/SelectLevel", "7");
		Assert.Equal("RETRY LEVEL | 7", Plain("gov/CurrentLevel/RetryNext"));
		Player.Tap("gov/next");
		Player.Wait(2);
		Assert.Equal(7, ControllerScript.LEVEL);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HomeSoundRateAndShareButtons()
	{
		File.WriteAllText(Path.Combine(saveFolder, "savedata.dat"), "{\"vhighscore\":3,\"LastLevel\":4,\"LastLevelPlayed\":4}");
		Start();
		Player.Tap("Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound_off", Player.Find("Sound").GetComponent<Image>().sprite.name);
		Player.Tap("Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sound_on", Player.Find("Sound").GetComponent<Image>().sprite.name);
		Player.Tap("Rate");
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", Printed);
		Player.Tap("Share");
		Player.Wait(5);
		Assert.Contains("screenshot.png): flipflop - I got 3 score.", Printed);
		// The share text follows the current language, read at the time of the tap.
		Application.systemLanguage = SystemLanguage.Turkish;
		Player.Tap("Share");
		Player.Wait(5);
		Assert.Contains("screenshot.png): flipflop - Skorum 3.", Printed);

		OpenLevel(4);
		Mistake();
		Player.Tap("gov/home");
		Assert.Equal("main", SceneManager.GetActiveScene().name);
		Assert.NotNull(Player.Find("LEVEL"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheLeaderboardButtonSignsInAndShowsTheBoard()
	{
		Start();
		Player.Tap("leaderboard"); // signs in if needed, then shows
		// The first tap signs in, so the second only shows the board. Each tap prints one
		// leaderboard line, which makes two.
		Assert.True(Social.localUser.authenticated);
		Player.Tap("leaderboard"); // signed in: shows
		Assert.Equal(2, Regex.Matches(Printed, @"Leaderboard \S+: (no scores|\d)").Count);
	}

	[Fact]
	public void RegainingFocusDuringALevelPausesWithACountdown()
	{
		Start();
		OpenLevel(4);
		// The ball's height is recorded so the test can show it stays still during the countdown.
		GameObject ball = WaitForBall().gameObject;
		float y = ball.transform.position.y;
		Player.Focus();
		Assert.Equal(0, Time.timeScale);
		string counted = Text("PauseTimer");
		// Sampling after 12, 37, 62 and 87 waits reads the four countdown texts, 25 waits apart.
		Player.Wait(12); // then mid-way through each half second
		for (int i = 0; i < 3; i++)
		{
			Player.Wait(25);
			counted += Text("PauseTimer");
		}
		Assert.Equal("321GO!", counted);
		Assert.Equal(y, ball.transform.position.y);
		// Another 40 waits pass the end of the countdown, so time runs again and the ball moves.
		Player.Wait(40);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Player.Find("PauseTimer"));
		Assert.NotEqual(y, ball.transform.position.y);
	}

	[Fact]
	public void TheBackKeyQuits()
	{
		Start();
		Player.Back();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TheBannerHidesWhilePlayingAndAnInterstitialShowsWhenTheCounterRunsOut()
	{
		Start();
		OpenLevel(1);
		// Opening a level hides the banner as the last thing printed.
		Assert.EndsWith("Ads: banner hidden", Printed.Trim());
		Player.Wait(100);
		Assert.Contains("Ads: interstitial", Printed); // requested with the counter full
		Play();
		Assert.Contains("Ads: banner shown", Printed);
		// After the win the counter is 50. Each later failure lowers it by 20, to 30 and then 10.
		// The third failure shows the interstitial and sets the counter to 80.
		Assert.Equal(50, ControllerScript.ToShowAds);
		foreach (float left in new float[] { 30, 10 })
		{
			Player.Tap("gov/next");
			Mistake();
			Assert.Equal(left, ControllerScript.ToShowAds);
		}
		Assert.DoesNotContain("Ads: interstitial shown", Printed);
		Player.Tap("gov/next");
		Mistake();
		Assert.Contains("Ads: interstitial shown", Printed);
		Assert.Equal(80, ControllerScript.ToShowAds);
	}

	string SaveFile => File.ReadAllText(Path.Combine(saveFolder, "savedata.dat"));

	// A text without its markup, lines joined by " | ".
	static string Plain(string path) => Regex.Replace(Text(path), "<[^>]*>", "").Replace("\n", " | ").Trim();

	/// <summary>
	/// A piece counts as on screen while its y lies within 940 of the centre.
	/// </summary>
	static bool OnScreen(GameObject g) => Math.Abs(g.transform.position.y) < 940;

	static mover WaitForBall()
	{
		// Steps up to 1000 times until a circles piece with a mover and a collider is within 600
		// of the centre, then returns it. Otherwise it throws.
		for (int i = 0; i < 1000; i++, Engine.Step())
			if (Pieces("circles").Select(c => c.GetComponent<mover>())
				.FirstOrDefault(m => m != null && m.GetComponent<BoxCollider2D>() != null && Math.Abs(m.transform.position.y) < 600) is mover ball)
				return ball;
		throw new Exception("no ball came");
	}

	/// <summary>Swipes the next side ball the wrong way and waits for the game-over screen.</summary>
	static void Mistake()
	{
		mover ball = WaitForBall();
		// LeftCheck marks a ball that belongs on the left, so swiping it right is the mistake.
		Player.Swipe(ball.gameObject, ball.LeftCheck() ? "right" : "left");
		// Allows up to 500 steps for the game-over screen to appear.
		for (int i = 0; i < 500 && Player.Find("gov/next") == null; i++)
			Engine.Step();
		Assert.NotNull(Player.Find("gov/next"));
		Player.Wait(1); // its buttons start
	}

	/// <summary>Plays right until done or the game-over screen: swipes side balls to their side, taps
	/// stars and surprise pieces, taps R balls when nothing to act on is off screen, lets the rest pass.</summary>
	static void Play(Func<bool> done = null)
	{
		// Without a condition, play runs until game-over or the step limit.
		done ??= () => false;
		for (int i = 0; i < 30000 && !done() && Player.Find("gov/next") == null; i++)
		{
			// Pieces due for action are the ones that still have a collider and are a catchme, an
			// open piece, or a side ball that must go left or right.
			GameObject[] due = Engine.Objects.Where(g => g.GetComponent<BoxCollider2D>() != null && (g.tag == "catchme"
				|| g.name == "open(Clone)" || g.GetComponent<mover>() is mover m && (m.LeftCheck() || m.RightCheck()))).ToArray();
			// An on-screen due piece comes first. An on-screen Rball is tapped only when nothing
			// at all is due, so due pieces that are still off screen are waited for rather than
			// turned.
			GameObject piece = due.FirstOrDefault(OnScreen) ?? (due.Length == 0 ? Engine.Objects.FirstOrDefault(g => g.name == "Rball(Clone)" && OnScreen(g)) : null);
			if (piece == null)
				Engine.Step();
			else if (piece.tag == "circles")
				Player.Swipe(piece, piece.GetComponent<mover>().LeftCheck() ? "left" : "right");
			else
				Player.Tap(piece);
		}
		// If 30000 iterations pass without the condition or a game-over screen, the test fails
		// here.
		Assert.True(done() || Player.Find("gov/next") != null);
		Player.Wait(1);
	}

	/// <summary>Opens the number keyboard of a level picker (unless open) and types the text.</summary>
	static void Pick(string picker, string text)
	{
		// The picker is tapped only when its keyboard is closed, so picks can be repeated without
		// closing it.
		if (Player.Find(picker + "/SelectLevel") == null)
			Player.Tap(picker);
		Assert.True(Player.Tap(picker + "/SelectLevel"));
		Player.Type(text);
	}
}
