/*
 * Plays the five-reel slot engine through the game's testing scene, with its randomness seeded so
 * that spins repeat. StartGame starts the scene and finds the FiveReelSlotGame component on the
 * object named after it; the tests then press screen buttons, set private fields or call private
 * methods by reflection, and check the "[event]" lines the game writes, in their order. Credits,
 * the reels and the winning lines are read straight from private fields, so assertions see the
 * engine's own state and not what is drawn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The slot engine (FiveReelSlotGame, GameController) with Spirit Wolf in the example's testing and game scenes.
public class SlotEngineTests
{
	/// <summary>
	/// Symbol ids named for the symbol grids the tests lay out by hand.
	/// </summary>
	const int BEAR = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_BEAR, ELK = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_ELK,
		FOX = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_FOX, MASK = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_SPIRIT_MASK,
		WILD = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_WILD, SCATTER = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_SCATTER;

	List<string> output;
	FiveReelSlotGame game;

	void StartGame(string scene)
	{
		// Seeded before the scene starts, so every draw of the run, reel stops included, comes out
		// the same each time.
		UnityEngine.Random.seed = 7;
		output = EngineTests.StartScene(scene);
		game = GameObject.Find(scene).GetComponent<FiveReelSlotGame>();
		PlayerLoop.Wait(0.1f);
	}

	/// <summary>
	/// Read afresh on each access, so each assertion sees the credits at that moment.
	/// </summary>
	int Credits { get { return (int)SlotScene.Field(game, "m_iCredits"); } }

	void Call(string method)
	{
		// Only non-public instance methods are found; a public name returns null and Invoke then
		// throws.
		typeof(FiveReelSlotGame).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(game, null);
	}

	List<string> Events(int from)
	{
		// Keeps the second word of each event line from index from on, its event name, so order
		// can be compared without the values.
		return output.Skip(from).Where(line => line.StartsWith("[event]")).Select(line => line.Split(' ')[1]).ToList();
	}

	// the symbols on show: rows 1..3 (top to bottom), reels left to right
	void SetWindow(int[,] rows)
	{
		SlotReel[] reels = (SlotReel[])SlotScene.Field(game, "slotReels");
		for (int reel = 0; reel < 5; reel++)
			for (int row = 1; row <= 3; row++)
				reels[reel].SetSymbolType(row, rows[row - 1, reel]);
	}

	[Fact]
	public void TestingSceneAsksForMoneyThenASpinPaysItsLineWinsIntoTheCreditsInOrder()
	{
		StartGame("Testing");
		// With no credits the first spin press asks for money, 5000 credits, instead of spinning.
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		Assert.Contains("[event] INSERT_MONEY credits=5000 denom=0 bDreamWorld=True bIsDelta=True", output);
		Assert.DoesNotContain(output, line => line.StartsWith("[event] SPIN_STARTED"));
		Assert.Equal(5000, Credits);

		// the cheat puts a bear on the middle row of every reel: five bears on line 1
		PlayerLoop.Key(KeyCode.Alpha0);
		int start = output.Count;
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		int ready = SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", start);
		Assert.Contains("[event] LINE_PAY symbolRank=1 symbolCount=5 bDoingFreeSpins=False", output);
		List<string> events = Events(start);
		int pays = events.IndexOf("LINE_PAY");
		Assert.True(events.IndexOf("SPIN_STARTED") < pays);
		Assert.Equal(new[] { "PAYOUT", "WINNING_SPIN", "SPIN_ENDED" }, events.SkipWhile(e => e == "LINE_PAY" || e == "SPIN_STARTED").Take(3));
		Assert.Equal("READY_FOR_NEW_SPIN", events.Last());
		int paid = output.Skip(start).Where(line => line.StartsWith("[event] PAYOUT")).Sum(line => SlotScene.Value(line, "creditsPaid"));
		Assert.True(paid >= 1500);
		Assert.Equal(5000 - 100 + paid, Credits);
		// The READY_FOR_NEW_SPIN line reports the credits the game then holds.
		Assert.Equal(Credits, SlotScene.Value(output[ready], "creditsIn"));

		// nobody listens to CASH_OUT here: nobody objects and the credits go
		SlotScene.Press(SlotUtilityFunctions.GetCashOutButtonRects, SlotTypes.UNITY_5X3);
		Assert.Equal(0, Credits);
		Assert.Equal(GameStates.INSERTING_MONEY, SlotScene.Field(game, "m_eGameState"));
	}

	[Fact]
	public void LineWinsCountFromTheLeftWithWildsAndScatterWinsPayAnywhere()
	{
		StartGame("Testing");
		SlotScene.Field(game, "m_iBetPerLine", 2);
		SetWindow(new int[,] {
			{ MASK, WILD, ELK, ELK, SCATTER },
			{ BEAR, WILD, BEAR, FOX, BEAR },
			{ SCATTER, BEAR, BEAR, SCATTER, BEAR } });
		((SlotReel[])SlotScene.Field(game, "slotReels"))[0].SetSymbolType(1, WILD);
		Call("DoPaylinePayouts");
		// The scatter win is added to the same list as the line wins, so the total below covers
		// both: 60 + 40 + 120 = 220.
		Call("SetScatterPayout");
		PhantomArrayList<WinningLineInfo> lines = (PhantomArrayList<WinningLineInfo>)SlotScene.Field(game, "currentWinningLines");
		// Copied into a List so LINQ can search it.
		List<WinningLineInfo> all = Enumerable.Range(0, lines.Size()).Select(i => lines[i]).ToList();

		// line 1 (middle row): bear, wild, bear, then a fox: three bears, 30 a line times 2
		WinningLineInfo middle = all.Single(l => l.paylineIndex == 0);
		Assert.Equal(new[] { BEAR, 3, 60 }, new[] { middle.GetWinningSymbol(), middle.winningSymbolCount, middle.creditsWon });
		// line 2 (top row): two wilds stand in for two elks: four elks, 20 times 2
		WinningLineInfo top = all.Single(l => l.paylineIndex == 1);
		Assert.Equal(new[] { ELK, 4, 40 }, new[] { top.GetWinningSymbol(), top.winningSymbolCount, top.creditsWon });
		// line 3 (bottom row) starts with a scatter: no line win however many bears follow
		Assert.DoesNotContain(all, l => l.paylineIndex == 2);
		Assert.True((bool)SlotScene.Field(game, "m_bNeedToPlayWinningWildSound"));

		// three scatters anywhere: 3 times the total bet (20 lines x 2)
		WinningLineInfo scatter = all.Single(l => l.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS);
		Assert.Equal(new[] { SCATTER, 3, 120, 3 }, new[] { scatter.GetWinningSymbol(), scatter.winningSymbolCount, scatter.creditsWon, scatter.GetSymbolsOfInterestCount() });
		Assert.Equal(all.Sum(l => l.creditsWon), (int)SlotScene.Field(game, "m_i64CreditsToPayout"));
	}

	[Fact]
	public void BetButtonsCycleAndNothingChangesWhileTheReelsSpin()
	{
		StartGame("Testing");
		// This first press only inserts the money; no reels turn yet.
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		int start = output.Count;
		SlotScene.Press(SlotUtilityFunctions.GetSelectLinesButtonRects, SlotTypes.UNITY_5X3);
		SlotScene.Press(SlotUtilityFunctions.GetSelectLinesButtonRects, SlotTypes.UNITY_5X3);
		SlotScene.Press(SlotUtilityFunctions.GetBetPerLineButtonRects, SlotTypes.UNITY_5X3);
		SlotScene.Press(SlotUtilityFunctions.GetBetPerLineButtonRects, SlotTypes.UNITY_5X3);
		Assert.Equal(new[] { "[event] CHANGE_PAYLINES_BET paylinesBet=1", "[event] CHANGE_PAYLINES_BET paylinesBet=2",
			"[event] CHANGE_COINS_BET coinsBet=1", "[event] CHANGE_COINS_BET coinsBet=2" },
			output.Skip(start).Where(line => line.StartsWith("[event] CHANGE")));

		// max bet: both to their maximum, then a spin
		SlotScene.Press(SlotUtilityFunctions.GetMaxBetButtonRects, SlotTypes.UNITY_5X3);
		// Max bet starts a spin at once with 20 lines of 5, the 100 credits taken from 5000 below.
		Assert.Contains("[event] SPIN_STARTED linesPlayed=20 creditsPerLine=5 bFreeSpin=False", output);
		start = output.Count;
		SlotScene.Press(SlotUtilityFunctions.GetBetPerLineButtonRects, SlotTypes.UNITY_5X3);
		SlotScene.Press(SlotUtilityFunctions.GetSelectLinesButtonRects, SlotTypes.UNITY_5X3);
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		// While the reels turn, the bet buttons and a second spin press raise no events and change
		// no credits.
		Assert.Empty(Events(start));
		Assert.Equal(5000 - 100, Credits);
	}

	[Fact]
	public void APayoutCountsIntoTheCreditsAndTheSpinButtonFinishesItAtOnce()
	{
		StartGame("Testing");
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		PlayerLoop.Key(KeyCode.Alpha0);
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		SlotScene.WaitFor(output, "[event] LINE_PAY", 0);
		// Read once the line win is found, when the full payout is known.
		int total = (int)SlotScene.Field(game, "m_i64CreditsToPayout");
		PlayerLoop.Wait(0.5f);
		// Half a second into the count the credits have risen but not yet reached 4900 plus the
		// total, and no PAYOUT has been raised.
		Assert.InRange(Credits, 4900 + 1, 4900 + total - 1);
		Assert.DoesNotContain(output, line => line.StartsWith("[event] PAYOUT"));

		// Pressed during the count, the spin button pays the rest at once and starts no new spin.
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		Assert.Contains(output, line => line.StartsWith("[event] PAYOUT creditsPaid=" + total + " "));
		Assert.Equal(4900 + total, Credits);
		Assert.Single(output, line => line.StartsWith("[event] SPIN_STARTED"));
	}

	[Fact]
	public void PaytablesOpenTurnPagesAndClose()
	{
		StartGame("Testing");
		SlotScene.Press(SlotUtilityFunctions.GetPayTablesButtonRects, SlotTypes.UNITY_5X3);
		PlayerLoop.Frame();
		Assert.Contains("[event] SHOW_PAYCHARTS", output);
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.texture == "payglass1Texture");
		for (int i = 0; i < 3; i++)
			SlotScene.Click(SlotUtilityFunctions.GetNextPaychartRect(SlotTypes.UNITY_5X3));
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.texture == "payglass3Texture");
		SlotScene.Click(SlotUtilityFunctions.GetPreviousPaychartRect(SlotTypes.UNITY_5X3));
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.texture == "payglass2Texture");
		SlotScene.Click(SlotUtilityFunctions.GetClosePaychartRect(SlotTypes.UNITY_5X3));
		Assert.Contains("[event] CLOSE_PAYCHARTS", output);
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.texture == "reelPlateTexture");
	}

	[Fact]
	public void ReelObjectsAndModularReelsLandOnTheirStopsAndReportEachLanding()
	{
		StartGame("Testing");
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		SlotReel[] reels = (SlotReel[])SlotScene.Field(game, "slotReels");
		for (int i = 0; i < 5; i++)
		{
			// Reels 0 to 2 become ReelObjects and reels 3 and 4 ModularSlotReels, each on the
			// original reel's strip and starting at position 0.
			SlotReel reel = i < 3 ? new ReelObject(i, 0, game, SlotUtilityFunctions.GetSymbolHeight(SlotTypes.UNITY_5X3)) : new ModularSlotReel(i, 0, game);
			reel.InitReelStrip(reels[i].iReelStrip, 64);
			reel.SetReelPosition(0);
			reels[i] = reel;
		}
		// The cheat stops are strip positions 5, 10, 20, 30 and 40 for the next spin.
		SlotScene.Field(game, "iCheatSymbols", new[] { 5, 10, 20, 30, 40 });
		SlotScene.Field(game, "bShouldNextSpinBeCheat", true);
		int start = output.Count;
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		SlotScene.WaitFor(output, "[event] SPIN_ENDED", start);
		Assert.Equal(5, output.Skip(start).Count(line => line == "[sound] SWReelStop plays SWReelStop"));
		// Row 1 of each ReelObject shows the strip entry one past its stop (6, 11, 21), while the
		// modular reels show the entry at their stop (30, 40).
		Assert.Equal(new[] { reels[0].iReelStrip[6], reels[1].iReelStrip[11], reels[2].iReelStrip[21], reels[3].iReelStrip[30], reels[4].iReelStrip[40] },
			Enumerable.Range(0, 5).Select(i => reels[i].GetReelSymbol(1)));
	}
}
