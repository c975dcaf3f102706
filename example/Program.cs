// The example host: builds the named scene, runs the stand-in engine's player loop and feeds it the commands
// read from standard input (click X Y, key NAME, type TEXT, wait SECONDS, screen, load LEVEL, send OBJECT METHOD DATA,
// pause, resume, quit).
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
		// what the phone's launcher would hand the game (Device stand-in): SPIRITWOLF_AUTORUN=1, SPIRITWOLF_TOURNAMENT_ID=N
		Device.autoRunFlag = Environment.GetEnvironmentVariable("SPIRITWOLF_AUTORUN") == "1";
		int.TryParse(Environment.GetEnvironmentVariable("SPIRITWOLF_TOURNAMENT_ID"), out Device.autoTournamentId);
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
		if (words.Length == 0)
			return;
		string rest = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "click":
				string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				float x, y;
				if (xy.Length < 2 || !float.TryParse(xy[0], out x) || !float.TryParse(xy[1], out y))
					Console.WriteLine("usage: click X Y");
				else
					PlayerLoop.Click(x, y);
				break;
			case "key":
				KeyCode keyCode;
				if (Enum.TryParse(rest, out keyCode))
					PlayerLoop.Key(keyCode);
				else
					Console.WriteLine("unknown key: " + rest);
				break;
			case "type":
				PlayerLoop.Type(rest);
				break;
			case "wait":
				float seconds;
				if (float.TryParse(rest, out seconds))
					PlayerLoop.Wait(seconds);
				else
					Console.WriteLine("usage: wait SECONDS");
				break;
			case "screen":
				Console.WriteLine("-- screen at " + UnityEngine.Time.time.ToString("0.00") + " s --");
				foreach (string draw in ScreenText.Lines(PlayerLoop.LastFrameDraws))
					Console.WriteLine("  " + draw);
				break;
			// the Carousel's buttons (the Carousel is not in this build): go to another scene in the same run and start it
			case "load":
				Application.LoadLevel(rest);
				PlayerLoop.Frame();
				PlayerLoop.Frame();
				break;
			// a message from the phone plug-in (UnitySendMessage): OBJECT METHOD DATA
			case "send":
				string[] message = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
				if (message.Length < 2)
					Console.WriteLine("usage: send OBJECT METHOD [DATA]");
				else
					Send(message[0], message[1], message.Length > 2 ? message[2] : string.Empty);
				break;
			// the app going to the background and back (OnApplicationPause)
			case "pause":
				PlayerLoop.Pause(true);
				break;
			case "resume":
				PlayerLoop.Pause(false);
				break;
			case "quit":
				PlayerLoop.Quit();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static void Send(string objectName, string method, string data)
	{
		// a purchase or a paid offer is never made from here: only a test's own call may deliver one
		if (method == "PurchaseSuceeded" || method == "AddTapjoyPoints")
			Console.WriteLine(method + " comes only from the store: not sent");
		else
			Deliver(objectName, method, data);
	}

	public static void Deliver(string objectName, string method, string data)
	{
		GameObject go = GameObject.Find(objectName);
		MonoBehaviour target = go != null ? go.GetComponent<MonoBehaviour>() : null;
		if (target == null)
		{
			Console.WriteLine("no " + objectName);
			return;
		}
		PlayerLoop.Send(target, method, data);
		PlayerLoop.Frame();
	}
}
