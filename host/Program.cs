// The start: does the Unity player's part for this game. Loads scene 0, then reads commands from
// standard input and steps the engine (see README.md for the commands).
using System;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: tap NAME | swipe NAME left|right|up | wait N | type [TEXT] | focus | back | show | quit";

	public static int Main(string[] args)
	{
		if (args.Length > 0)
		{
			// Width comes before the x: 1080x1920 gives width 1080 and height 1920.
			string[] size = args[0].Split('x');
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
		}
		Console.WriteLine("Screen " + Screen.width + "x" + Screen.height + ", save folder " + Application.persistentDataPath);
		Console.WriteLine(Usage);
		Scenes.Register();
		Engine.Load(0);
		Engine.Step();
		string line;
		// Ends on a quit request from the game or at the end of input.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			// At most two parts, so in "swipe ball left" the argument is "ball left", and typed
			// text keeps its spaces.
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			string arg = words.Length > 1 ? words[1] : null;
			// A failing command prints its exception and the loop goes on with the next line.
			try
			{
				if (words[0] == "quit")
					break;
				else if (words[0] == "tap" && arg != null)
					Console.WriteLine(Player.Tap(arg) ? "tapped " + arg : "no " + arg + " on screen");
				else if (words[0] == "swipe" && arg != null && arg.Contains(' '))
				{
					string[] a = arg.Split(' ');
					Console.WriteLine(Player.Swipe(a[0], a[1]) ? "swiped " + arg : "no " + a[0] + " on screen");
				}
				else if (words[0] == "wait")
					Player.Wait(int.Parse(arg ?? "1"));
				else if (words[0] == "type")
					Player.Type(arg);
				else if (words[0] == "focus")
					Player.Focus();
				else if (words[0] == "back")
					Player.Back();
				else if (words[0] == "show")
					Console.Write(Player.Show());
				else
					Console.WriteLine(Usage);
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception: " + e);
			}
		}
		return 0;
	}
}
