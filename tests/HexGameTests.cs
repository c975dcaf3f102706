using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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

	object Field(string name, object value = null)
	{
		for (Type t = game.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f == null)
				continue;
			if (value != null)
				f.SetValue(game, value);
			return f.GetValue(game);
		}
		throw new ArgumentException(name);
	}

	static void PressSpin()
	{
		PhantomRect r, mo, oc;
		SlotUtilityFunctions.GetSpinButtonRects(out r, out mo, out oc, SlotTypes.PHANTOM_HEX);
		PlayerLoop.Click((r.x + r.w / 2) * Screen.width, (r.y + r.h / 2) * Screen.height);
	}

	[Fact]
	public void SymbolsAreCountedOnTheVisibleCellsOfEachHexReel()
	{
		StartHex();
		SlotReel[] reels = (SlotReel[])Field("slotReels");
		foreach (SlotReel reel in reels)
		{
			for (int row = 0; row < 6; row++)
				reel.SetSymbolType(row, PEARL);
		}
		Assert.Equal(new[] { 3, 4, 5, 4, 3 }, Enumerable.Range(0, 5).Select(r => game.GetNumberOfSymbolsOnReel(r, PEARL, false)));
		Assert.Equal(new[] { 3, 4, 5, 4, 3 }, reels.Select(r => r.GetSymbolCountOnReel(PEARL)));
	}

	[Fact]
	public void SetStopsWinTheFirstHexPaylineWhichIsShownDimmedBoxedAndPaid()
	{
		StartHex();
		PressSpin();
		Assert.Contains("[event] INSERT_MONEY credits=5000 denom=0 bDreamWorld=True bIsDelta=True", output);

		// rubies on rows 2, 2, 1, 2, 2: the first hex payline
		Field("iCheatSymbols", new[] { 8, 4, 6, 7, 8 });
		Field("bShouldNextSpinBeCheat", true);
		int start = output.Count;
		PressSpin();
		while (!output.Skip(start).Any(line => line.StartsWith("[event] PAYOUT")))
			PlayerLoop.Frame();
		PlayerLoop.Frame();

		WinningLineInfo first = ((PhantomArrayList<WinningLineInfo>)Field("currentWinningLines"))[0];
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
			Assert.Contains(draws, d => d.texture == "payboxTexture" && d.rect.Contains(mid));
			Assert.DoesNotContain(draws, d => d.texture == "dimHexOverlay" && d.rect.Contains(mid));
		}
		// the first skittle lights up, the other 35 stay faint
		Assert.Equal(35, draws.Count(d => d.texture == "skittleTilemap" && d.color.a < 0.5f));

		while (!output.Skip(start).Any(line => line.StartsWith("[event] READY_FOR_NEW_SPIN")))
			PlayerLoop.Frame();
		int paid = output.Skip(start).Where(line => line.StartsWith("[event] PAYOUT")).Sum(line => int.Parse(line.Split("creditsPaid=")[1].Split(' ')[0]));
		Assert.True(paid >= 250);
		Assert.Equal(5000 - 36 + paid, (int)Field("m_iCredits"));
	}
}
