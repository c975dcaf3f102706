// The example host: builds the named scene, runs the stand-in engine's player loop and feeds it the commands
// read from standard input (click X Y, key NAME, type TEXT, wait SECONDS, screen, quit).
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 1 || !Scenes.Names.Contains(args[0]))
		{
			Console.WriteLine("usage: dotnet run --project example -- SCENE   (scenes: " + string.Join(", ", Scenes.Names) + ")");
			return 2;
		}
		Scenes.Start(args[0]);
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line.Trim());
		}
		PlayerLoop.Quit();
		return 0;
	}

	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		string rest = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "click":
				string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				PlayerLoop.Click(float.Parse(xy[0]), float.Parse(xy[1]));
				break;
			case "key":
				PlayerLoop.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "type":
				PlayerLoop.Type(rest);
				break;
			case "wait":
				PlayerLoop.Wait(float.Parse(rest));
				break;
			case "screen":
				Console.WriteLine("-- screen at " + UnityEngine.Time.time.ToString("0.00") + " s --");
				foreach (DrawRecord draw in PlayerLoop.LastFrameDraws)
					Console.WriteLine("  " + draw);
				break;
			case "quit":
				PlayerLoop.Quit();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}
}
