using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The converted slot family (PhantomFiveReelConvertedSlotGame) through the host's example game: the bonus kinds
// it queues and runs, its credit counter loop and check after every pay, its free spins, and its helper classes on
// simulated time. The test class derives from the family only to name the family's protected helper classes.
public class ConvertedGameTests : PhantomFiveReelConvertedSlotGame
{
	// The example game with the family's other bonus kinds asked for by the test: each round runs once and hands
	// back as a maker's round does; the family's protected parts in reach
	public class Probe : ExampleConvertedGame
	{
		public bool bOnReels, bSecondScreen, bPostPayout;
		public List<string> rounds = new List<string>();

		public override bool NeedToDoOnReelsBonus() { return bOnReels; }
		public override bool NeedToDoSecondScreenBonus() { return bSecondScreen; }
		public override bool NeedToDoPostPayoutBonus() { return bPostPayout; }
		public override void InitOnReelsSpecial() { rounds.Add("init on reels"); }
		public override void InitSecondScreenBonus() { rounds.Add("init second screen"); }
		protected override void InitPostPayoutBonus() { rounds.Add("init post payout"); }
		public override void UpdateOnReelsSpecial() { rounds.Add("update on reels"); bOnReels = false; CheckPostOnReelsSpecialStatus(); }
		public override void UpdateSecondScreenBonus() { rounds.Add("update second screen"); bSecondScreen = false; CheckPostSecondScreenBonusStatus(); }
		public override void UpdatePostPayoutBonus() { rounds.Add("update post payout"); bPostPayout = false; CheckPayoutStatus(); }

		public List<BonusInformation> PrePay() { return Queue(AddPrePayBonusRoundsToQueue); }
		public List<BonusInformation> PostPay() { return Queue(AddPostPayBonusRoundsToQueue); }

		static List<BonusInformation> Queue(Action<PhantomArrayList<BonusInformation>> add)
		{
			PhantomArrayList<BonusInformation> queue = new PhantomArrayList<BonusInformation>();
			add(queue);
			return Enumerable.Range(0, queue.Size()).Select(i => queue[i]).ToList();
		}

		// rows 1..3 top to bottom, reels left to right
		public void SetWindow(int[,] rows)
		{
			for (int reel = 0; reel < 5; reel++)
				for (int row = 1; row <= 3; row++)
					slotReels[reel].SetSymbolType(row, rows[row - 1, reel]);
		}

		public GameStates State { get { return m_eGameState; } }
		public int Credits { get { return m_iCredits; } }
		public int CounterLoopState { get { return m_CreditCounterLoop.eState; } }
		public List<WinningLineInfo> WinningLines { get { return Enumerable.Range(0, currentWinningLines.Size()).Select(i => currentWinningLines[i]).ToList(); } }
		public List<WinningLineInfo> WinningLinesVectorRead { get { return Enumerable.Range(0, videoSlotWinningLinesVector.size()).Select(i => videoSlotWinningLinesVector.at(i)).ToList(); } }
	}

	class Near : IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return Math.Abs(a - b) < 0.01f; }
		public int GetHashCode(float f) { return 0; }
	}

	const int TEN = ExampleConvertedGame.EXAMPLE_SYMBOL_TEN, ACE = ExampleConvertedGame.EXAMPLE_SYMBOL_ACE,
		FREE = ExampleConvertedGame.EXAMPLE_SYMBOL_FREE_SPIN;

	List<string> output = new List<string>();

	Probe StartProbe()
	{
		UnityEngine.Random.seed = 11;
		PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		PlayerLoop.Reset();
		PlayerLoop.Output = output.Add;
		PlayerLoop.SceneBuilder = name => () => {
			SlotEventPrinter.Attach();
			GameObject go = new GameObject(name);
			go.AddComponent<TestingGameController>();
			Scenes.SlotArt(go.AddComponent<Probe>());
		};
		PlayerLoop.LoadScene("Probe");
		PlayerLoop.Wait(0.1f);
		return GameObject.Find("Probe").GetComponent<Probe>();
	}

	List<string> Events(int from, string prefix)
	{
		return output.Skip(from).Where(line => line.StartsWith("[event] " + prefix)).ToList();
	}

	[Fact]
	public void BonusKindsAreChosenFreeSpinsFirstThenOnReelsThenSecondScreenAndEveryPayIsChecked()
	{
		Probe game = StartProbe();
		game.SetWindow(new int[,] { { TEN, FREE, TEN, TEN, TEN }, { TEN, TEN, FREE, TEN, TEN }, { ACE, ACE, ACE, FREE, ACE } });
		game.bOnReels = game.bSecondScreen = true;
		BonusInformation freeSpins = game.PrePay().Single();
		Assert.Equal(new object[] { BonusRoundTasks.FREE_SPINS, CONVERTED_BONUS_TYPE_FREESPINS, ExampleConvertedGame.EXAMPLE_FREE_SPINS_AWARDED, 3 },
			new object[] { freeSpins.eTaskType, freeSpins.iUniqueID, freeSpins.iFreeSpinCount, freeSpins.line.GetSymbolsOfInterestCount() });

		game.SetWindow(new int[,] { { TEN, TEN, TEN, TEN, TEN }, { TEN, TEN, TEN, TEN, TEN }, { ACE, ACE, ACE, FREE, ACE } });
		Assert.Equal(CONVERTED_BONUS_TYPE_ONREELS, game.PrePay().Single().iUniqueID);
		game.bOnReels = false;
		BonusInformation secondScreen = game.PrePay().Single();
		Assert.Equal(new object[] { BonusRoundTasks.BONUS, CONVERTED_BONUS_TYPE_SECONDSCREEN }, new object[] { secondScreen.eTaskType, secondScreen.iUniqueID });
		game.bSecondScreen = false;
		Assert.Empty(game.PrePay());

		// after every pay: the check, at once and with no line to show
		BonusInformation check = game.PostPay().Single();
		Assert.Equal(new object[] { BonusRoundTasks.BONUS, CONVERTED_BONUS_TYPE_CHECKPOSTPAY, 0f, false },
			new object[] { check.eTaskType, check.iUniqueID, check.fTimeToShowTriggered, check.bNeedsToShowPaylineInfo });
	}

	[Fact]
	public void EachBonusKindRunsItsRoundInTurnAndHandsBackToTheGame()
	{
		Probe game = StartProbe();
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		game.bOnReels = game.bSecondScreen = game.bPostPayout = true;
		int start = output.Count;
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", start);

		// the on-reels round hands on to the second screen before the pay; the check after the pay finds the
		// post-payout round
		Assert.Equal(new[] { "init on reels", "update on reels", "init second screen", "update second screen", "init post payout", "update post payout" }, game.rounds);
		Assert.Equal(new[] { CONVERTED_BONUS_TYPE_ONREELS, CONVERTED_BONUS_TYPE_SECONDSCREEN, CONVERTED_BONUS_TYPE_CHECKPOSTPAY, CONVERTED_BONUS_TYPE_POSTPAYOUT },
			Events(start, "BONUS_ENDED").Select(line => SlotScene.Value(line, "bonusID")));
		int spinEnded = output.FindIndex(start, line => line == "[event] SPIN_ENDED");
		Assert.InRange(spinEnded, output.FindIndex(start, line => line.EndsWith("bonusID=0")), output.FindIndex(start, line => line.EndsWith("bonusID=4")));
		Assert.Equal(GameStates.PLACING_BETS, game.State);
	}

	[Fact]
	public void ASpinIsPaidWithTheFamilysCounterLoopAndItsCheckHandsBack()
	{
		Probe game = StartProbe();
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		Assert.Equal(5000, game.Credits);
		PlayerLoop.Key(KeyCode.Alpha4);
		int start = output.Count;
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		SlotScene.WaitFor(output, "[event] LINE_PAY", start);
		PlayerLoop.Frame();

		// while the pay counts, the family's loop plays; its winning lines vector reads the game's lines
		Assert.Equal(GameStates.SHOWING_PAYOUTS, game.State);
		Assert.Equal(VIDEO_SLOT_CREDIT_COUNTER_LOOPING, game.CounterLoopState);
		AudioSource loop = GameObject.Find("CreditCounter").GetComponent<AudioSource>();
		Assert.True(loop.isPlaying && loop.loop);
		Assert.Equal(game.WinningLines, game.WinningLinesVectorRead);
		Assert.Contains(game.WinningLines, line => line.paylineIndex == 0 && line.GetWinningSymbol() == ACE && line.winningSymbolCount == 5 && line.creditsWon == 200);
		int won = game.WinningLines.Sum(line => line.creditsWon);

		int ready = SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", start);
		// the loop plays on to its next beat, then fades out
		PlayerLoop.Wait(0.5f);
		Assert.Equal(VIDEO_SLOT_CREDIT_COUNTER_IDLE, game.CounterLoopState);
		Assert.False(loop.isPlaying);
		Assert.Equal(won, SlotScene.Value(Events(start, "PAYOUT").Single(), "creditsPaid"));
		Assert.Equal(5000 - 25 + won, game.Credits);
		Assert.Equal(new[] { "[event] SPIN_ENDED", "[event] BONUS_STARTED bHideHUDItems=True" }, output.Skip(start).SkipWhile(line => line != "[event] SPIN_ENDED").Take(2));
		Assert.EndsWith("bonusID=" + CONVERTED_BONUS_TYPE_CHECKPOSTPAY, Events(start, "BONUS_ENDED").Single());
		Assert.Equal(game.Credits, SlotScene.Value(output[ready], "creditsIn"));
	}

	[Fact]
	public void TheExamplesFreeSpinSymbolsStartFreeSpinsThatEndWithTheirTotalPaid()
	{
		UnityEngine.Random.seed = 5;
		output = EngineTests.StartScene("Converted");
		PlayerLoop.Wait(0.1f);
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		PlayerLoop.Key(KeyCode.Alpha7);
		SlotScene.Spin(SlotTypes.UNITY_5X3);
		int started = SlotScene.WaitFor(output, "[event] FREE_SPINS_STARTED", 0);
		int ended = SlotScene.WaitFor(output, "[event] FREE_SPINS_ENDED", started);
		int ready = SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", ended);

		Assert.Equal(ExampleConvertedGame.EXAMPLE_FREE_SPINS_AWARDED, output.Skip(started).Take(ended - started).Count(line => line.EndsWith("bFreeSpin=True")));
		// each free spin is checked after its pay too
		Assert.Equal(ExampleConvertedGame.EXAMPLE_FREE_SPINS_AWARDED + 1, Events(0, "BONUS_ENDED").Count(line => line.EndsWith("bonusID=4")));
		int total = SlotScene.Value(output[ended], "creditsPaid");
		List<string> payouts = Events(0, "PAYOUT");
		Assert.Equal(total, SlotScene.Value(payouts.Last(), "creditsPaid"));
		Assert.True(total > 0);
		Assert.Equal(5000 - 25 + payouts.Sum(line => SlotScene.Value(line, "creditsPaid")), SlotScene.Value(output[ready], "creditsIn"));
	}

	[Fact]
	public void AMovingTextureReachesItsPlaceScaleFadeAndTurnAtTheirTimes()
	{
		PlayerLoop.Reset();
		PlayerLoop.Output = output.Add;
		DrawUtils.UnSetClipRect();
		DrawUtils.SetStretchMode(StretchMode.NONE);
		PhantomMovingTexture texture = new PhantomMovingTexture();
		texture.InitForTexture(new PhantomTexture(new Texture2D(64, 64) { name = "banner" }, 0.1f, 0.1f));
		texture.SnapToLocation(0.25, 0.5);
		float fStart = -1f;
		new GameObject("runner").AddComponent<PhantomLayerTests.Runner>().onUpdate = () => {
			if (fStart < 0f)
			{
				fStart = PhantomUtil.PhantomGetTimeMS();
				texture.Move(0.75f, 0.5f, 500f);
				texture.Scale(1f, 2f, 500f);
				texture.Rotate(0f, 90f, 500f, 1);
				texture.FadeInAndOut(0f, 1f, 200f, 300f, 500f);
			}
			texture.Update();
			texture.Draw();
		};
		PlayerLoop.Frame();

		PlayerLoop.Wait(0.25f);
		Assert.InRange(texture.m_pPosition.x, 0.49f, 0.51f);
		Assert.InRange(texture.GetScale(), 1.49f, 1.51f);
		Assert.InRange(texture.GetRotDegree(), 44f, 46f);
		Assert.Equal(1f, texture.GetFadeLevel());
		Assert.True(texture.IsMovingRotatingScalingOrFading());

		// at 500 ms all but the fade out are there; the draw shows them
		while (PhantomUtil.PhantomGetTimeMS() - fStart < 500f)
			PlayerLoop.Frame();
		PlayerLoop.Frame();
		Assert.Equal(new[] { 0.75f, 0.5f, 2f, 90f }, new[] { texture.m_pPosition.x, texture.m_pPosition.y, texture.GetScale(), texture.GetRotDegree() });
		Assert.False(texture.m_bMoving);
		DrawRecord draw = PlayerLoop.LastFrameDraws.Single(d => d.texture == "banner");
		Assert.Equal(new[] { 204.8f, 153.6f, 90f }, new[] { draw.rect.width, draw.rect.height, draw.rotation }, new Near());

		// faded in over 200 ms and held for 300 (each from the frame that saw the last end): it fades out over
		// 500 ms and is done a frame or two after 1000 ms, not before
		Assert.True(texture.IsDoingFadeInFadeOut());
		while (PhantomUtil.PhantomGetTimeMS() - fStart < 1000f)
			PlayerLoop.Frame();
		Assert.True(texture.GetFadeLevel() > 0f);
		PlayerLoop.Wait(0.05f);
		Assert.Equal(0f, texture.GetFadeLevel());
		Assert.False(texture.IsMovingRotatingScalingOrFading());
		Assert.DoesNotContain(PlayerLoop.LastFrameDraws, d => d.texture == "banner");
	}

	[Theory]
	[InlineData(0f, 90f, 0)]
	[InlineData(90f, 0f, 0)]
	[InlineData(0f, 90f, 2)]
	[InlineData(90f, 0f, 2)]
	public void ARotateAndReturnGoesOutAndBackEachTime(float fFrom, float fTo, int nTimes)
	{
		PlayerLoop.Reset();
		PhantomMovingTexture texture = new PhantomMovingTexture();
		float fStart = PhantomUtil.PhantomGetTimeMS();
		texture.RotateAndReturn(fFrom, fTo, 400f, nTimes);
		// out and back take 200 ms each (each leg starts on the frame that saw the last one end): at 700 ms the
		// texture is on its second way back
		while (PhantomUtil.PhantomGetTimeMS() - fStart < 700f)
		{
			PlayerLoop.Frame();
			texture.Update();
		}
		Assert.InRange(Math.Abs(texture.GetRotDegree() - fFrom), 30f, 75f);
	}

	[Fact]
	public void AMoveAtAVelocityTakesItsDistanceOverThatSpeed()
	{
		PlayerLoop.Reset();
		MoveableItem item = new MoveableItem();
		item.SnapToLocation(0.1f, 0.2f);
		item.MoveV(0.4f, 0.6f, 0.25f);		// 0.5 away at 0.25 a second: two seconds
		PlayerLoop.Wait(1f);
		item.Update();
		Assert.InRange(item.GetPctToDestination(), 0.49f, 0.51f);
		Assert.InRange(item.m_pPosition.x, 0.24f, 0.26f);
		PlayerLoop.Wait(1.02f);
		item.Update();
		Assert.Equal(new[] { 0.4f, 0.6f }, new[] { item.m_pPosition.x, item.m_pPosition.y });
		Assert.False(item.m_bMoving);
	}
}
