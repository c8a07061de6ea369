using System.IO;
using UnityEngine;
using Xunit;

// One test a job of shared/DESIGN.md, played through the host's scenes and input.
public class JobTests : GameTest
{
	[Fact]
	public void StartSpawnsTheLoaderOnceAndResumesAtTheSavedLevel()
	{
		File.WriteAllText(Path.Combine(saveFolder, "savedata.dat"), "{\"vhighscore\":3,\"LastLevel\":9,\"LastLevelPlayed\":7}");
		Start();
		Assert.Equal("LEVEL 7", Text("LEVEL/Text"));
		Player.Tap("HS");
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
		PlayToTheEnd();
		Assert.Equal("SUCCESS!", Text("gov/CurrentLevel"));
		Assert.Contains("NEXT LEVEL | 2", Player.Show());
		Assert.Contains("\"LastLevel\":2", File.ReadAllText(Path.Combine(saveFolder, "savedata.dat")));
		Assert.Contains("Analytics: Complete 1", Printed);
	}
}
