using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The 5x3 and 5x4 slot templates in the example's template scenes (testing controller, dream world strips).
public class TemplateTests
{
	List<string> output;
	FiveReelSlotGame game;
	SlotTypes type;

	// starts the scene; the first spin asks for money and the testing controller puts 5000 credits in
	void StartTemplate(string scene, SlotTypes slotType)
	{
		type = slotType;
		output = EngineTests.StartScene(scene);
		game = GameObject.Find(scene).GetComponent<FiveReelSlotGame>();
		PlayerLoop.Wait(0.1f);
		SlotScene.Spin(type);
		Assert.Contains("[event] INSERT_MONEY credits=5000 denom=0 bDreamWorld=True bIsDelta=True", output);
		Assert.Empty(PlayerLoop.Errors);	// Awake animates only the symbol animations that exist
	}

	// spins to the given reel stops and returns the pays, the payout and the credits after it
	List<string> SpinTo(params int[] stops)
	{
		SlotScene.Field(game, "iCheatSymbols", stops);
		SlotScene.Field(game, "bShouldNextSpinBeCheat", true);
		int start = output.Count;
		SlotScene.Spin(type);
		SlotScene.WaitFor(output, "[event] READY_FOR_NEW_SPIN", start, 60 * 60);
		return output.Skip(start).Where(line => line.StartsWith("[event] LINE_PAY") || line.StartsWith("[event] PAYOUT") ||
			line.StartsWith("[event] READY")).ToList();
	}

	[Fact]
	public void Template5x3PaysItsTableOnItsStrips()
	{
		StartTemplate("Template5x3", SlotTypes.UNITY_5X3);
		// the window: 7 8 6 6 8 / 2 4 3 1 1 / 4 WILD 4 7 8. Symbol 5 (id 4) three of a kind pays 10 a line credit:
		// line 3 (bottom row) through the wild and line 21 (3,2,3,2,3), 50 each at 5 a line; 25 lines bet, 125
		Assert.Equal(new[] {
			"[event] LINE_PAY symbolRank=4 symbolCount=3 bDoingFreeSpins=False",
			"[event] LINE_PAY symbolRank=4 symbolCount=3 bDoingFreeSpins=False",
			"[event] PAYOUT creditsPaid=100 creditsBet=125 denom=0 bDreamWorldOdds=True bDoingFreeSpins=False bPaidForSpin=True",
			"[event] READY_FOR_NEW_SPIN creditsIn=4975 denom=0" }, SpinTo(38, 40, 45, 34, 41));
	}

	[Fact]
	public void Template5x4PaysItsTableOnItsFourRows()
	{
		StartTemplate("Template5x4", SlotTypes.UNITY_5X4);
		// the window: 4 7 3 9 3 / 6 5 4 10 5 / 8 6 6 6 6 / 3 WILD 8 1 3. Line 20 (4,4,1,4,4): symbol 4 (id 3), wild,
		// symbol 4: 15 x 5; line 39 (1,4,2,4,1): symbol 5, wild, symbol 5: 10 x 5; the 6s of row 3 start after an
		// 8 and pay nothing. 40 lines bet, 200
		Assert.Equal(new[] {
			"[event] LINE_PAY symbolRank=3 symbolCount=3 bDoingFreeSpins=False",
			"[event] LINE_PAY symbolRank=4 symbolCount=3 bDoingFreeSpins=False",
			"[event] PAYOUT creditsPaid=125 creditsBet=200 denom=0 bDreamWorldOdds=True bDoingFreeSpins=False bPaidForSpin=True",
			"[event] READY_FOR_NEW_SPIN creditsIn=4925 denom=0" }, SpinTo(10, 29, 46, 32, 54));
	}

	[Fact]
	public void BonusSymbolsOnReels2To4RequestTheBonusScenesAndStartTheBonusRound()
	{
		StartTemplate("Template5x3", SlotTypes.UNITY_5X3);
		// the cheat key B lands the bonus symbol on the middle row of the reels that have it: reels 2, 3 and 4
		PlayerLoop.Key(KeyCode.B);
		int start = output.Count;
		SlotScene.Spin(type);
		int started = SlotScene.WaitFor(output, "[event] BONUS_STARTED", start, 60 * 60);
		List<string> after = output.Skip(start).ToList();
		Assert.Contains("[sound] SoundObjectNameHere plays SoundObjectNameHere", after);
		Assert.Equal(new[] { "Level 'Bonus1SceneFileName' is not in this build", "Level 'Bonus2SceneFileName' is not in this build",
			"[event] BONUS_STARTED bHideHUDItems=True" }, after.Where(line => line.StartsWith("Level") || line.StartsWith("[event] BONUS")));
		Assert.Equal(GameStates.DOING_BONUS, SlotScene.Field(game, "m_eGameState"));
		// the scenes were requested additively: the game's scene stays
		Assert.NotNull(GameObject.Find("Template5x3"));
		Assert.Empty(PlayerLoop.Errors);
	}
}
