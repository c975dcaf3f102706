using System;

// The game's settings. The server is a setting (SPIRITWOLF_SERVER) and points at this machine by default.
public class GameData
{
	public static string server = Environment.GetEnvironmentVariable("SPIRITWOLF_SERVER") ?? "http://127.0.0.1:8470";
	public static string tjId = String.Empty;
	public static string gameSceneName = "SpiritWolf";
	public static string gameName = "Spirit Wolf";
	public static string gameCode = "spiritwolf";
}
