using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Spirit Wolf's features in the example's testing scene: free spins (twin reels, linked reels) and the collapse
// bonus with its sticky wilds.
public class SpiritWolfTests
{
	const int BEAR = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_BEAR, BONUS = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_BONUS,
		CHIEF = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_CHIEF, EAGLE = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_EAGLE,
		ELK = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_ELK, FOX = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_FOX,
		OWL = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_OWL, MASK = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_SPIRIT_MASK,
		WILD = SpiritWolfSlotGame.SPIRIT_WOLF_SYMBOL_WILD;
	const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	List<string> output;
	SpiritWolfSlotGame game;
	SlotReel[] reels;

	void StartTesting()
	{
		UnityEngine.Random.seed = 7;
		output = EngineTests.StartScene("Testing");
		game = GameObject.Find("Testing").GetComponent<SpiritWolfSlotGame>();
		reels = (SlotReel[])SlotScene.Field(game, "slotReels");
		PlayerLoop.Wait(0.1f);
		SlotScene.Spin(SlotTypes.UNITY_5X3);	// asks for money: the testing controller puts 5000 in
	}

	// the symbols on show, rows 1..3 top to bottom, reels left to right
	int[,] Window()
	{
		int[,] rows = new int[3, 5];
		for (int reel = 0; reel < 5; reel++)
			for (int row = 1; row <= 3; row++)
				rows[row - 1, reel] = reels[reel].GetReelSymbol(row);
		return rows;
	}

	int[] Column(int reel)
	{
		return new[] { reels[reel].GetReelSymbol(1), reels[reel].GetReelSymbol(2), reels[reel].GetReelSymbol(3) };
	}

	[Fact]
	public void ThreeFourOrFiveBonusSymbolsGiveFiveTenOrFifteenFreeSpins()
	{
		StartTesting();
		MethodInfo addPrePay = typeof(SpiritWolfSlotGame).GetMethod("AddPrePayBonusRoundsToQueue", ALL);
		List<int> spins = new List<int>();
		for (int bonuses = 2; bonuses <= 5; bonuses++)
		{
			for (int reel = 0; reel < 5; reel++)
			{
				reels[reel].SetSymbolType(1, OWL);
				reels[reel].SetSymbolType(2, reel < bonuses ? BONUS : EAGLE);
				reels[reel].SetSymbolType(3, ELK);
			}
			PhantomArrayList<BonusInformation> queue = new PhantomArrayList<BonusInformation>();
			addPrePay.Invoke(game, new object[] { queue });
			spins.Add(queue.Size() == 0 ? 0 : queue[0].iFreeSpinCount);
			if (queue.Size() > 0)
				Assert.Equal(bonuses, queue[0].line.GetSymbolsOfInterestCount());
		}
		Assert.Equal(new[] { 0, 5, 10, 15 }, spins);
	}

	[Fact]
	public void FreeSpinsTwinReelsOneAndTwoLinkFiveToFourOnSpiritMasksAndEndWithTheTotalOnTheNormalStrips()
	{
		StartTesting();
		// the normal odds, whose free spin strips carry spirit masks on reels 4 and 5; then five bonus symbols
		PlayerLoop.Key(KeyCode.O);
		int[][] normalStrips = reels.Select(r => (int[])r.iReelStrip.Clone()).ToArray();
		PlayerLoop.Key(KeyCode.Alpha1);
		int start = output.Count;
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		SlotScene.WaitFor(output, "[sound] SWBonus plays", start);
		PlayerLoop.Wait(1);
		Assert.Equal(GameStates.SHOWING_FREE_SPINS_TRIGGERED, (GameStates)SlotScene.Field(game, "m_eGameState"));
		// the logo's spins remaining show the spins won while the trigger is shown
		List<string> screen = ScreenText.Lines(PlayerLoop.LastFrameDraws);
		Assert.Contains(screen, line => line.StartsWith("text \"15\" font=dashboardFontTexture"));
		Assert.Contains(screen, line => line.StartsWith("text \"15 Free Spins Won!\""));

		// the first free spin: reel 2 runs on reel 1's strip and stops where it stops
		int first = SlotScene.WaitFor(output, "[event] SPIN_STARTED linesPlayed=20 creditsPerLine=5 bFreeSpin=True", start);
		// before that the triggering spin was paid and collapsed as the paid spin it is
		List<string> trigger = output.GetRange(start, SlotScene.WaitFor(output, "[event] FREE_SPINS_STARTED", start) - start);
		Assert.Contains(trigger, line => line.StartsWith("[event] PAYOUT") && line.EndsWith("bDoingFreeSpins=False bPaidForSpin=True"));
		Assert.Contains(trigger, line => line.StartsWith("[event] BONUS_ENDED") && line.EndsWith("bonusID=1"));
		Assert.Equal(14, (int)SlotScene.Field(game, "m_iNumberOfFreeSpins"));
		int credits = (int)SlotScene.Field(game, "m_iCredits");
		PlayerLoop.Key(KeyCode.Alpha9);	// the next free spin lands spirit masks on reels 4 and 5
		SlotScene.WaitFor(output, "[event] SPIN_ENDED", first);
		Assert.Equal(reels[0].iReelStrip, reels[1].iReelStrip);
		Assert.Equal(reels[0].iFinalReelStop, reels[1].iFinalReelStop);
		Assert.Equal(Column(0), Column(1));
		Assert.Equal(-1, ((int[])SlotScene.Field(game, "m_iLinkedReels"))[4]);

		// the masks on reels 4 and 5 link reel 5 to reel 4 and turn into wolves on every strip
		int linked = SlotScene.WaitFor(output, "[event] BONUS_ENDED creditsPaid=0 denom=0 bDreamWorldOdds=False bDoingFreeSpins=True bonusID=2", first);
		Assert.Equal(3, ((int[])SlotScene.Field(game, "m_iLinkedReels"))[4]);
		Assert.DoesNotContain(reels, r => r.iReelStrip.Contains(MASK));
		Assert.Equal(Column(3), Column(4));
		SlotScene.WaitFor(output, "[event] SPIN_ENDED", SlotScene.WaitFor(output, "[event] SPIN_STARTED", linked));
		Assert.Equal(reels[3].iFinalReelStop, reels[4].iFinalReelStop);
		Assert.Equal(Column(3), Column(4));
		Assert.Equal(Column(0), Column(1));

		// the last free spin done, the total is paid, the win meter shows it and the normal strips are back, unlinked
		int ended = SlotScene.WaitFor(output, "[event] FREE_SPINS_ENDED", linked);
		SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", ended);
		int total = int.Parse(output[ended].Split(' ')[2].Substring("creditsPaid=".Length));
		Assert.Single(output.GetRange(first, ended - first), line => line.StartsWith("[event] PAYOUT"));
		Assert.Equal(total, (int)SlotScene.Field(game, "m_iWinAmount"));
		Assert.Equal(0, (int)SlotScene.Field(game, "m_i64FreeSpinWinAmount"));	// the next free spins count from nothing
		Assert.Equal(credits + total, (int)SlotScene.Field(game, "m_iCredits"));
		Assert.Equal(normalStrips, reels.Select(r => r.iReelStrip));
		Assert.All((int[])SlotScene.Field(game, "m_iLinkedReels"), link => Assert.Equal(-1, link));
	}

	[Fact]
	public void AWinCollapsesRefillsFromAboveAndTheStripAndPaysAgainTheStuckWildDoublingItsLineUntilNothingPays()
	{
		StartTesting();
		// reels of one filler symbol each, the window below at stop 0 (rows 1..3 are strip places 1..3)
		int[] fillers = { OWL, EAGLE, BEAR, OWL, EAGLE };
		int[,] landed = {
			{ BEAR, EAGLE, ELK, OWL, EAGLE },
			{ FOX, WILD, FOX, CHIEF, ELK },
			{ CHIEF, ELK, EAGLE, ELK, OWL } };
		for (int reel = 0; reel < 5; reel++)
		{
			int[] strip = Enumerable.Repeat(fillers[reel], 64).ToArray();
			for (int row = 1; row <= 3; row++)
				strip[row] = landed[row - 1, reel];
			reels[reel].InitReelStrip(strip, 64);
		}
		SlotScene.Field(game, "iCheatSymbols", new int[5]);
		SlotScene.Field(game, "bShouldNextSpinBeCheat", true);
		int start = output.Count;
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		// the middle line pays three foxes (the wild standing in), 20 x 5; from now on only fillers fall in
		SlotScene.WaitFor(output, "[event] PAYOUT creditsPaid=100 creditsBet=100 denom=0 bDreamWorldOdds=True bDoingFreeSpins=False bPaidForSpin=True", start);
		Assert.Equal(landed, Window());
		for (int reel = 0; reel < 5; reel++)
			reels[reel].iReelStrip = Enumerable.Repeat(fillers[reel], 64).ToArray();

		// the foxes shatter, the bear above the first drops into its place, a filler falls on each; the wild stays
		// stuck: bear, wild, bear on line 18 pay 30 x 5, doubled by the wild, and that payout is no paid spin
		int again = SlotScene.WaitFor(output, "[event] PAYOUT creditsPaid=300 creditsBet=100 denom=0 bDreamWorldOdds=True bDoingFreeSpins=False bPaidForSpin=False", start);
		Assert.Equal(new int[,] {
			{ OWL, EAGLE, BEAR, OWL, EAGLE },
			{ BEAR, WILD, ELK, CHIEF, ELK },
			{ CHIEF, ELK, EAGLE, ELK, OWL } }, Window());

		// the bears shatter in turn, the wild's charge rises to 2, and the window then pays nothing: the spin is over
		int ready = SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", again);
		Assert.Equal(new int[,] {
			{ OWL, EAGLE, BEAR, OWL, EAGLE },
			{ OWL, WILD, ELK, CHIEF, ELK },
			{ CHIEF, ELK, EAGLE, ELK, OWL } }, Window());
		Assert.Equal(2, (int)typeof(SpiritWolfSlotGame).GetMethod("GetStickyWildChargeValue", ALL).Invoke(game, new object[] { 1, 2 }));
		Assert.Equal(3, output.Skip(start).Count(line => line.StartsWith("[event] BONUS_STARTED")));
		Assert.Equal(2, output.Skip(start).Count(line => line.StartsWith("[event] PAYOUT")));
		Assert.Equal(5000 - 100 + 100 + 300, Int32.Parse(output[ready].Split(' ')[2].Substring("creditsIn=".Length)));
	}
}
