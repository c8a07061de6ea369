/*
 * Gives each test a fresh copy of the game. The constructor restores every writable static field
 * of the game assembly to the value it had when this class was first loaded. It then resets the
 * engine, points saves at a new temporary folder, fixes the language, the 1080×1920 screen and the
 * random seed, and captures console output. Tests then call Start and drive the game through the
 * helpers. Dispose restores the console and deletes the folder. Tests run one at a time because
 * they all share these statics.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the host does, with fresh statics, an empty save folder and its
// printed output captured.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// The snapshot is taken once, when the type initialises. Literals and readonly fields are
	/// skipped because they can't be reset. Open generic types are skipped because their statics
	/// can't be read.
	/// </summary>
	static readonly (FieldInfo field, object value)[] initial = typeof(ControllerScript).Assembly.GetTypes()
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToArray();

	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		foreach (var (field, value) in initial)
			field.SetValue(null, value is Array a ? a.Clone() : value);
		Engine.Reset();
		Application.persistentDataPath = saveFolder;
		Directory.CreateDirectory(saveFolder);
		Application.systemLanguage = SystemLanguage.English;
		Screen.width = 1080;
		Screen.height = 1920;
		// A fixed seed makes spawn order repeat, so the step counts used in the tests hold from
		// run to run.
		UnityEngine.Random.InitState(7);
		Console.SetOut(output);
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(saveFolder))
			Directory.Delete(saveFolder, true);
	}

	protected string Printed => output.ToString();

	protected static void Start()
	{
		Engine.Load(0);
		Engine.Step();
	}

	protected static string Text(string path) => Player.Find(path)?.GetComponent<Text>().text;

	protected static GameObject[] Pieces(string tag) => GameObject.FindGameObjectsWithTag(tag);

	/// <summary>Opens level n from the menu.</summary>
	protected static void OpenLevel(int level)
	{
		// The level is set before tapping, so the LEVEL button opens this level whatever the menu
		// showed.
		objstart.CURRENTLEVEL = level;
		Assert.True(Player.Tap("LEVEL"));
		Player.Wait(2);
	}
}
