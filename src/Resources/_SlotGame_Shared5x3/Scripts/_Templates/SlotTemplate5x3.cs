/*
 * Sets up a five-reel slot game by overriding the hooks of FiveReelSlotGame. Awake sets the slot
 * type, line and bet counts, then fills the pay table and, when bDreamWorld is set, loads five
 * fixed 64-stop reel strips at random start stops. Symbol ids 0 to 11 are shared by every
 * override: the wild, bonus and on-reels special ids are handed to the base class, and -1 is
 * returned for scatter and free spins. Win sounds go to the best-paying line whose symbol
 * SymbolHasSound accepts. Before a bonus round, bOkToStartBonus is polled while two bonus scenes
 * load; InitBonus and ResetSpinBasedVariables both return m_eSubGameState to INITIAL_STATE.
 */
using System;
using UnityEngine;
using RENRINEX.Common;
using RENRINEX.Localization;

/// This slot game is:
/// 5 Reels
/// 3 Rows
/// 25 Pay Lines
public class SlotTemplate5x3Game : FiveReelSlotGame {
    //These consts should be included if you have reels that spin, they shouldn't be used otherwise.
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_1					= 0;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_2					= 1;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_3					= 2;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_4					= 3;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_5					= 4;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_6					= 5;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_7					= 6;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_8					= 7;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_9					= 8;
	/// <summary>
	/// Ids 9 to 11 are the ones the Get...Symbol overrides report; the reel strips write 10 and 11
	/// by name but the wild 9 as a bare number.
	/// </summary>
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_WILD				= 9;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_BONUS				= 10;
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_SPECIAL			= 11; // Include if you have a symbol on the reels that triggers something besides pay.
	/// <summary>
	/// One past the highest id; it sizes animatingSymbols and bounds the animation loop in Awake,
	/// so it must grow if a symbol is added.
	/// </summary>
	protected const int SLOT_TEMPLATE_5X3_SYMBOL_MAX_SYMBOL_ENUM	= 12;

	/// <summary>
	/// Starts at the enum's zero value until InitBonus or ResetSpinBasedVariables sets
	/// INITIAL_STATE.
	/// </summary>
	protected SlotTemplate5x3GameStates m_eSubGameState = 0; //Includes onReels form of special.
	
	/// <summary>
	/// Set by the first bOkToStartBonus call; nothing in this class clears it, so the scenes are
	/// requested once per instance.
	/// </summary>
	private bool bHasStartedLoadingBonusScenes = false;
	/// <summary>
	/// Null until bOkToStartBonus first runs; after that it is read on every poll.
	/// </summary>
	private AsyncOperation bonus1Async;
	private AsyncOperation bonus2Async;

	//************************************************************************************
	// SLOT METHOD OVERRIDES.
	//************************************************************************************
	public override void Awake() {
		// Assigned before base.Awake() runs; GetTriggeredFeatureLineInfo later passes it to
		// GetBonusPayboxColor.
		m_eSlotType = SlotTypes.UNITY_5X3;//Change to match your game
		base.Awake();
		animatingSymbolCount = SLOT_TEMPLATE_5X3_SYMBOL_MAX_SYMBOL_ENUM;
		animatingSymbols = new AnimatingTileMap[SLOT_TEMPLATE_5X3_SYMBOL_MAX_SYMBOL_ENUM];
		// These values are set after base.Awake(), so they replace anything the base assigned
		// there.
		m_iNumberOfPaycharts	= 3;//Change
		m_iNumberOfPaylines		= 25;//Change
		m_iMaxBetPerLine		= 5;//Change
		m_iPaylinesBetCount		= 25;//Change
		m_iBetPerLine			= 5;//Change
		// Only non-null entries are started.
		for (int iAnimationCount = 0; iAnimationCount < SLOT_TEMPLATE_5X3_SYMBOL_MAX_SYMBOL_ENUM; iAnimationCount++)
			if (animatingSymbols[iAnimationCount] != null) animatingSymbols[iAnimationCount].StartAnimating();
		// Pays and strips are built last, after the slot type and counts above are in place.
		InitSymbolPays();
		InitReelProbs();
	}
	
	public override void Update() {
		base.Update();
		//Put any update code you want here.
	}
	
	public override void Draw() {
		base.Draw();
		//Put any specific drawing code you want here.
	}
	
	/// <summary>
	/// Registers one row per symbol id, each an id followed by five numbers; the bonus and special
	/// rows hold only zeros.
	/// </summary>
	public override void InitSymbolPays() {
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_1, 0, 2, 25, 250, 1000);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_2, 0, 2, 20, 75, 500);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_3, 0, 0, 15, 60, 300);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_4, 0, 0, 15, 50, 250);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_5, 0, 0, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 40, 250);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_6, 0, 0, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 30, 100);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_7, 0, 0, 8, 20, 100);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_8, 0, 0, 8, 20, 80);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_9, 0, 0, 6, 20, 80);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_WILD, 0, 2, 30, 250, 5000);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 0, 0, 0, 0, 0);
		AddSymbolPay(SLOT_TEMPLATE_5X3_SYMBOL_SPECIAL, 0, 0, 0, 0, 0);
	}

	/// <summary>
	/// Strips are replaced only when bDreamWorld is set; otherwise only base.InitReelProbs() has
	/// run.
	/// </summary>
	public override void InitReelProbs() {
		base.InitReelProbs();
		if(bDreamWorld){
			// Each array lists 64 symbol ids in stop order. Reel 0 has no bonus or special. Reels
			// 1 and 2 hold five bonus ids and reel 3 holds six. Reel 4 holds the special at stops
			// 0 and 48.
			int[] iReel0 	={ 0, 2, 5, 3, 4, 6, 7, 2, 6, 8, 4, 4, 6, 8, 3, 7, 2, 6, 7, 4, 9, 7, 4, 5, 3, 1, 5, 6, 2, 1, 4, 9, 8, 7, 4, 8, 2, 6, 0, 7, 2, 4, 8, 7, 8, 5, 7, 8, 9, 5, 0, 1, 3, 5, 8, 3, 5, 6, 3, 1, 5, 0, 2, 3 };
			int[] iReel1 	={ 0, 2, 5, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 4, 5, 7, 2, 5, 1, 3, 4, 7, 8, 3, 1, 7, 1, 3, 9, 8, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 4, 3, 7, 2, 5, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 2, 6, 7, 5, 6, 9, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 6, 1, 7, 8, 5, 3, 8, 4, 9, 5, 7, 6, 3, 4, 6, 8, 2, 4, 6, 8, 6, 4, 0, 3, 1, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 0, 2, 4 };
			int[] iReel2 	={ 0, 2, 5, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 4, 5, 7, 2, 5, 1, 3, 8, 7, 9, 3, 1, 7, 1, 3, 7, 8, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 4, 3, 7, 2, 5, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 2, 0, 7, 5, 6, 9, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 6, 1, 7, 8, 5, 3, 9, 4, 6, 5, 8, 6, 3, 4, 6, 8, 2, 4, 6, 8, 8, 4, 0, 3, 1, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 0, 2, 4 };
			int[] iReel3 	={ 0, 2, 5, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 6, 5, 7, 2, 9, 1, 3, 8, 7, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 3, 1, 7, 1, 3, 7, 8, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 4, 3, 7, 2, 5, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 2, 0, 7, 5, 6, 9, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 6, 1, 7, 8, 5, 3, 9, 4, 6, 5, 8, 6, 0, 4, 6, 8, 2, 4, 6, 8, 8, 4, 0, 3, 1, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, 0, 2, 4 };
			int[] iReel4 	={ SLOT_TEMPLATE_5X3_SYMBOL_SPECIAL, 2, 5, 3, 4, 6, 7, 2, 6, 8, 4, 4, 6, 8, 3, 7, 2, 6, 7, 4, 0, 7, 4, 5, 0, 1, 5, 6, 2, 1, 4, 6, 8, 7, 4, 8, 2, 6, 0, 7, 2, 4, 8, 1, 8, 5, 7, 8, SLOT_TEMPLATE_5X3_SYMBOL_SPECIAL, 5, 0, 1, 3, 5, 8, 3, 5, 6, 3, 1, 5, 0, 2, 3 };
			// The length 64 must match each array; Random.Range with int bounds excludes the
			// maximum, so each reel starts on a stop from 0 to 63.
			slotReels[0].InitReelStrip(iReel0, 64);
			slotReels[0].SetReelPosition(UnityEngine.Random.Range(0, 64));
			slotReels[1].InitReelStrip(iReel1, 64);
			slotReels[1].SetReelPosition(UnityEngine.Random.Range(0, 64));
			slotReels[2].InitReelStrip(iReel2, 64);
			slotReels[2].SetReelPosition(UnityEngine.Random.Range(0, 64));
			slotReels[3].InitReelStrip(iReel3, 64);
			slotReels[3].SetReelPosition(UnityEngine.Random.Range(0, 64));
			slotReels[4].InitReelStrip(iReel4, 64);
			slotReels[4].SetReelPosition(UnityEngine.Random.Range(0, 64));
		}
	}

	/// <summary>
	/// The same id is also reported as the jackpot pay symbol.
	/// </summary>
	public override int GetWildSymbol() {
		return SLOT_TEMPLATE_5X3_SYMBOL_WILD;
	}
	
	/// <summary>
	/// -1 matches no symbol id, so no stop can count as a scatter; the free-spin getter below works
	/// the same way.
	/// </summary>
	public override int GetScatterSymbol() {
		return -1;
	}
	
	public override int GetBonusSymbol() {
		return SLOT_TEMPLATE_5X3_SYMBOL_BONUS;
	}
	
	public override int GetFreeSpinSymbol() {
		return -1;
	}

	public override int GetOnReelsSpecialSymbol() {
		return SLOT_TEMPLATE_5X3_SYMBOL_SPECIAL;
	}
	
	public override int GetJackpotPaySymbol() {
		return SLOT_TEMPLATE_5X3_SYMBOL_WILD;
	}

	/// <summary>
	/// Takes the winning line with the most credits among those whose symbol passes SymbolHasSound.
	/// The test is strict and starts at 0, so zero-credit lines are never chosen and ties keep the
	/// earlier line. For example, with 50 credits on SYMBOL_8, 40 on SYMBOL_2 and 40 on SYMBOL_1,
	/// index 1 is chosen: SYMBOL_8 has no sound and the third 40 is not greater.
	/// </summary>
	public override void PlayWinningSymbolSound() {
		int iObjectToPlay = 0;
		int iWinIndex = -1;
		long lMaxAmount = 0L;
		for (iObjectToPlay = 0; iObjectToPlay < currentWinningLines.Size(); iObjectToPlay++) {
			if (currentWinningLines[iObjectToPlay].creditsWon > lMaxAmount && SymbolHasSound(currentWinningLines[iObjectToPlay].GetWinningSymbol())) { //Find the biggest win
				lMaxAmount 	= currentWinningLines[iObjectToPlay].creditsWon;
				iWinIndex	= iObjectToPlay;
			}
		}
		// Stays -1 when no line qualifies, including when there are no winning lines.
		if (iWinIndex >= 0) { //Can Play something.
			switch (currentWinningLines[iWinIndex].GetWinningSymbol()) {//If more than one symbol gives you the same amount, return the first one.
			case SLOT_TEMPLATE_5X3_SYMBOL_1:
				{
					// Each case that plays looks up a scene object by name and plays its
					// AudioSource.
					AudioSource aSound = GameObject.Find("SoundObjectNameHere").GetComponent<AudioSource>();
					aSound.Play();
				}
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_2:
				{
					AudioSource aSound = GameObject.Find("SoundObjectNameHere").GetComponent<AudioSource>();
					aSound.Play();
				}
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_3:
				{
					AudioSource aSound = GameObject.Find("SoundObjectNameHere").GetComponent<AudioSource>();
					aSound.Play();
				}
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_4:
				{
					AudioSource aSound = GameObject.Find("SoundObjectNameHere").GetComponent<AudioSource>();
					aSound.Play();
				}
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_5:
				{
					AudioSource aSound = GameObject.Find("SoundObjectNameHere").GetComponent<AudioSource>();
					aSound.Play();
				}
				break;
			// SYMBOL_6 passes SymbolHasSound and can be chosen, but its case plays nothing.
			case SLOT_TEMPLATE_5X3_SYMBOL_6:
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_7:
				{
					AudioSource aSound = GameObject.Find("SoundObjectNameHere").GetComponent<AudioSource>();
					aSound.Play();
				}
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_8:
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_9:
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_WILD:
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_BONUS:
				break;
			case SLOT_TEMPLATE_5X3_SYMBOL_SPECIAL:
				break;
			}
		}
	}

	/// <summary>
	/// Returns true for ids 0 to 6 (SYMBOL_1 to SYMBOL_7). The same test filters which lines
	/// PlayWinningSymbolSound may pick.
	/// </summary>
	public override bool SymbolHasSound(int symbol) {
		if(symbol == SLOT_TEMPLATE_5X3_SYMBOL_1 || symbol == SLOT_TEMPLATE_5X3_SYMBOL_2 || symbol == SLOT_TEMPLATE_5X3_SYMBOL_3 || symbol == SLOT_TEMPLATE_5X3_SYMBOL_4 ||
		symbol == SLOT_TEMPLATE_5X3_SYMBOL_5 || symbol == SLOT_TEMPLATE_5X3_SYMBOL_6 || symbol == SLOT_TEMPLATE_5X3_SYMBOL_7) {
			return true;// Or Whatever symbol you want to have sound when landing on the reels.
		}
		return false;//All others are played with PlayWinningSymbolSound.
	}
	
	/// <summary>
	/// Outside free spins, checks rows 1 to 3 of reels 0 through reel for the bonus id; row is not
	/// read. matchingSymbols flags each reel that holds one, and iDexes keeps the last, and so
	/// highest, matching row, or -1 if none.
	/// </summary>
	public override void PlaySymbolLandingSound(int reel, int row) {
		const int ARRAY_SIZE = 5;
		bool[] matchingSymbols = new bool[ARRAY_SIZE];
		int iCurrentReel = 0;
		int iRow = 0;
		int[] iDexes = new int[ARRAY_SIZE]{-1, -1, -1, -1, -1};
		if (!m_bDoingFreeSpins) {
			// reel may be at most 4, the last index of both five-element arrays.
			for (iCurrentReel = 0; iCurrentReel <= reel; iCurrentReel++) {
				for (iRow = 1; iRow < 4; iRow++) {
					if(slotReels[iCurrentReel].GetReelSymbol(iRow) == SLOT_TEMPLATE_5X3_SYMBOL_BONUS) {
						matchingSymbols[iCurrentReel] = true;
						iDexes[iCurrentReel] = iRow;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only the bonus id has a sound here; any other id does nothing.
	/// </summary>
	public override void PlayTriggeredFeatureSound(int symbolType) {
		switch (symbolType) {
		case SLOT_TEMPLATE_5X3_SYMBOL_BONUS:
			PlaySound("SoundObjectNameHere");
			break;
		}
	}

	/// <summary>
	/// For the bonus id, builds a SPECIFIC_SYMBOLS info holding m_i64BonusWinAmount, a "Bonus
	/// Paid:" label and this slot type's box colour. Every bonus stop found is marked on it. Any
	/// other id returns null, so callers must check for it.
	/// </summary>
	public override WinningLineInfo GetTriggeredFeatureLineInfo(int triggeringSymbol) {
		switch (triggeringSymbol) {
		case SLOT_TEMPLATE_5X3_SYMBOL_BONUS:
			WinningLineInfo bonusSymbolSets = new WinningLineInfo(WinningLineTypes.SPECIFIC_SYMBOLS, -1, 3, m_i64BonusWinAmount, SLOT_TEMPLATE_5X3_SYMBOL_BONUS, "Bonus Paid: " + m_i64BonusWinAmount, SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
			// Reels 0 and 4 are skipped; the strips above hold bonus ids only on reels 1 to 3.
			for (int reel = 1; reel < 4; reel++) {
				for (int row = 1; row < 4; row++) {
					if(slotReels[reel].GetReelSymbol(row) == SLOT_TEMPLATE_5X3_SYMBOL_BONUS) {
						bonusSymbolSets.AddSymbolOfInterest(reel, row);
					}
				}
			}
			return bonusSymbolSets;
		}
		return null;	
	}

	/// <summary>
	/// Meant to be polled. The first call starts both additive scene loads and returns false; later
	/// calls return true once both operations report isDone. Because the flag stays set, a later
	/// bonus skips loading and gets true at once.
	/// </summary>
	public override bool bOkToStartBonus() {
		if (!bHasStartedLoadingBonusScenes) {
			bonus1Async = Application.LoadLevelAdditiveAsync("Bonus1SceneFileName");//Change string.
			bonus2Async = Application.LoadLevelAdditiveAsync("Bonus2SceneFileName");
			bHasStartedLoadingBonusScenes = true;
			return false;
		}
		if (bonus1Async.isDone && bonus2Async.isDone) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Looks up the roots of the two loaded bonus scenes by name; a missing object only skips its
	/// empty block.
	/// </summary>
	private void CreateBonusAssets() {
		if (GameObject.Find("BonusRound1Objects")) {
			//Reparent things to the bonus object as necessary.
		}
		if (GameObject.Find("BonusRound2Objects")) {
			//Reparent things to the bonus object as necessary.
		}
	}

	/// <summary>
	/// The sub-state is reset before assets and variables are prepared, so the round begins from
	/// INITIAL_STATE.
	/// </summary>
	public override void InitBonus() {
		m_eSubGameState = SlotTemplate5x3GameStates.INITIAL_STATE;
		CreateBonusAssets();
		InitBonusRoundVars();
	}

	private void InitBonusRoundVars() {
		//Initialize Variables.
	}
	
	/// <summary>
	/// Stops the bonus music by name; nothing else is undone here.
	/// </summary>
	public override void DeInitBonus() {
		StopSound("BonusRoundMusic");
	}

	/// <summary>
	/// The bonus update, render and input hooks do nothing in this class.
	/// </summary>
	public override void UpdateBonus() {
	}
	
	public override void RenderBonusRound() {
	}
	
	public override void HandleBonusInput() {
	}
	
	/// <summary>
	/// Performs the same sub-state reset as InitBonus.
	/// </summary>
	public override void ResetSpinBasedVariables() {
		m_eSubGameState = SlotTemplate5x3GameStates.INITIAL_STATE;
	}
}
