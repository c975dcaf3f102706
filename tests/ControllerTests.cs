/*
 * Drives the game scene and the Testing scene through clicks, key presses and waits on PlayerLoop,
 * with the WithServer base supplying registered users and a server whose bankrolls and scores are
 * checked. Each test registers a user, loads a scene and then follows credits across three places:
 * the game's private fields read through SlotScene.Field, the local bankroll in PersistentData and
 * the server's user.Bankroll. SpinToEnd and the searches from a saved output count keep lines from
 * earlier spins from matching. Tests that switch the static cheat flag on switch it off in
 * finally, so later tests spin normally.
 */
using System;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// The mobile game controller (the game scene, in normal and tournament play) and the testing controller, with
// the server stand-in, run as the example host runs them.
public class ControllerTests : WithServer
{
	static readonly string Game = GameData.gameSceneName;

	// each test on the same reels, whatever ran before it
	public ControllerTests()
	{
		UnityEngine.Random.seed = 7;
	}

	// the case buttons (README): spin, cash out, bet per line, select lines
	static void Spin() { PlayerLoop.Click(864, 686); }
	static void CashOut() { PlayerLoop.Click(128, 673); }
	static void BetPerLine() { PlayerLoop.Click(531, 673); }

	/// <summary>
	/// The game's own credits, as opposed to the saved local bankroll or the server's; tests
	/// compare all three.
	/// </summary>
	static int Credits(string scene)
	{
		return (int)SlotScene.Field(GameObject.Find(scene).GetComponent<FiveReelSlotGame>(), "m_iCredits");
	}

	// a spin from the spin button to the game's next READY_FOR_NEW_SPIN; the index of that line
	int SpinToEnd()
	{
		// Searching from the count before the click keeps an earlier READY line from matching.
		int start = output.Count;
		Spin();
		return SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", start);
	}

	User PlayGame(long bankroll)
	{
		// The user exists before the scene loads: with 0 the first test sees a 10000-credit
		// deposit, while with 50 the game starts at 50.
		User user = Register(bankroll);
		Program.Run("load " + Game);
		return user;
	}

	[Fact]
	public void TheBankrollIsDepositedLosesEachPaidBetGainsEachPayoutAndPausingSyncsIt()
	{
		User user = PlayGame(0);
		// Even a zero bankroll yields a 10000-credit INSERT_MONEY marked as a delta, and the local
		// bankroll follows it.
		Assert.Contains("[event] INSERT_MONEY credits=10000 denom=0 bDreamWorld=False bIsDelta=True", output);
		Assert.Equal(10000, PersistentData.getBankroll());
		try
		{
			// five bears, then the bonus symbols: free spins take no bet from the credits, nor from the bankroll
			FiveReelSlotGame.enableCheat = true;
			PlayerLoop.Key(KeyCode.Alpha0);
			SpinToEnd();
			// Sums creditsPaid over every PAYOUT so far; the local bankroll must be 10000 less the
			// 100 bet plus that sum.
			int paid = output.Where(line => line.StartsWith("[event] PAYOUT")).Sum(line => SlotScene.Value(line, "creditsPaid"));
			Assert.True(paid > 0);
			Assert.Equal(10000 - 100 + paid, PersistentData.getBankroll());
			PlayerLoop.Key(KeyCode.Alpha1);
			int start = output.Count;
			Spin();
			// Waits for FREE_SPINS_ENDED first and then for the READY after it, so the READY of
			// the paid spin that triggered the free spins isn't taken.
			string ready = output[SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", SlotScene.WaitFor(output, "[event] FREE_SPINS_ENDED", start))];
			Assert.Contains(output.Skip(start), line => line.EndsWith("bFreeSpin=True"));
			// The local bankroll equals the credits reported at the end, so free spins changed it
			// only by their payouts.
			Assert.Equal(SlotScene.Value(ready, "creditsIn"), PersistentData.getBankroll());
		}
		finally
		{
			FiveReelSlotGame.enableCheat = false;
		}
		// The server still holds 0: play changes only the local bankroll until a sync.
		Assert.Equal(0, user.Bankroll);
		// Pausing and a short wait push the local bankroll to the server and leave no pending
		// delta.
		PlayerLoop.Pause(true);
		PlayerLoop.Wait(0.1f);
		Assert.Equal(PersistentData.getBankroll(), user.Bankroll);
		Assert.Equal(0, PersistentData.getBankDelta());
	}

	[Fact]
	public void ABetAboveTheCreditsIsRefusedARefreshDepositComesWhenBrokeAndCashOutSyncsAndLeaves()
	{
		User user = PlayGame(50);
		Assert.Equal(50, Credits(Game));
		Spin();	// 100 a spin: refused, nothing taken
		Assert.DoesNotContain(output, line => line.StartsWith("[event] SPIN_STARTED"));
		Assert.Equal(50, PersistentData.getBankroll());

		BetPerLine();	// 20 a spin
		int ready;
		do
			ready = SpinToEnd();
		while (SlotScene.Value(output[ready], "creditsIn") >= 20);
		Assert.Equal("[event] INSERT_MONEY credits=5000 denom=0 bDreamWorld=False bIsDelta=True", output[ready + 1]);
		// The refill adds to what was left: for example, 15 left becomes 5015, and the local
		// bankroll matches.
		Assert.Equal(SlotScene.Value(output[ready], "creditsIn") + 5000, Credits(Game));
		Assert.Equal(Credits(Game), PersistentData.getBankroll());

		// Cash out syncs the bankroll to the server and then tries to load Carousel, which this
		// build lacks, so the load message appears.
		CashOut();
		PlayerLoop.Wait(0.1f);
		Assert.Equal(PersistentData.getBankroll(), user.Bankroll);
		Assert.Contains("Level 'Carousel' is not in this build", output);
	}

	[Fact]
	public void AfterTheFirstSpinsTheAdPromptShowsAndTheGameWaitsForIt()
	{
		PlayGame(0);
		// Ten spins pass without the ad; the eleventh brings it one frame later.
		for (int i = 0; i < 10; i++)
			SpinToEnd();
		Assert.DoesNotContain("[device] ad shown", output);
		SpinToEnd();
		PlayerLoop.Frame();
		Assert.Contains("[device] ad shown", output);
		Assert.True(Shown("This game is ad-supported. Ads will be shown every 50 spins."));
		// A larger index in LastFrameDraws means the texture was drawn later in the frame.
		Assert.True(PlayerLoop.LastFrameDraws.FindIndex(d => d.texture == "purchaseBackground") > PlayerLoop.LastFrameDraws.FindIndex(d => d.texture == "reelPlateTexture"));	// over the game
		int start = output.Count;
		Spin();
		// While the prompt is up, the spin button starts nothing.
		Assert.DoesNotContain(output.Skip(start), line => line.StartsWith("[event] SPIN_STARTED"));
		PlayerLoop.Click(512, 620);	// close
		Spin();
		Assert.Contains(output.Skip(start), line => line.StartsWith("[event] SPIN_STARTED"));
	}

	[Fact]
	public void PayoutsOverFiveTenAndFifteenTimesTheBetCelebrateAndABigWinIsPostedToFacebook()
	{
		User user = Register(0);
		user.FacebookEnabled = PersistentData.facebookEnabled = true;
		Program.Run("load " + Game);
		SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(20, 5, false));
		string[] small = { "[sound] CelebrationConfettiSmall plays CelebrationConfettiSmall" };
		string[] med = { "[sound] CelebrationConfettiMed plays CelebrationConfettiMed" };
		string[] large = { "[sound] CelebrationCoins plays CelebrationCoins", "[sound] CelebrationConfettiLarge plays CelebrationConfettiLarge" };
		// Each tuple is a payout, the celebration sounds it must play and the running count of
		// Facebook posts: 499 plays nothing, 500 and 1000 the small sound, 1500 the medium and
		// 1501 coins plus the large. Posts rise at 1000, 1500 and 1501, so 500 celebrates but
		// doesn't post.
		foreach (var pay in new[] { Tuple.Create(499, new string[0], 0), Tuple.Create(500, small, 0), Tuple.Create(1000, small, 1),
			Tuple.Create(1500, med, 2), Tuple.Create(1501, large, 3) })
		{
			int start = output.Count;
			SlotEventDispatcher.Broadcast(new SlotEventPayout(pay.Item1, 100));
			Assert.Equal(pay.Item2, output.Skip(start).Where(line => line.StartsWith("[sound] Celebration")));
			Assert.Equal(pay.Item3, user.FacebookPosts);
		}
		// One frame later every celebration particle texture has been drawn.
		PlayerLoop.Frame();
		foreach (string particles in new[] { "Particles/AnimatedCoin", "Particles/BlueConfetti", "Particles/RedConfetti", "Particles/CelebrationStars" })
			Assert.Contains(PlayerLoop.LastFrameDraws, d => d.texture == particles);
	}

	[Fact]
	public void ATournamentTakesTheFeeCountsPaidSpinsDownAndSubmitsTheScore()
	{
		User user = Register(1000);
		LevelLoader.Load(Game, "inTournament", true, "tournamentId", 5);	// 20 spins, $5
		PlayerLoop.Wait(0.1f);
		// The fee is taken at load: 1000 becomes 500 both locally and on the server.
		Assert.Equal(500, PersistentData.getBankroll());
		Assert.Equal(500, user.Bankroll);
		Assert.True(Shown("Spins Remaining 20"));
		try
		{
			// a paid spin that brings free spins: they count for nothing
			FiveReelSlotGame.enableCheat = true;
			PlayerLoop.Key(KeyCode.Alpha1);
			Spin();
			// The search starts at 0 because this is the first spin in the output.
			SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", SlotScene.WaitFor(output, "[event] FREE_SPINS_ENDED", 0));
		}
		finally
		{
			FiveReelSlotGame.enableCheat = false;
		}
		PlayerLoop.Frame();
		// Only the paid spin counted; the free spins it brought left the count at 19.
		Assert.True(Shown("Spins Remaining 19"));
		int ready = 0;
		for (int i = 0; i < 19; i++)
			ready = SpinToEnd();
		PlayerLoop.Frame();
		// The score is the credits at the last READY; the local bankroll stays 500, so tournament
		// play doesn't change it.
		int score = SlotScene.Value(output[ready], "creditsIn");
		Assert.True(score > 0);
		Assert.True(Shown("Spins Remaining 0") && Shown(score.ToString()));
		Assert.Equal(500, PersistentData.getBankroll());
		Assert.All(output.Where(line => line.StartsWith("[event] PAYOUT")), line => Assert.Contains("bDreamWorldOdds=False", line));	// the game scene's odds

		PlayerLoop.Click(512, 443);
		PlayerLoop.Wait(0.1f);
		// Exactly one score must exist for this tournament and user, equal to the final credits.
		Assert.Equal(score, server.Scores.Single(s => s.TournamentId == 5 && s.UserId == user.Id).Value);
		Assert.Contains("[level] TournamentsMenu loaded", output);
		Assert.Equal(500, user.Bankroll);
	}

	[Fact]
	public void AnEntryFeeAboveTheBankrollIsNotTaken()
	{
		User user = Register(400);
		LevelLoader.Load(Game, "inTournament", true, "tournamentId", 1);	// $5
		PlayerLoop.Wait(0.1f);
		// A bankroll of 400 is below the fee, so nothing is taken and no delta is pending, yet the
		// 50 spins are still offered.
		Assert.True(Shown("Spins Remaining 50"));
		Assert.Equal(400, PersistentData.getBankroll());
		Assert.Equal(0, PersistentData.getBankDelta());
		Assert.Equal(400, user.Bankroll);
	}

	[Fact]
	public void TheTestingControllerKeepsTheBetsUnderTheLevelsNameAndCashesOutOnQuit()
	{
		// StartScene gives a fresh output list and an empty PlayerPrefs file.
		output = EngineTests.StartScene("Testing");
		PlayerLoop.Click(396, 673);
		PlayerLoop.Click(396, 673);	// two lines
		// The bet is saved under the scene's name at once; the stored string must equal the Base64
		// of a fixed eight-byte array.
		Assert.Equal(Convert.ToBase64String(new byte[] { 2, 0, 0, 0, 5, 0, 0, 0 }), PlayerPrefs.GetString("TestingTestSave"));

		Scenes.Start("Testing");	// the same PlayerPrefs
		FiveReelSlotGame game = GameObject.Find("Testing").GetComponent<FiveReelSlotGame>();
		// Starting the scene again reads the saved bet back: two lines.
		Assert.Equal(2, (int)SlotScene.Field(game, "m_iPaylinesBetCount"));
		Spin();	// asks for money: 5000 credits
		Assert.Equal(5000, (int)SlotScene.Field(game, "m_iCredits"));
		// Quitting cashes out: DO_CASHOUT is the last line and the credits are back to 0.
		PlayerLoop.Quit();
		Assert.Equal("[event] DO_CASHOUT", output.Last());
		Assert.Equal(0, (int)SlotScene.Field(game, "m_iCredits"));
	}
}
