/*
 * Runs the Hex scene to check how the hex family counts symbols and how it pays and draws a forced
 * winning spin. StartHex seeds Random, starts the scene with fresh output and PlayerPrefs, finds
 * the ExampleHexGame and waits for it to settle. Tests then set private fields through
 * SlotScene.Field, spin, and inspect events, the last frame's draws and the credits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The hex slot family (PhantomHexSlotGame on HexSlotReels) through the example host's Hex scene.
public class HexGameTests
{
	const int RUBY = ExampleHexGame.HEX_SYMBOL_RUBY, PEARL = ExampleHexGame.HEX_SYMBOL_PEARL;

	List<string> output;
	ExampleHexGame game;

	void StartHex()
	{
		UnityEngine.Random.seed = 7;
		output = EngineTests.StartScene("Hex");
		game = GameObject.Find("Hex").GetComponent<ExampleHexGame>();
		PlayerLoop.Wait(0.1f);
	}

	[Fact]
	public void SymbolsAreCountedOnTheVisibleCellsOfEachHexReel()
	{
		StartHex();
		// Every row 0 to 5 of every reel is set to pearl, yet the counts are 3, 4, 5, 4, 3: only
		// each reel's visible cells count, 19 in all.
		SlotReel[] reels = (SlotReel[])SlotScene.Field(game, "slotReels");
		foreach (SlotReel reel in reels)
		{
			for (int row = 0; row < 6; row++)
				reel.SetSymbolType(row, PEARL);
		}
		Assert.Equal(new[] { 3, 4, 5, 4, 3 }, Enumerable.Range(0, 5).Select(r => game.GetNumberOfSymbolsOnReel(r, PEARL, false)));
	}

	[Fact]
	public void SetStopsWinTheFirstHexPaylineWhichIsShownDimmedBoxedAndPaid()
	{
		StartHex();
		SlotScene.Spin(SlotTypes.PHANTOM_HEX);
		// The first spin brings 5000 credits with bDreamWorld true, unlike the game scene's false.
		Assert.Contains("[event] INSERT_MONEY credits=5000 denom=0 bDreamWorld=True bIsDelta=True", output);

		// rubies on rows 2, 2, 1, 2, 2: the first hex payline
		SlotScene.Field(game, "iCheatSymbols", new[] { 8, 4, 6, 7, 8 });
		// Setting the flag after the stops makes the next spin land on them.
		SlotScene.Field(game, "bShouldNextSpinBeCheat", true);
		int start = output.Count;
		SlotScene.Spin(SlotTypes.PHANTOM_HEX);
		SlotScene.WaitFor(output, "[event] PAYOUT", start);
		PlayerLoop.Frame();

		WinningLineInfo first = ((PhantomArrayList<WinningLineInfo>)SlotScene.Field(game, "currentWinningLines"))[0];
		Assert.Equal(new[] { 0, 5, RUBY, 250 }, new[] { first.paylineIndex, first.winningSymbolCount, first.GetWinningSymbol(), first.creditsWon });
		List<DrawRecord> draws = PlayerLoop.LastFrameDraws;
		Assert.Contains(ScreenText.Lines(draws), line => line.StartsWith("text \"Line 1 Pays 250\""));

		// the 19 cells less the line's 5 are dimmed; the line's cells are boxed where the hex layout puts them
		Assert.Equal(14, draws.Count(d => d.texture == "dimHexOverlay"));
		int[] rows = { 2, 2, 1, 2, 2 };
		for (int reel = 0; reel < 5; reel++)
		{
			PhantomPoint p = SlotUtilityFunctions.GetSymbolMidPosition(reel, rows[reel], SlotTypes.PHANTOM_HEX);
			Vector2 mid = new Vector2(p.x * Screen.width, p.y * Screen.height);
			// Each cell's midpoint is scaled from screen fractions to pixels and must fall inside
			// a pay box and outside every dim overlay.
			Assert.Contains(draws, d => d.texture == "payboxTexture" && d.rect.Contains(mid));
			Assert.DoesNotContain(draws, d => d.texture == "dimHexOverlay" && d.rect.Contains(mid));
		}
		// the first skittle lights up, the other 35 stay faint
		Assert.Equal(35, draws.Count(d => d.texture == "skittleTilemap" && d.color.a < 0.5f));

		SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", start);
		// Reads creditsPaid by splitting on the key and taking everything up to the next space.
		int paid = output.Skip(start).Where(line => line.StartsWith("[event] PAYOUT")).Sum(line => int.Parse(line.Split("creditsPaid=")[1].Split(' ')[0]));
		Assert.True(paid >= 250);
		// Credits end at 5000, less the 36 taken for the spin, plus every payout, which includes
		// at least the 250 line.
		Assert.Equal(5000 - 36 + paid, (int)SlotScene.Field(game, "m_iCredits"));
	}
}
