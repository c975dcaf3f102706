/*
 * Runs the game's menu and setup scenes against a local game server that each test starts on a
 * free port. WithServer's constructor starts the server, points the game at its URL and resets the
 * static device, account and purchase flags, so no test sees another's state; Dispose stops the
 * server. MenuTests starts a scene, clicks screen positions and types keys, then checks the
 * captured output lines, the last frame's recorded draws, PlayerPrefs and the server's own user
 * records. Register is the shared first step: it runs Setup and returns the one account the server
 * then holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// A game server stand-in on a free port for each test, and the game pointed at it.
public class WithServer : IDisposable
{
	protected readonly GameServer server = new GameServer();
	protected List<string> output;

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs once per test and the static fields
	/// below start from the same values every time.
	/// </summary>
	public WithServer()
	{
		server.Start(GameServer.FreePort());
		GameData.server = server.Url;
		Device.autoRunFlag = false;
		Device.autoTournamentId = 0;
		PersistentData.userId = 0;
		PersistentData.facebookEnabled = false;
		PurchaseScript.doNotShowAgain = false;
	}

	public void Dispose()
	{
		server.Stop();
	}

	// a new device runs Setup: it registers with the server
	protected User Register(long bankroll)
	{
		// Set before Setup runs, because the account gets this bankroll when it is created, not
		// later.
		server.StartingBankroll = bankroll;
		// Every later output assertion reads this list, so tests that restart a scene with
		// Scenes.Start keep adding to the same lines.
		output = EngineTests.StartScene("Setup");
		PlayerLoop.Wait(0.1f);
		// Single throws unless exactly one user exists, so Register also fails when Setup
		// registered twice or not at all.
		return server.Users.Values.Single();
	}

	/// <summary>
	/// Only the last frame's draws are searched, so a test must run a frame after a click before it
	/// checks what is drawn.
	/// </summary>
	protected static bool Drawn(string kind, string style)
	{
		return PlayerLoop.LastFrameDraws.Exists(d => d.kind == kind && d.style == style);
	}

	protected static bool Shown(string text)
	{
		return PlayerLoop.LastFrameDraws.Exists(d => d.text == text);
	}
}

// The menus and the setup, each run as the example host runs them.
public class MenuTests : WithServer
{
	// what the browser does with a URL the game opens
	static void Browse(string openUrlLine)
	{
		// The "[open url] " prefix is cut off and the page is fetched synchronously, so whatever
		// the server does on that page is done before the next assertion.
		using (HttpClient client = new HttpClient())
			client.GetStringAsync(openUrlLine.Substring("[open url] ".Length)).Wait();
	}

	[Fact]
	public void SetupRegistersANewDeviceThenLoadsItsAccount()
	{
		User user = Register(2500);
		Assert.Contains("Level 'Carousel' is not in this build", output);
		Assert.Equal(user.Id.ToString(), PlayerPrefs.GetString("userId"));
		Assert.Equal(2500, PersistentData.getBankroll());

		// Changed on the server record only; the second Setup passes only if it reads the bankroll
		// back from the server and not from the device.
		user.Bankroll = 4000;
		output.Clear();
		Scenes.Start("Setup");
		PlayerLoop.Wait(0.1f);
		Assert.DoesNotContain("registering", output);
		Assert.Single(server.Users);
		Assert.Equal(4000, PersistentData.getBankroll());
		Assert.Equal(user.Username, PersistentData.username);
		Assert.Contains("Level 'Carousel' is not in this build", output);
	}

	[Fact]
	public void SetupKeepsTheAccountWhenTheServerFailsToAnswerItsAccountInfoOnce()
	{
		User user = Register(2500);
		GameData.server = server.Url + "/down";	// the requests reach the server and answer 404
		// WaitFor searches from this index, so a "WWW returned" line from the first registration
		// cannot satisfy it.
		int from = output.Count;
		Scenes.Start("Setup");
		SlotScene.WaitFor(output, "WWW returned", from);
		// Restored once the failed answer is in, so any later request reaches the server, yet the
		// stored user id must still survive.
		GameData.server = server.Url;
		PlayerLoop.Wait(0.1f);
		Assert.Single(server.Users);
		Assert.Equal(user.Id.ToString(), PlayerPrefs.GetString("userId"));
		Assert.True(Drawn("button", "menuSkin[2]"));	// the no-connection prompt
	}

	[Fact]
	public void SetupWithTheAutoRunFlagAndATournamentStartsTheGameInTournamentMode()
	{
		Device.autoRunFlag = true;
		Device.autoTournamentId = 2;
		Register(0);
		PlayerLoop.Wait(0.2f);
		Assert.Contains("[level] " + GameData.gameSceneName + " loaded", output);
		Assert.True(Shown("Spins Remaining 100"));
	}

	[Fact]
	public void SetupWithNoServerPromptsAndItsButtonGoesToTheGameWhenAutoRun()
	{
		// Stopped before Setup starts, so every request fails, and the assertion at the end shows
		// that no account was created.
		server.Stop();
		Device.autoRunFlag = true;
		output = EngineTests.StartScene("Setup");
		PlayerLoop.Wait(0.1f);
		Assert.True(Drawn("button", "menuSkin[2]"));
		PlayerLoop.Click(492, 328);
		Assert.Contains("[level] " + GameData.gameSceneName + " loaded", output);
		Assert.Empty(server.Users);
	}

	[Fact]
	public void TournamentsMenuListsShowsDetailAndScoresAndJoins()
	{
		// Seeded straight into the server so that tournament 1's detail screen has a score to
		// list.
		server.Users[7] = new User { Id = 7, Username = "Fang", Secret = "s" };
		server.Scores.Add(new Score { TournamentId = 1, UserId = 7, Value = 4200 });
		output = EngineTests.StartScene("TournamentsMenu");
		PersistentData.setBankroll(1000);
		PlayerLoop.Wait(0.1f);
		// rows: this game $5, high roller $50 (bankroll too small), another game $10, ended, closing in five minutes
		string[] styles = PlayerLoop.LastFrameDraws.Where(d => d.kind == "button" && d.rect.width == 984).Select(d => d.style).ToArray();
		Assert.Equal(new[] { "tournamentSkin[1]", "tournamentSkin[4]", "tournamentSkin[1]", "tournamentSkin[4]", "tournamentSkin[4]" }, styles);
		// Closing in five minutes, so after the short wait its countdown reads 00:04 and some
		// seconds.
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.rect.y == 530 && d.text != null && d.text.StartsWith("00:04:"));

		PlayerLoop.Click(300, 585);	// closing within ten minutes: join is off
		PlayerLoop.Click(342, 538);
		Assert.True(Drawn("button[off]", "inProgressPopupSkin[0]"));
		PlayerLoop.Click(647, 538);	// back to the list
		PlayerLoop.Click(300, 365);	// another game's tournament: the phone launches it
		PlayerLoop.Click(342, 538);
		Assert.Contains("[device] launching com.slotstudio.luckysevens (or its store page) for tournament 3", output);

		// The top row is this game's tournament 1; joining it loads the game scene with its own
		// spin count.
		PlayerLoop.Click(300, 145);
		PlayerLoop.Frame();
		Assert.True(Shown("1st  Fang") && Shown("4200"));
		PlayerLoop.Click(342, 538);
		PlayerLoop.Wait(0.2f);
		Assert.Contains("[level] " + GameData.gameSceneName + " loaded", output);
		Assert.True(Shown("Spins Remaining 50"));
	}

	[Fact]
	public void OptionsKeepsAChangedNameAndOpensTheSupportLink()
	{
		User user = Register(0);
		Program.Run("load Options");
		// The save button only appears once the name differs from the stored one.
		Assert.False(Drawn("button", "optionsSkin[0]"));	// name unchanged: no button
		PlayerLoop.Click(260, 250);
		// One backspace for each character of the default name "Player" followed by the id, which
		// clears the field exactly.
		foreach (char erased in "Player" + user.Id)
			PlayerLoop.Key(KeyCode.Backspace);
		PlayerLoop.Type("Wolf");
		PlayerLoop.Click(260, 320);
		PlayerLoop.Frame();
		Assert.Equal("Wolf", user.Username);
		Assert.Equal(user.Username, PlayerPrefs.GetString("username"));
		PlayerLoop.Click(780, 700);
		Assert.Contains("[open url] http://www.slotstudio.example/support/contact-us/", output);
	}

	[Fact]
	public void PurchaseConvertsWinningsToStarsAndRemovesAds()
	{
		// Starting with exactly the stars price means one conversion gives 100 stars and leaves
		// the bankroll at 0.
		User user = Register(GameServer.StarsPrice);
		Program.Run("load Options");
		PlayerLoop.Click(512, 495);
		PlayerLoop.Click(532, 240);	// 0 stars: remove ads refused
		PlayerLoop.Click(512, 570);
		Assert.Contains("[device] Tapjoy offers wall shown", output);
		PlayerLoop.Click(512, 465);	// get more stars: convert winnings
		PlayerLoop.Click(512, 540);
		PlayerLoop.Wait(0.05f);
		Assert.Equal(100, user.Stars);
		Assert.Equal(0, user.Bankroll);
		Assert.Equal(100, PersistentData.getStars());
		// With $0 left the convert button is drawn off and clicking it changes nothing on the
		// server.
		PlayerLoop.Click(512, 540);	// $0 now: refused
		Assert.True(Drawn("button[off]", "purchaseSkin[8]"));
		Assert.Equal(100, user.Stars);
		PlayerLoop.Click(158, 712);
		PlayerLoop.Click(532, 240);
		PlayerLoop.Click(312, 510);	// use 100 stars
		PlayerLoop.Wait(0.05f);
		Assert.Equal(1, PlayerPrefs.GetInt("owned"));
		Assert.Equal(0, user.Stars);
		PlayerLoop.Frame();
		Assert.False(Drawn("button", "optionsSkin[2]"));
	}

	[Fact]
	public void PurchaseCallbacksComeFromThePlugInAndTheAdPromptRemembersDontShowAgain()
	{
		User user = Register(0);
		Program.Run("load Options");
		// Delivers the purchase plug-in's message as the device would; the 100 in its JSON reaches
		// the account as 100 stars.
		Program.Deliver("Options", "PurchaseSuceeded", "{\"pod\":100}");
		PlayerLoop.Wait(0.05f);
		Assert.Equal(100, user.Stars);

		Program.Run("send Options TapjoyError");
		Assert.True(Shown("This game is ad-supported. Ads will be shown every 50 spins."));
		PlayerLoop.Click(370, 520);	// don't show this again
		PlayerLoop.Click(512, 620);
		PlayerLoop.Frame();
		Assert.False(Shown("This game is ad-supported. Ads will be shown every 50 spins."));
		Program.Run("load Review");
		Assert.Equal(1, PlayerPrefs.GetInt("DoNotShowAdNag"));
		// The static flag is cleared, so the closed prompt shows only that Show also reads the
		// stored preference.
		PurchaseScript.doNotShowAgain = false;
		PurchaseScript purchase = new PurchaseScript();
		purchase.Init(GameObject.Find("Review").GetComponent<ReviewScript>(), null, null, null);
		purchase.Show();
		Assert.False(purchase.Active());
	}

	[Fact]
	public void ShareOpensTheSignInAndDisablePagesAndToggles()
	{
		User user = Register(0);
		Program.Run("load Share");
		// The sign-in button opens a page; Browse plays the browser's part, which sets the flag on
		// the server account.
		PlayerLoop.Click(180, 480);
		Browse(output.Last(l => l.StartsWith("[open url] ")));
		Assert.True(user.FacebookEnabled);

		Scenes.Start("Setup");	// the next start reads the flag from the account
		PlayerLoop.Wait(0.1f);
		Program.Run("load Share");
		Assert.True(Drawn("toggle[ ]", null));
		PlayerLoop.Click(260, 190);
		Assert.False(Drawn("toggle[ ]", null));
		// Disabling clears the local flag at once; the account's flag changes only when the opened
		// disable page is fetched.
		PlayerLoop.Click(180, 540);
		Assert.False(PersistentData.facebookEnabled);
		Browse(output.Last(l => l.StartsWith("[open url] ")));
		Assert.Contains("/facebook/disable.php?", output.Last(l => l.StartsWith("[open url] ")));
		Assert.False(user.FacebookEnabled);
	}

	[Fact]
	public void ReviewAsksTheDeviceOrGoesToTheCarousel()
	{
		output = EngineTests.StartScene("Review");
		PlayerLoop.Click(300, 558);
		Assert.Contains("[device] store review page opened", output);
		PlayerLoop.Click(657, 558);
		Assert.Contains("Level 'Carousel' is not in this build", output);
	}

	[Fact]
	public void SplashDrawsAndLoadsTheGameScene()
	{
		output = EngineTests.StartScene("Splash");
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.texture == "splash" && d.rect.width == 1024 && d.rect.height == 768);
		Assert.Contains("[level] " + GameData.gameSceneName + " loaded", output);
	}
}
