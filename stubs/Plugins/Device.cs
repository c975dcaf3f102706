// Stand-in for the phone plug-in `Device` (not the real native plug-in): the network check tries the game
// server's address; ads are always ready and showing one prints a line; Tapjoy, app review and launching
// another game are printed and nothing else. No purchase ever succeeds here: the store's callbacks
// (PurchaseSuceeded, AddTapjoyPoints) come only from a test's own call.
using System;
using System.Net.Sockets;
using UnityEngine;

public class Device
{
	// what the phone's launcher would hand the game: set by the example host from SPIRITWOLF_AUTORUN and
	// SPIRITWOLF_TOURNAMENT_ID, and by tests
	public static bool autoRunFlag;
	public static int autoTournamentId;

	public static string deviceId = "device-" + Environment.MachineName;

	public static bool hasNetworkConnection()
	{
		try {
			Uri server = new Uri(GameData.server);
			using (TcpClient client = new TcpClient()) {
				return client.ConnectAsync(server.Host, server.Port).Wait(2000) && client.Connected;
			}
		}
		catch (Exception) {
			return false;
		}
	}

	public static bool consumeAutoRunFlag()
	{
		bool flag = autoRunFlag;
		autoRunFlag = false;
		return flag;
	}

	public static int consumeAutoTournamentId()
	{
		int id = autoTournamentId;
		autoTournamentId = 0;
		return id;
	}

	public static string getDeviceId()
	{
		return deviceId;
	}

	public static string getDeviceType()
	{
		return "android";
	}

	public static void TapjoyConnect()
	{
		Debug.Log("[device] Tapjoy connect " + GameData.tjId);
	}

	public static void ShowTapjoyOffers()
	{
		Debug.Log("[device] Tapjoy offers wall shown");
	}

	public static void launchAppReview()
	{
		Debug.Log("[device] store review page opened");
	}

	public static void launchGameOrStore(TournamentListing tl)
	{
		Debug.Log("[device] launching " + tl.androidPackage + " (or its store page) for tournament " + tl.tournamentId);
	}

	public static void initAd()
	{
		Debug.Log("[device] ads initialised");
	}

	public static bool adIsReady()
	{
		return true;
	}

	public static bool showAd()
	{
		Debug.Log("[device] ad shown");
		return true;
	}
}
