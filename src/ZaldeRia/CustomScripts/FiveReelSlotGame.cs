using UnityEngine;
using System.IO;

/// <summary>
/// The base of every five reel slot game: the reels, the money and the bets, the spin, the line and scatter
/// pays, the payouts counted into the credits, free spins and bonus rounds run through a task queue, the
/// paytables, the sounds and the render layers the game families draw with.
///
/// A spin ends in a queue of tasks: the pre-pay bonuses the game adds, then the spin's payout; when the payout
/// is done the spin ends and the game adds its post-pay bonuses. A bonus is shown triggered for its time and
/// then run by the game (InitBonus, UpdateBonus, RenderBonusRound) until the game calls CheckPayoutStatus. Free
/// spins run once the triggering spin is done; their wins make the free spin total, paid when they end.
/// </summary>
public class FiveReelSlotGame : PhantomGame {

	// Each winning line is shown this long while a payout is counted
	private const float LINE_DISPLAY_TIME_MS = 1000.0f;
	// The bet paylines are shown this long after the number of lines changes
	private const float SOLID_PAYLINES_TIME_MS = 2000.0f;
	// Each reel starts spinning this much after the one on its left
	private const float REEL_START_STAGGER_MS = 150.0f;
	// A payout counts for at most this many beats of its counter loop
	private const int MAX_COUNT_BEATS = 8;
	// Payouts from these multiples of the total bet count as jackpots
	private const int SMALL_JACKPOT_BET_MULTIPLE = 15;
	private const int LARGE_JACKPOT_BET_MULTIPLE = 50;

	// Set by a testing controller: the digit keys then set the stops of the next spin
	public static bool enableCheat;

	// Case art (Inspector)
	public Texture2D caseButtonsTexture;
	public Texture2D reelPlateTexture;
	public Texture2D payglass1Texture;
	public Texture2D payglass2Texture;
	public Texture2D payglass3Texture;
	public Texture2D payglass4Texture;

	protected PhantomTexture caseButtonsDrawable;
	protected PhantomTexture payglass1Drawable;
	protected PhantomTexture payglass2Drawable;
	protected PhantomTexture payglass3Drawable;
	protected PhantomTexture payglass4Drawable;
	protected PaylineRenderer paylineRenderer;

	// The Unity 5x3 layout unless the game sets its own (before Awake)
	protected SlotTypes m_eSlotType = SlotTypes.UNITY_5X3;
	protected SlotReel[] slotReels;
	protected AnimatingTileMap[] animatingSymbols;
	protected int animatingSymbolCount;

	protected PhantomArrayList<WinningLineInfo> currentWinningLines = new PhantomArrayList<WinningLineInfo>();
	// The bonuses in progress, the current one last
	protected PhantomArrayList<BonusInformation> m_CurrentBonusStack = new PhantomArrayList<BonusInformation>();

	protected GameStates m_eGameState;
	protected RenderStates m_eRenderState;
	// Time (ms) the game state last changed
	protected float m_fStateUpdateTimer;

	// Payback odds: selects the reel strips
	protected bool bDreamWorld = true;
	protected bool bInputDisabled;
	protected bool bShouldNextSpinBeCheat;
	// The reel stops of the next spin when it is a cheat
	protected int[] iCheatSymbols;
	// Rank of each symbol (by symbol id) for the line pay events
	protected int[] iSymbolRank;

	protected bool m_bDoingFreeSpins;
	protected bool m_bNeedToPlayWinningWildSound;
	protected bool m_bShowingSolidPaylines;
	protected bool m_bTournamentMode;

	protected int m_i64BonusWinAmount;
	protected int m_i64CreditsToPayout;
	protected int m_i64FreeSpinWinAmount;
	protected int m_iCredits;
	protected int m_iWinAmount;
	protected int m_iBetPerLine;
	protected int m_iMaxBetPerLine;
	protected int m_iPaylinesBetCount;
	protected int m_iNumberOfPaylines;
	protected int m_iNumberOfPaycharts;
	protected int m_iCurrentPaychartIndex;
	protected int m_iCurrentWinningLineIndex;
	protected int m_iNumberOfFreeSpins;
	protected int m_iNumberOfReels;
	protected int m_iLastCounterLoopPlayedIndex;
	protected int m_iNumberOfNormalPayCounterLoops;
	protected int m_iNumberOfSmallPaySounds;
	protected int m_nBonusTriggerSoundsPlayed;
	protected string m_strEncouragementText = string.Empty;

	// Symbol pays: for each symbol id the pay of 1..5 of a kind
	private PhantomArrayList<int[]> m_SymbolPays = new PhantomArrayList<int[]>();

	private SlotMachineDenominations m_eDenomination = SlotMachineDenominations.PENNY;
	private bool m_bUsingFreeSpinReelProbs;
	private bool m_bPaybackOddsChangePending;
	// The frame the game last took input (the case buttons answer only in such a frame)
	private int m_iInputFrame = -1;
	private float m_fPaylinesChangedTime;
	private bool[] m_bReelLanded;
	// How far each reel had travelled when the spin started
	private float[] m_fReelTravelAtSpinStart;

	// The main task queue (bonuses that keep their own queue hold it while they run)
	private PhantomArrayList<BonusInformation> m_TaskQueue = new PhantomArrayList<BonusInformation>();
	// The free spins in progress (on the bonus stack while they spin), and those won by a spin still being paid
	private BonusInformation m_FreeSpinsBonus;
	private BonusInformation m_PendingFreeSpins;
	private BonusInformation m_SpinPayoutTask;
	private BonusInformation m_FreeSpinTotalTask;
	private BonusInformation m_CurrentPayoutTask;
	private float m_fTransitionTime;

	// The payout being counted
	private bool m_bPayoutCounting;
	private bool m_bPayingIntoFreeSpinTotal;
	private float m_fPayoutStartTime;
	private float m_fPayoutCountDuration;
	private float m_fLineShownTime;
	private int m_iPayoutPaidSoFar;
	private int m_iLinesShown;
	private SlotCounterLoop m_CounterLoop;
	private CreditCounterLoopTypes m_eCounterLoopType;

	// Bonus symbol effects are drawn at these points (reel, row)
	private PhantomPoint[,] m_BonusSymbolCoords;

	private PhantomTexture m_pReelPlateDrawable;
	private PhantomButton[] m_CaseButtons;

	// Sounds
	private PhantomSample[] m_pSlotSounds;
	private PhantomSample m_pStoryboardMusic;
	private PhantomSample m_pFreeSpinMusic;
	private PhantomSample m_pSmallPaySample;
	private PhantomSample m_pWinningSymbolSample;
	private PhantomSample m_pWinningWildSample;
	private PhantomSample m_pFeatureSample;
	private PhantomSample m_pLandingSample;
	private int m_iLastSmallPaySoundIndex;

	public FiveReelSlotGame() {
		
	}

	#region MonoBehaviour functions

	/// <summary>
	/// Defaults for the machine (a game changes them after this), the reels, and the events the game listens to.
	/// </summary>
	public virtual void Awake() {
		m_iNumberOfReels = 5;
		m_iNumberOfPaylines = GetPaylineCountForSlotType();
		m_iPaylinesBetCount = m_iNumberOfPaylines;
		m_iMaxBetPerLine = 5;
		m_iBetPerLine = 1;
		m_iNumberOfPaycharts = 1;
		m_iNumberOfNormalPayCounterLoops = 1;
		m_iNumberOfSmallPaySounds = 1;
		m_iLastCounterLoopPlayedIndex = -1;
		m_iCurrentWinningLineIndex = -1;
		m_eGameState = GameStates.INSERTING_MONEY;
		m_eRenderState = RenderStates.SHOWING_REELS;
		m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

		slotReels = new SlotReel[m_iNumberOfReels];
		InitReels();
		iCheatSymbols = new int[m_iNumberOfReels];
		m_bReelLanded = new bool[m_iNumberOfReels];
		m_fReelTravelAtSpinStart = new float[m_iNumberOfReels];
		iSymbolRank = new int[0];

		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSERT_MONEY, HandleInsertMoneyEvent);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleDoCashoutEvent);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.LOAD_SPECIAL_DATA, HandleLoadSpecialDataEvent);
	}

	/// <summary>
	/// Sets the game up (Init), then tells the listeners it has finished loading.
	/// </summary>
	public virtual void Start() {
		Init();
		SetGameState((m_iCredits > 0 || m_bTournamentMode) ? GameStates.PLACING_BETS : GameStates.INSERTING_MONEY);
		SlotEventDispatcher.Broadcast(new SlotEventFinishedLoading());
	}

	/// <summary>
	/// The controller on the game's object drives it (HandleInput, UpdateGame); a game may add its own update here.
	/// </summary>
	public virtual void Update() {
	}

	protected void OnGUI() {
		GUI.depth = 1;	// the game lies under the other scripts' GUI (the controller's prompts)
		bInputDisabled = m_iInputFrame != Time.frameCount;
		Draw();
	}

	protected void OnDestroy() {
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSERT_MONEY, HandleInsertMoneyEvent);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, HandleDoCashoutEvent);
		SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.LOAD_SPECIAL_DATA, HandleLoadSpecialDataEvent);
	}

	#endregion MonoBehaviour functions

	#region Initialisation

	/// <summary>
	/// Game variables, reel strips, symbol pays, reel symbols, sounds, bonus coordinates and graphics.
	/// </summary>
	public virtual void Init() {
		InitGameVariables();
		InitReelProbs();
		InitSymbolPays();
		InitReelSymbols();
		InitSounds();
		InitBonusCoords();
		InitGraphics();
	}

	public virtual void InitReels() {
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			slotReels[i] = new SlotReel(i, 0, this);
		}
	}

	/// <summary>
	/// Resets the play state: wins, free spins, bonuses and the task queues. The machine's settings (lines,
	/// bets, paycharts) are the game's and stay as they are.
	/// </summary>
	public virtual void InitGameVariables() {
		ClearWinningLines();
		m_TaskQueue.Clear();
		m_CurrentBonusStack.Clear();
		m_FreeSpinsBonus = null;
		m_PendingFreeSpins = null;
		m_SpinPayoutTask = null;
		m_FreeSpinTotalTask = null;
		m_CurrentPayoutTask = null;
		m_bDoingFreeSpins = false;
		m_iNumberOfFreeSpins = 0;
		m_iWinAmount = 0;
		m_i64BonusWinAmount = 0;
		m_i64FreeSpinWinAmount = 0;
		m_iCurrentWinningLineIndex = -1;
		m_iCurrentPaychartIndex = 0;
		m_nBonusTriggerSoundsPlayed = 0;
		m_iLastCounterLoopPlayedIndex = -1;
		m_bNeedToPlayWinningWildSound = false;
		m_bShowingSolidPaylines = false;
		bShouldNextSpinBeCheat = false;
		m_eRenderState = RenderStates.SHOWING_REELS;
	}

	/// <summary>
	/// The normal reel strips are in use (the game sets them after this, by bDreamWorld).
	/// </summary>
	public virtual void InitReelProbs() {
		m_bUsingFreeSpinReelProbs = false;
	}

	/// <summary>
	/// The free spin reel strips are in use (the game sets them after this, by bDreamWorld).
	/// </summary>
	public virtual void InitFreeSpinReelProbs() {
		m_bUsingFreeSpinReelProbs = true;
	}

	/// <summary>
	/// Clears the pay table; the game adds its symbol pays after this.
	/// </summary>
	public virtual void InitSymbolPays() {
		m_SymbolPays.Clear();
	}

	/// <summary>
	/// Puts each reel's symbols in place from its strip at its position, visible and still.
	/// </summary>
	protected void InitReelSymbols() {
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			if (slotReels[i] == null || slotReels[i].iReelStrip == null) {
				continue;
			}
			slotReels[i].SetReelPosition(slotReels[i].GetReelPosition());
			slotReels[i].StopAllSymbolAnimations();
			slotReels[i].SetVisible();
		}
	}

	/// <summary>
	/// The points where the bonus symbol effects of each reel position are drawn.
	/// </summary>
	protected void InitBonusCoords() {
		m_BonusSymbolCoords = new PhantomPoint[m_iNumberOfReels, 6];
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			for (int j = 0; j < 6; ++j) {
				m_BonusSymbolCoords[i, j] = SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType);
			}
		}
	}

	/// <summary>
	/// The case art: reel plate, paycharts and case buttons, and a payline renderer if the game has none.
	/// </summary>
	public virtual void InitGraphics() {
		if (reelPlateTexture != null) {
			m_pReelPlateDrawable = new PhantomTexture(reelPlateTexture, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType),
				SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
		}
		if (payglass1Texture != null) {
			payglass1Drawable = new PhantomTexture(payglass1Texture, 1.0f, 1.0f);
		}
		if (payglass2Texture != null) {
			payglass2Drawable = new PhantomTexture(payglass2Texture, 1.0f, 1.0f);
		}
		if (payglass3Texture != null) {
			payglass3Drawable = new PhantomTexture(payglass3Texture, 1.0f, 1.0f);
		}
		if (payglass4Texture != null) {
			payglass4Drawable = new PhantomTexture(payglass4Texture, 1.0f, 1.0f);
		}
		if (caseButtonsDrawable == null && caseButtonsTexture != null) {
			caseButtonsDrawable = new PhantomTexture(caseButtonsTexture, caseButtonsTexture.width, caseButtonsTexture.height);
		}
	}

	/// <summary>
	/// The slot sounds by type, the credit counter loop, and the music.
	/// </summary>
	public virtual void InitSounds() {
		m_pSlotSounds = new PhantomSample[(int)SoundTypes.NONE];
		for (int i = 0; i < (int)SoundTypes.NONE; ++i) {
			m_pSlotSounds[i] = LoadSample(GetSlotSoundFilename((SoundTypes)i));
		}
		m_CounterLoop = new SlotCounterLoop();
		m_pStoryboardMusic = LoadSample(GetStoryboardMusicFilename());
		m_pFreeSpinMusic = LoadSample(GetFreeSpinMusicSoundFilename());
		m_pSmallPaySample = new PhantomSample();
		m_pWinningSymbolSample = new PhantomSample();
		m_pWinningWildSample = new PhantomSample();
		m_pFeatureSample = new PhantomSample();
		m_pLandingSample = new PhantomSample();
	}

	/// <summary>
	/// The pays of a symbol for 1, 2, 3, 4 and 5 of a kind (times the bet per line on a line, times the total
	/// bet for the scatter).
	/// </summary>
	protected void AddSymbolPay(int symbol, int pay1, int pay2, int pay3, int pay4, int pay5) {
		while (m_SymbolPays.Size() <= symbol) {
			m_SymbolPays.PushBack(null);
		}
		m_SymbolPays[symbol] = new int[] { pay1, pay2, pay3, pay4, pay5 };
		if (iSymbolRank.Length <= symbol) {
			int[] ranks = new int[symbol + 1];
			for (int i = 0; i < ranks.Length; ++i) {
				ranks[i] = i < iSymbolRank.Length ? iSymbolRank[i] : i;
			}
			iSymbolRank = ranks;
		}
	}

	#endregion Initialisation

	#region Frame

	/// <summary>
	/// Takes the player's input for this frame: the paychart buttons, the bonus round's input and, with cheats
	/// enabled, the digit keys and the odds key. Without it this frame the case buttons are disabled.
	/// </summary>
	public override void HandleInput() {
		m_iInputFrame = Time.frameCount;
		if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
			if (Input.GetMouseButtonUp(0)) {
				PhantomPoint p = PhantomUtil.GetCurrentMouseCoord();
				if (SlotUtilityFunctions.GetNextPaychartRect(m_eSlotType).Contains(p)) {
					DoShowNextPaychart();
				}
				else if (SlotUtilityFunctions.GetPreviousPaychartRect(m_eSlotType).Contains(p)) {
					if (m_iCurrentPaychartIndex > 0) {
						--m_iCurrentPaychartIndex;
					}
				}
				else if (SlotUtilityFunctions.GetClosePaychartRect(m_eSlotType).Contains(p)) {
					DoClosePaycharts();
				}
			}
		}
		else if (m_eGameState == GameStates.DOING_BONUS) {
			HandleBonusInput();
		}
		if (enableCheat) {
			for (int i = 0; i <= 9; ++i) {
				if (Input.GetKeyDown((KeyCode)((int)KeyCode.Alpha0 + i))) {
					ArmCheat(i);
				}
			}
			// B for a bonus symbol past the digits (the templates' is 10)
			if (Input.GetKeyDown(KeyCode.B) && GetBonusSymbol() >= 0) {
				ArmCheat(GetBonusSymbol());
			}
			// O switches the payback odds and with them the reel strips (a game may put a symbol on one odds' strips only)
			if (Input.GetKeyDown(KeyCode.O)) {
				SetDreamworld(!bDreamWorld);
			}
		}
	}

	/// <summary>
	/// One update of the game: reels, symbols, and the state machine of the spin.
	/// </summary>
	public override void UpdateGame() {
		if (isPaused) {
			return;
		}
		if (m_bShowingSolidPaylines && PhantomUtil.PhantomGetTimeMS() - m_fPaylinesChangedTime > SOLID_PAYLINES_TIME_MS) {
			m_bShowingSolidPaylines = false;
		}

		UpdateGameObjects();
		UpdateSymbolsLayer();
		// a bonus round updates the overlay itself
		if (m_eGameState != GameStates.DOING_BONUS) {
			UpdateSymbolOverlayLayer();
		}

		switch (m_eGameState) {
		case GameStates.SPINNING_REELS:
			if (AllReelsStopped()) {
				EndReelSpin();
			}
			break;
		case GameStates.SHOWING_PAYOUTS:
			UpdatePayout();
			break;
		case GameStates.SHOWING_FREE_SPINS_TRIGGERED:
			if (m_CurrentBonusStack.Size() > 0 && GetLastStateUpdateTimeMS() > m_CurrentBonusStack.Last().fTimeToShowTriggered) {
				// free spins won outside free spins begin once the triggering spin is paid
				if (m_bDoingFreeSpins) {
					TriggerFreeSpins();
				}
				else {
					m_PendingFreeSpins = m_CurrentBonusStack.Last();
				}
				m_CurrentBonusStack.PopBack();
				ClearWinningLines();
				SetAllSymbolsState(SymbolStates.IDLE);
				RunNextTask();
			}
			break;
		case GameStates.SHOWING_BONUS_TRIGGERED:
			UpdateBonusTriggeredState();
			break;
		case GameStates.DOING_BONUS:
			UpdateBonus();
			break;
		case GameStates.TRANSITION_OUT_OF_BONUS:
			if (GetLastStateUpdateTimeMS() > m_fTransitionTime) {
				RunNextTask();
			}
			break;
		case GameStates.TRANSITION_OUT_OF_FREE_SPINS:
			if (m_FreeSpinsBonus == null || GetLastStateUpdateTimeMS() > m_FreeSpinsBonus.fTimeToTransitionOutOf) {
				EndFreeSpins();
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// One draw of the game, by render state: the reels with the case, the paycharts, or the bonus round.
	/// </summary>
	public virtual void Draw() {
		switch (m_eRenderState) {
		case RenderStates.SHOWING_REELS:
			RenderReelsScene();
			break;
		case RenderStates.SHOWING_PAYCHARTS:
			RenderPaycharts();
			break;
		case RenderStates.SHOWING_BONUS:
			RenderBonusRound();
			break;
		}
	}

	/// <summary>
	/// Updates the reels and lets each spinning reel stop once the reel on its left has stopped and it has brought
	/// a whole new window round from its strip (a bonus may have changed the last window's symbols, which must not
	/// stay on show); keeps the credit counter loop going.
	/// </summary>
	public virtual void UpdateGameObjects() {
		int iRows = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType);
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			SlotReel reel = slotReels[i];
			if (reel == null) {
				continue;
			}
			reel.Update();
			bool bNewWindow = reel.fAmountMoved - m_fReelTravelAtSpinStart[i] >= (iRows + 1) * reel.fSlotSymbolHeight;
			if (reel.IsSpinning() && bNewWindow && (i == 0 || slotReels[i - 1] == null || !slotReels[i - 1].IsSpinning())) {
				reel.SetOKToStopSpinning(true);
			}
		}
		UpdateCreditCounterLoop();
	}

	public override SlotTypes GetSlotType() {
		return m_eSlotType;
	}

	public override void SetCurrentDenom(SlotMachineDenominations newDenom) {
		if (newDenom != m_eDenomination && newDenom >= 0 && newDenom < SlotMachineDenominations.MAX_ENUM) {
			m_eDenomination = newDenom;
			DoDenomChange();
		}
	}

	/// <summary>
	/// Changes the payback odds; the reel strips follow them once the reels are still.
	/// </summary>
	public override void SetDreamworld(bool newDreamworld) {
		if (newDreamworld == bDreamWorld) {
			return;
		}
		bDreamWorld = newDreamworld;
		SlotEventDispatcher.Broadcast(new SlotEventChangePaybackOdds(bDreamWorld));
		if (m_eGameState != GameStates.PLACING_BETS && m_eGameState != GameStates.INSERTING_MONEY) {
			m_bPaybackOddsChangePending = true;
		}
		else {
			ApplyPaybackOdds();
		}
	}

	/// <summary>
	/// The denomination has changed: tell the money controller.
	/// </summary>
	public virtual void DoDenomChange() {
		SlotEventDispatcher.Broadcast(new SlotEventChangeDenom((int)m_eDenomination));
	}

	/// <summary>
	/// In tournament mode the game takes no money: spins cost no credits, the credits are the winnings and the odds are the normal ones.
	/// </summary>
	public void SetTournamentMode(bool tournamentMode) {
		m_bTournamentMode = tournamentMode;
		if (m_bTournamentMode) {
			SetDreamworld(false);
			m_iCredits = 0;
			m_iWinAmount = 0;
			if (m_eGameState == GameStates.INSERTING_MONEY) {
				SetGameState(GameStates.PLACING_BETS);
			}
		}
	}

	#endregion Frame

	#region Case buttons

	protected void HandleCashOutButtonEvent(ButtonEvent e) {
		if (CanChangeBets()) {
			CashOut(false);
		}
	}

	protected void HandleMaxBetButtonEvent(ButtonEvent e) {
		if (!CanChangeBets()) {
			return;
		}
		m_iPaylinesBetCount = m_iNumberOfPaylines;
		m_iBetPerLine = m_iMaxBetPerLine;
		SlotEventDispatcher.Broadcast(new SlotEventChangePaylinesBet(m_iPaylinesBetCount));
		SlotEventDispatcher.Broadcast(new SlotEventChangeCoinsBet(m_iBetPerLine));
		SaveSpecialData();
		RequestSpin();
	}

	protected void HandlePayTablesButtonEvent(ButtonEvent e) {
		if (IsIdle()) {
			DoShowNextPaychart();
		}
	}

	protected void HandleSelectLinesButtonEvent(ButtonEvent e) {
		if (!IsIdle()) {
			return;
		}
		m_iPaylinesBetCount = m_iPaylinesBetCount % m_iNumberOfPaylines + 1;
		m_bShowingSolidPaylines = true;
		m_fPaylinesChangedTime = PhantomUtil.PhantomGetTimeMS();
		if (paylineRenderer != null) {
			paylineRenderer.SetLastPaylineChangedTime();
		}
		SlotEventDispatcher.Broadcast(new SlotEventChangePaylinesBet(m_iPaylinesBetCount));
		SaveSpecialData();
	}

	protected void HandleBetPerLineButtonEvent(ButtonEvent e) {
		if (!CanChangeBets()) {
			return;
		}
		m_iBetPerLine = m_iBetPerLine % m_iMaxBetPerLine + 1;
		SlotEventDispatcher.Broadcast(new SlotEventChangeCoinsBet(m_iBetPerLine));
		SaveSpecialData();
	}

	protected void HandleSpinButtonEvent(ButtonEvent e) {
		RequestSpin();
	}

	// Bets, cash out and max bet: only between spins, outside free spins, with the reels on show
	private bool CanChangeBets() {
		return !m_bDoingFreeSpins && m_eRenderState == RenderStates.SHOWING_REELS && m_eGameState == GameStates.PLACING_BETS;
	}

	// Waiting for the player (with or without money in)
	private bool IsIdle() {
		return !m_bDoingFreeSpins && m_eRenderState == RenderStates.SHOWING_REELS &&
			(m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.INSERTING_MONEY);
	}

	#endregion Case buttons

	#region Money

	private void HandleInsertMoneyEvent(SlotEvent e) {
		SlotEventInsertMoney insert = (SlotEventInsertMoney)e;
		if (insert.bIsDelta) {
			m_iCredits += (int)insert.credits;
		}
		else {
			m_iCredits = (int)insert.credits;
		}
		SetCurrentDenom((SlotMachineDenominations)insert.denom);
		SetDreamworld(insert.bDreamWorld);
		if (m_eGameState == GameStates.INSERTING_MONEY && m_iCredits > 0) {
			SetGameState(GameStates.PLACING_BETS);
		}
	}

	private void HandleDoCashoutEvent(SlotEvent e) {
		CashOut(true);
	}

	// Asks for money: a money controller may put some in (and veto the game's own "Insert Money", shown anyway
	// while the credits are short of the bet)
	private void AskForMoney() {
		SlotEventShowInsertMoney ask = new SlotEventShowInsertMoney(m_iCredits, (int)m_eDenomination);
		ask.bDreamWorld = bDreamWorld;
		SlotEventDispatcher.VetoableBroadcast(ask);
	}

	// Cashes the credits out unless a listener vetoes it
	private void CashOut(bool bLeaveMachine) {
		VetoResult result = SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(m_iCredits, (int)m_eDenomination, bDreamWorld, bLeaveMachine));
		if (result == VetoResult.ALLOWED || result == VetoResult.NO_LISTENERS) {
			m_iCredits = 0;
			m_iWinAmount = 0;
			if (!m_bTournamentMode && m_eGameState == GameStates.PLACING_BETS) {
				SetGameState(GameStates.INSERTING_MONEY);
			}
		}
	}

	private void ApplyPaybackOdds() {
		m_bPaybackOddsChangePending = false;
		if (m_bUsingFreeSpinReelProbs) {
			InitFreeSpinReelProbs();
		}
		else {
			InitReelProbs();
		}
	}

	// The player's bet settings go to whoever keeps the game's data
	private void SaveSpecialData() {
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(m_iPaylinesBetCount);
		writer.Write(m_iBetPerLine);
		writer.Flush();
		SlotEventDispatcher.Broadcast(new SlotEventSaveSpecialData(stream.ToArray()));
	}

	private void HandleLoadSpecialDataEvent(SlotEvent e) {
		byte[] data = ((SlotEventLoadSpecialData)e).byteArray;
		if (data == null || data.Length < 8 || !IsIdle()) {
			return;
		}
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		int iPaylines = reader.ReadInt32();
		int iBetPerLine = reader.ReadInt32();
		if (iPaylines >= 1 && iPaylines <= m_iNumberOfPaylines) {
			m_iPaylinesBetCount = iPaylines;
		}
		if (iBetPerLine >= 1 && iBetPerLine <= m_iMaxBetPerLine) {
			m_iBetPerLine = iBetPerLine;
		}
	}

	#endregion Money

	#region Spin

	// The player asks for a spin: a payout on show is finished first; refused while the reels spin or a
	// bonus runs, and with too few credits it asks for money instead
	private bool RequestSpin() {
		if (m_eRenderState != RenderStates.SHOWING_REELS || m_bDoingFreeSpins) {
			return false;
		}
		if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
			FinishPayout();
		}
		if (m_eGameState != GameStates.PLACING_BETS && m_eGameState != GameStates.INSERTING_MONEY) {
			return false;
		}
		if (!m_bTournamentMode) {
			int iTotalBet = m_iPaylinesBetCount * m_iBetPerLine;
			if (m_iCredits < iTotalBet) {
				AskForMoney();
				return false;
			}
			m_iCredits -= iTotalBet;
		}
		StartSpin();
		return true;
	}

	// Starts a spin (the bet, if any, is taken)
	private void StartSpin() {
		if (m_bDoingFreeSpins) {
			AdjustNumberOfFreeSpins(-1, true);
		}
		ClearWinningLines();
		m_iCurrentWinningLineIndex = -1;
		m_iWinAmount = 0;
		m_nBonusTriggerSoundsPlayed = 0;
		m_bNeedToPlayWinningWildSound = false;
		m_bShowingSolidPaylines = false;
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			m_bReelLanded[i] = false;
			m_fReelTravelAtSpinStart[i] = slotReels[i].fAmountMoved;
		}
		m_strEncouragementText = GetEncouragementText();
		SetAllSymbolsState(SymbolStates.IDLE);
		ResetSpinBasedVariables();
		SetGameState(GameStates.SPINNING_REELS);
		SetAllReelsToSpin();
	}

	/// <summary>
	/// Spins every reel to a random stop (or the cheat's stops), each starting a little after the one on its left.
	/// </summary>
	public virtual void SetAllReelsToSpin() {
		StartStoryboardMusic();
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			int iStop;
			if (bShouldNextSpinBeCheat) {
				iStop = iCheatSymbols[i];
			}
			else {
				iStop = UnityEngine.Random.Range(0, slotReels[i].GetNumberOfStops());
			}
			slotReels[i].SpinReel(PhantomUtil.PhantomGetTimeMS() + REEL_START_STAGGER_MS * i, GetReelSpinDuration(i), iStop, ReelSpinDirections.FORWARDS);
		}
		bShouldNextSpinBeCheat = false;
		PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
		SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iBetPerLine, m_bDoingFreeSpins));
	}

	/// <summary>
	/// Per-spin variables of the game, reset as each spin starts.
	/// </summary>
	public virtual void ResetSpinBasedVariables() {
		m_i64BonusWinAmount = 0;
	}

	/// <summary>
	/// How long (ms) a reel keeps spinning once it may stop.
	/// </summary>
	public virtual float GetReelSpinDuration(int reel) {
		return 300.0f;
	}

	/// <summary>
	/// A reel has landed (for a reel that lands spot by spot, each spot reports): the reel stop and the
	/// symbol landing sounds play once per reel and spin.
	/// </summary>
	public void HandleReelLandedEvent(int reel, int row) {
		if (reel < 0 || reel >= m_iNumberOfReels || m_bReelLanded[reel]) {
			return;
		}
		m_bReelLanded[reel] = true;
		PlaySlotSoundEffect(SoundTypes.REEL_STOP);
		PlaySymbolLandingSound(reel, row);
	}

	private bool AllReelsStopped() {
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			if (slotReels[i] != null && slotReels[i].IsSpinning()) {
				return false;
			}
		}
		return true;
	}

	// The reels are still: the pre-pay bonuses, then the spin's payout
	private void EndReelSpin() {
		m_SpinPayoutTask = new BonusInformation();
		m_SpinPayoutTask.eTaskType = BonusRoundTasks.PAYOUT;
		m_SpinPayoutTask.bAddPaylinePayoutsEvent = true;
		m_SpinPayoutTask.bAddScatterPayoutsEvent = true;
		PhantomArrayList<BonusInformation> queue = GetRelevantTaskQueue();
		AddPrePayBonusRoundsToQueue(queue);
		queue.PushBack(m_SpinPayoutTask);
		RunNextTask();
	}

	// The spin is over, its bonuses and payouts done
	private void FinishSpin() {
		if (m_bPaybackOddsChangePending) {
			ApplyPaybackOdds();
		}
		SetGameState((m_iCredits > 0 || m_bTournamentMode) ? GameStates.PLACING_BETS : GameStates.INSERTING_MONEY);
		SaveSpecialData();
		SlotEventDispatcher.Broadcast(new SlotEventReadyForNewSpin(m_iCredits, (int)m_eDenomination));
	}

	// With cheats enabled a digit key puts that symbol on the middle row of every reel that has it
	private void ArmCheat(int symbol) {
		int iRow = (SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) + 1) / 2;
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			if (slotReels[i].iReelStrip == null) {
				return;
			}
			int iStops = slotReels[i].GetNumberOfStops();
			iCheatSymbols[i] = UnityEngine.Random.Range(0, iStops);
			for (int j = 0; j < iStops; ++j) {
				if (slotReels[i].iReelStrip[j] == symbol) {
					iCheatSymbols[i] = (j - iRow + iStops) % iStops;
					break;
				}
			}
		}
		bShouldNextSpinBeCheat = true;
		Debug.Log("Cheat: the next spin lands symbol " + symbol + " on row " + iRow);
	}

	#endregion Spin

	#region Pays

	/// <summary>
	/// Finds the line wins on the bet paylines: symbols counted from the left reel, the wild standing in for any
	/// paying symbol; each pays its symbol pay times the bet per line.
	/// </summary>
	protected void DoPaylinePayouts() {
		ClearWinningLines();
		for (int iPayline = 0; iPayline < m_iPaylinesBetCount; ++iPayline) {
			WinningLineInfo line = GetPaylineWin(iPayline);
			if (line != null) {
				currentWinningLines.PushBack(line);
				m_i64CreditsToPayout += line.creditsWon;
			}
		}
	}

	/// <summary>
	/// Finds the scatter win: scatter symbols anywhere on the reels pay their symbol pay times the total bet.
	/// </summary>
	protected void SetScatterPayout() {
		int iScatter = GetScatterSymbol();
		if (iScatter < 0) {
			return;
		}
		int iCount = GetTotalNumberOfSymbolsOnReels(iScatter);
		int iPay = GetSymbolPay(iScatter, iCount);
		if (iPay <= 0) {
			return;
		}
		int iCredits = iPay * m_iPaylinesBetCount * m_iBetPerLine;
		WinningLineInfo line = new WinningLineInfo(WinningLineTypes.SPECIFIC_SYMBOLS, -1, iCount, iCredits, iScatter,
			"Scatter Pays " + iCredits, SlotUtilityFunctions.GetScatterPayboxColor(m_eSlotType));
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++j) {
				if (GetSymbolImageIndex(i, j) == iScatter) {
					line.AddSymbolOfInterest(i, j);
				}
			}
		}
		currentWinningLines.PushBack(line);
		m_i64CreditsToPayout += iCredits;
	}

	// The win on one payline, or null
	private WinningLineInfo GetPaylineWin(int iPayline) {
		PaylineShape shape = SlotUtilityFunctions.GetPaylineShape(iPayline, m_eSlotType);
		int iWild = GetWildSymbol();
		int iSymbol = -1;
		int iCount = 0;
		int iLeadingWilds = 0;
		int iWildsInRun = 0;
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			int s = GetSymbolImageIndex(i, shape.GetRowForReel(i));
			if (iWild >= 0 && s == iWild) {
				if (iCount == iLeadingWilds) {
					++iLeadingWilds;
				}
				++iWildsInRun;
				++iCount;
			}
			else if (iSymbol < 0 && IsLinePaySymbol(s)) {
				iSymbol = s;
				++iCount;
			}
			else if (iSymbol >= 0 && s == iSymbol) {
				++iCount;
			}
			else {
				break;
			}
		}
		// wilds alone at the left may pay more as wilds than standing in for the symbol after them
		int iPay = iSymbol >= 0 ? GetSymbolPay(iSymbol, iCount) : 0;
		int iWildPay = iLeadingWilds > 0 ? GetSymbolPay(iWild, iLeadingWilds) : 0;
		if (iWildPay > iPay) {
			iSymbol = iWild;
			iCount = iLeadingWilds;
			iWildsInRun = iLeadingWilds;
			iPay = iWildPay;
		}
		if (iPay <= 0) {
			return null;
		}
		WinningLineInfo line = new WinningLineInfo(WinningLineTypes.INDIVIDUAL_SMART_PAYLINE, iPayline, iCount, 0, iSymbol,
			string.Empty, SlotUtilityFunctions.GetPaylineColor(iPayline, m_eSlotType, m_iNumberOfPaylines));
		line.creditsWon = iPay * m_iBetPerLine * GetPaylineMultiplier(line);
		line.text = "Line " + (iPayline + 1) + " Pays " + line.creditsWon;
		for (int i = 0; i < iCount; ++i) {
			line.AddSymbolOfInterest(i, shape.GetRowForReel(i));
		}
		if (iWildsInRun > 0) {
			m_bNeedToPlayWinningWildSound = true;
		}
		return line;
	}

	/// <summary>
	/// What the line's pay is multiplied by (a game whose symbols on the line multiply it says so).
	/// </summary>
	protected virtual int GetPaylineMultiplier(WinningLineInfo line) {
		return 1;
	}

	// Scatter, bonus and free spin symbols pay no line and the wild stands in for none of them
	private bool IsLinePaySymbol(int symbol) {
		return symbol >= 0 && symbol != GetScatterSymbol() && symbol != GetBonusSymbol() && symbol != GetFreeSpinSymbol();
	}

	private int GetSymbolPay(int symbol, int count) {
		if (symbol < 0 || symbol >= m_SymbolPays.Size() || m_SymbolPays[symbol] == null || count <= 0) {
			return 0;
		}
		return m_SymbolPays[symbol][Mathf.Min(count, 5) - 1];
	}

	protected void ClearWinningLines() {
		currentWinningLines.Clear();
		m_i64CreditsToPayout = 0;
		m_iCurrentWinningLineIndex = -1;
	}

	/// <summary>
	/// The credits of the winning lines on show.
	/// </summary>
	protected int GetTotalWinAmount() {
		int iTotal = 0;
		for (int i = 0; i < currentWinningLines.Size(); ++i) {
			iTotal += currentWinningLines[i].creditsWon;
		}
		return iTotal;
	}

	#endregion Pays

	#region Payouts

	// Shows the task's wins line by line and counts them into the credits (or the free spin total)
	private void StartPayout(BonusInformation task) {
		m_CurrentPayoutTask = task;
		ClearWinningLines();
		if (task.bAddPaylinePayoutsEvent) {
			DoPaylinePayouts();
		}
		if (task.bAddScatterPayoutsEvent) {
			SetScatterPayout();
		}
		if (task.line.creditsWon > 0) {
			currentWinningLines.PushBack(task.line);
			m_i64CreditsToPayout += task.line.creditsWon;
		}
		if (m_i64CreditsToPayout <= 0) {
			ClearWinningLines();
			if (task == m_SpinPayoutTask) {
				SlotEventDispatcher.Broadcast(new SlotEventLosingSpin());
			}
			PayoutDone();
			return;
		}

		for (int i = 0; i < currentWinningLines.Size(); ++i) {
			WinningLineInfo line = currentWinningLines[i];
			if (line.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
				int iSymbol = line.GetWinningSymbol();
				SlotEventDispatcher.Broadcast(new SlotEventLinePay(iSymbol >= 0 && iSymbol < iSymbolRank.Length ? iSymbolRank[iSymbol] : iSymbol,
					line.winningSymbolCount, m_bDoingFreeSpins));
			}
			else if (line.GetWinningSymbol() == GetScatterSymbol() && line.GetWinningSymbol() >= 0) {
				SlotEventDispatcher.Broadcast(new SlotEventScatterPay(line.winningSymbolCount, m_bDoingFreeSpins, line.creditsWon));
			}
		}
		PlayWinningSymbolSound();

		m_bPayingIntoFreeSpinTotal = m_FreeSpinsBonus != null && m_CurrentBonusStack.Contains(m_FreeSpinsBonus);
		m_iPayoutPaidSoFar = 0;
		m_bPayoutCounting = true;
		m_fPayoutStartTime = PhantomUtil.PhantomGetTimeMS();
		StartCounterSounds();
		m_iLinesShown = 0;
		ShowWinningLine(0);
		SetGameState(GameStates.SHOWING_PAYOUTS);
	}

	// Picks the counter loop by the size of the win and sets how long the count takes
	private void StartCounterSounds() {
		int iTotalBet = Mathf.Max(1, m_iPaylinesBetCount * m_iBetPerLine);
		CreditCounterLoopTypes eType = CreditCounterLoopTypes.NORMAL;
		if (m_i64CreditsToPayout < iTotalBet) {
			eType = CreditCounterLoopTypes.GENERIC_DING;
		}
		else if (m_i64CreditsToPayout >= LARGE_JACKPOT_BET_MULTIPLE * iTotalBet || HasJackpotLine()) {
			eType = CreditCounterLoopTypes.LARGE_JACKPOT;
		}
		else if (m_i64CreditsToPayout >= SMALL_JACKPOT_BET_MULTIPLE * iTotalBet) {
			eType = CreditCounterLoopTypes.SMALL_JACKPOT;
		}

		int iBeats = Mathf.Min(Mathf.Max(1, m_i64CreditsToPayout / iTotalBet), MAX_COUNT_BEATS);
		m_fPayoutCountDuration = iBeats * GetCounterLoopBeatTime(eType);

		if (eType == CreditCounterLoopTypes.GENERIC_DING) {
			// a small pay rings once
			string strSmallPay = GetSmallPaySFXFilename();
			if (m_iNumberOfSmallPaySounds > 1) {
				m_iLastSmallPaySoundIndex = (m_iLastSmallPaySoundIndex + 1) % m_iNumberOfSmallPaySounds;
				strSmallPay += (m_iLastSmallPaySoundIndex + 1);
			}
			PlaySample(m_pSmallPaySample, strSmallPay);
		}
		m_eCounterLoopType = eType;
		StartCreditCounterLoop();
		if (eType == CreditCounterLoopTypes.SMALL_JACKPOT) {
			PlaySlotSoundEffect(SoundTypes.SMALL_JACKPOT);
		}
		else if (eType == CreditCounterLoopTypes.LARGE_JACKPOT) {
			PlaySlotSoundEffect(SoundTypes.LARGE_JACKPOT);
		}
	}

	/// <summary>
	/// The credit counter loop of the payout starts: the game's loop for the size of the win (a family with a loop
	/// of its own plays that instead).
	/// </summary>
	protected virtual void StartCreditCounterLoop() {
		CreditCounterLoopTypes eType = m_eCounterLoopType;
		string strLoop = GetCounterLoopSFXFilename(eType);
		string strStinger = GetStingerSFXFilename(eType);
		if (eType == CreditCounterLoopTypes.NORMAL && m_iNumberOfNormalPayCounterLoops > 1) {
			// the normal pays take turns through the game's counter loops
			m_iLastCounterLoopPlayedIndex = (m_iLastCounterLoopPlayedIndex + 1) % m_iNumberOfNormalPayCounterLoops;
			if (strLoop.Length > 0) {
				strLoop += (m_iLastCounterLoopPlayedIndex + 1);
			}
			if (strStinger.Length > 0) {
				strStinger += (m_iLastCounterLoopPlayedIndex + 1);
			}
		}
		// (a pay with no loop of its own leaves the last loop's stinger to finish)
		if (m_CounterLoop != null && strLoop.Length > 0) {
			m_CounterLoop.Start(strLoop, strStinger, GetCounterLoopBeatTime(eType));
		}
	}

	/// <summary>
	/// The count is done: the loop plays on to its next beat, then its stinger.
	/// </summary>
	protected virtual void SetCreditCounterLoopToStop() {
		if (m_CounterLoop != null) {
			m_CounterLoop.Stop();
		}
	}

	/// <summary>
	/// Each frame: the stopping loop reaches its beat.
	/// </summary>
	protected virtual void UpdateCreditCounterLoop() {
		if (m_CounterLoop != null) {
			m_CounterLoop.Update();
		}
	}

	// A line of the jackpot symbol across all the reels
	private bool HasJackpotLine() {
		for (int i = 0; i < currentWinningLines.Size(); ++i) {
			if (currentWinningLines[i].winningLineType == WinningLineTypes.NORMAL_PAYLINE &&
				currentWinningLines[i].GetWinningSymbol() == GetJackpotPaySymbol() && GetJackpotPaySymbol() >= 0 &&
				currentWinningLines[i].winningSymbolCount >= m_iNumberOfReels) {
				return true;
			}
		}
		return false;
	}

	private void UpdatePayout() {
		float fNow = PhantomUtil.PhantomGetTimeMS();
		if (m_bPayoutCounting) {
			float fDone = m_fPayoutCountDuration > 0.0f ? Mathf.Min(1.0f, (fNow - m_fPayoutStartTime) / m_fPayoutCountDuration) : 1.0f;
			SetPaidAmount((int)(m_i64CreditsToPayout * fDone));
			if (fDone >= 1.0f) {
				FinishCount();
			}
		}
		if (fNow - m_fLineShownTime >= LINE_DISPLAY_TIME_MS && currentWinningLines.Size() > 0) {
			++m_iLinesShown;
			ShowWinningLine((m_iCurrentWinningLineIndex + 1) % currentWinningLines.Size());
		}
		if (!m_bPayoutCounting && m_iLinesShown >= currentWinningLines.Size()) {
			PayoutDone();
		}
	}

	// Pays what the count has reached
	private void SetPaidAmount(int iPaid) {
		int iDelta = iPaid - m_iPayoutPaidSoFar;
		if (iDelta <= 0) {
			return;
		}
		if (m_bPayingIntoFreeSpinTotal) {
			m_i64FreeSpinWinAmount += iDelta;
		}
		else {
			m_iCredits += iDelta;
		}
		m_iWinAmount += iDelta;
		m_iPayoutPaidSoFar = iPaid;
	}

	// The count is done: the whole payout is in
	private void FinishCount() {
		BonusInformation task = m_CurrentPayoutTask;
		int iPaid = m_i64CreditsToPayout;
		SetPaidAmount(iPaid);
		m_bPayoutCounting = false;
		SetCreditCounterLoopToStop();
		if (!m_bPayingIntoFreeSpinTotal) {
			bool bFreeSpinTotal = task == m_FreeSpinTotalTask;
			SlotEventDispatcher.Broadcast(new SlotEventPayout(iPaid, m_iPaylinesBetCount * m_iBetPerLine, (int)m_eDenomination, bDreamWorld,
				m_bDoingFreeSpins || bFreeSpinTotal, !bFreeSpinTotal && PaidForSpin()));
		}
		if (task == m_SpinPayoutTask) {
			SlotEventDispatcher.Broadcast(new SlotEventWinningSpin());
		}
		m_i64CreditsToPayout = 0;
	}

	// The spin button during a payout: everything is paid at once and the payout ends
	private void FinishPayout() {
		if (m_bPayoutCounting) {
			FinishCount();
		}
		PayoutDone();
	}

	// The payout is over: the next task, after the spin's payout its end and the post-pay bonuses
	private void PayoutDone() {
		BonusInformation task = m_CurrentPayoutTask;
		m_CurrentPayoutTask = null;
		SetAllSymbolsState(SymbolStates.IDLE);
		if (task == m_SpinPayoutTask) {
			m_SpinPayoutTask = null;
			SlotEventDispatcher.Broadcast(new SlotEventSpinEnded());
			AddPostPayBonusRoundsToQueue(GetRelevantTaskQueue());
		}
		else if (task == m_FreeSpinTotalTask) {
			m_FreeSpinTotalTask = null;
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(task.line.creditsWon, (int)m_eDenomination, bDreamWorld, task.iUniqueID));
			m_i64FreeSpinWinAmount = 0;	// paid: the next free spins count from nothing, whatever a game's reset does
			ResetFreeSpinSpecificVariables();
		}
		RunNextTask();
	}

	// Shows one winning line: its symbols animate
	private void ShowWinningLine(int index) {
		m_iCurrentWinningLineIndex = index;
		m_fLineShownTime = PhantomUtil.PhantomGetTimeMS();
		SetAllSymbolsState(SymbolStates.IDLE);
		if (index < 0 || index >= currentWinningLines.Size()) {
			return;
		}
		WinningLineInfo line = currentWinningLines[index];
		for (int i = 0; i < line.GetSymbolsOfInterestCount(); ++i) {
			SlotSymbolPosition pos = line.GetSymbolOfInterest(i);
			if (pos.reel < 0 || pos.reel >= m_iNumberOfReels) {
				continue;
			}
			slotReels[pos.reel].SetSymbolToAnimate(pos.row);
			int iSymbol = GetSymbolImageIndex(pos.reel, pos.row);
			if (animatingSymbols != null && iSymbol >= 0 && iSymbol < animatingSymbols.Length && animatingSymbols[iSymbol] != null &&
				!animatingSymbols[iSymbol].IsAnimating()) {
				animatingSymbols[iSymbol].StartAnimating();
			}
		}
	}

	#endregion Payouts

	#region Bonus rounds and free spins

	/// <summary>
	/// Queues the bonuses the landed reels trigger before the spin pays: a bonus round for three or more bonus
	/// symbols (the games that have free spins queue them themselves).
	/// </summary>
	protected virtual void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue) {
		int iBonusSymbol = GetBonusSymbol();
		if (iBonusSymbol >= 0 && GetTotalNumberOfSymbolsOnReels(iBonusSymbol) >= 3) {
			BonusInformation bonus = new BonusInformation();
			bonus.eTaskType = BonusRoundTasks.BONUS;
			bonus.iUniqueID = iBonusSymbol;
			bonus.bNeedsToShowPaylineInfo = true;
			bonus.line = GetTriggeredFeatureLineInfo(iBonusSymbol);
			AddBonusToQueue(bonus, pQueue);
		}
	}

	/// <summary>
	/// Queues the bonuses that run after the spin has paid (none unless the game has some).
	/// </summary>
	protected virtual void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue) {
	}

	protected void AddBonusToQueue(BonusInformation bonus, PhantomArrayList<BonusInformation> queue) {
		if (bonus.line == null) {
			bonus.line = new WinningLineInfo();
		}
		queue.PushBack(bonus);
	}

	/// <summary>
	/// The queue new tasks go to: that of the innermost bonus in progress that keeps its own, else the main one.
	/// </summary>
	protected PhantomArrayList<BonusInformation> GetRelevantTaskQueue() {
		for (int i = m_CurrentBonusStack.Size() - 1; i >= 0; --i) {
			if (m_CurrentBonusStack[i].m_bUsePayoutTaskQueue) {
				return m_CurrentBonusStack[i].GetTaskQueue();
			}
		}
		return m_TaskQueue;
	}

	/// <summary>
	/// The id of the bonus in progress (the innermost), -1 with none.
	/// </summary>
	protected int GetCurrentBonusID() {
		if (m_CurrentBonusStack.Size() == 0) {
			return -1;
		}
		return m_CurrentBonusStack.Last().iUniqueID;
	}

	/// <summary>
	/// The bonus round in progress is over (the game calls this when it is done): it ends, and the game goes on
	/// with the next task.
	/// </summary>
	protected void CheckPayoutStatus() {
		if (m_eGameState == GameStates.DOING_BONUS && m_CurrentBonusStack.Size() > 0) {
			if (!EndCurrentBonus()) {
				return;
			}
		}
		RunNextTask();
	}

	// Ends the bonus round in progress; false while the game transitions out of it
	private bool EndCurrentBonus() {
		BonusInformation bonus = m_CurrentBonusStack.Last();
		DeInitBonus();
		m_CurrentBonusStack.PopBack();
		m_eRenderState = RenderStates.SHOWING_REELS;
		SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount, (int)m_eDenomination, bDreamWorld, m_bDoingFreeSpins, bonus.iUniqueID));

		// next come the bonus's own winnings, the window it left, then what it left in its own queue
		PhantomArrayList<BonusInformation> queue = GetRelevantTaskQueue();
		while (bonus.GetTaskQueue().Size() > 0) {
			queue.PushFront(bonus.GetTaskQueue().PopBack());
		}
		if (bonus.bAddPaylinePayoutsEvent || bonus.bAddScatterPayoutsEvent) {
			BonusInformation windowPayout = new BonusInformation();
			windowPayout.eTaskType = BonusRoundTasks.PAYOUT;
			windowPayout.bAddPaylinePayoutsEvent = bonus.bAddPaylinePayoutsEvent;
			windowPayout.bAddScatterPayoutsEvent = bonus.bAddScatterPayoutsEvent;
			queue.PushFront(windowPayout);
		}
		if (m_i64BonusWinAmount > 0) {
			BonusInformation bonusPayout = new BonusInformation();
			bonusPayout.eTaskType = BonusRoundTasks.PAYOUT;
			WinningLineInfo line = GetTriggeredFeatureLineInfo(bonus.line.GetWinningSymbol());
			if (line == null) {
				line = bonus.line.Clone();
			}
			line.creditsWon = m_i64BonusWinAmount;
			line.text = "Bonus Paid: " + m_i64BonusWinAmount;
			bonusPayout.line = line;
			queue.PushFront(bonusPayout);
			m_i64BonusWinAmount = 0;
		}
		// a bonus that had the screen to itself hands it back over its transition time
		if (bonus.bHideHUDItems && bonus.fTimeToTransitionOutOf > 0.0f) {
			m_fTransitionTime = bonus.fTimeToTransitionOutOf;
			SetGameState(GameStates.TRANSITION_OUT_OF_BONUS);
			return false;
		}
		return true;
	}

	// Goes on with the next task of the relevant queue; with none left, the free spins go on or the spin is over
	private void RunNextTask() {
		PhantomArrayList<BonusInformation> queue = GetRelevantTaskQueue();
		if (queue.Size() > 0) {
			BonusInformation task = queue.PopFront();
			if (task.eTaskType == BonusRoundTasks.PAYOUT) {
				StartPayout(task);
			}
			else if (task.eTaskType == BonusRoundTasks.FREE_SPINS || task.eTaskType == BonusRoundTasks.BONUS) {
				ShowTriggeredBonus(task);
			}
			else {
				RunNextTask();
			}
			return;
		}
		if (m_PendingFreeSpins != null) {
			// the triggering spin is done: the free spins begin
			m_CurrentBonusStack.PushBack(m_PendingFreeSpins);
			m_PendingFreeSpins = null;
			TriggerFreeSpins();
		}
		if (m_FreeSpinsBonus != null) {
			if (m_iNumberOfFreeSpins > 0) {
				StartSpin();
			}
			else {
				TransitionOutOfFreeSpins();
			}
			return;
		}
		FinishSpin();
	}

	// A triggered bonus or free spins: shown with the symbols that triggered them for their time
	private void ShowTriggeredBonus(BonusInformation bonus) {
		m_CurrentBonusStack.PushBack(bonus);
		ClearWinningLines();
		SetAllSymbolsState(SymbolStates.IDLE);
		if (bonus.bNeedsToShowPaylineInfo) {
			currentWinningLines.PushBack(bonus.line);
			m_iCurrentWinningLineIndex = 0;
		}
		if (bonus.eTaskType == BonusRoundTasks.FREE_SPINS) {
			// the spins won count (and show) from the moment the trigger is shown
			AdjustNumberOfFreeSpins(Mathf.Max(0, bonus.iFreeSpinCount - m_iNumberOfFreeSpins), true);
		}
		PlayTriggeredFeatureSound(bonus.line.GetWinningSymbol());
		SetGameState(bonus.eTaskType == BonusRoundTasks.FREE_SPINS ? GameStates.SHOWING_FREE_SPINS_TRIGGERED : GameStates.SHOWING_BONUS_TRIGGERED);
	}

	/// <summary>
	/// Once the trigger has been shown for its time and the game is ready for it, the bonus round begins.
	/// </summary>
	public virtual void UpdateBonusTriggeredState() {
		if (m_CurrentBonusStack.Size() > 0 && PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered && bOkToStartBonus()) {
			m_eGameState = GameStates.DOING_BONUS;
			m_eRenderState = RenderStates.SHOWING_BONUS;
			SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(m_CurrentBonusStack.Last().bHideHUDItems));
			ClearWinningLines();
			SetAllSymbolsState(SymbolStates.IDLE);
			InitBonus();
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}
	}

	public virtual bool bOkToStartBonus() {
		return true;
	}

	public virtual float TimeToShowFreeSpinsTriggered() {
		return 3000.0f;
	}

	/// <summary>
	/// A bonus round begins: no winnings yet.
	/// </summary>
	public virtual void InitBonus() {
		m_i64BonusWinAmount = 0;
	}

	/// <summary>
	/// A bonus round with nothing of its own to play is over at once.
	/// </summary>
	public virtual void UpdateBonus() {
		CheckPayoutStatus();
	}

	/// <summary>
	/// A bonus round ends: its symbols are still again.
	/// </summary>
	public virtual void DeInitBonus() {
		SetAllSymbolsState(SymbolStates.IDLE);
	}

	/// <summary>
	/// The player's input during a bonus round (the game's round takes it).
	/// </summary>
	public virtual void HandleBonusInput() {
	}

	/// <summary>
	/// A bonus round played on the reels: the reel scene.
	/// </summary>
	public virtual void RenderBonusRound() {
		RenderReelsScene();
	}

	/// <summary>
	/// The free spins triggered (their spins were brought up to its count as the trigger was shown; a game may have awarded them already): the first time the game goes
	/// into free spins (free spin strips, music, FREE_SPINS_STARTED).
	/// </summary>
	public virtual void TriggerFreeSpins() {
		BonusInformation freeSpins = m_CurrentBonusStack.Last();
		if (!m_bDoingFreeSpins) {
			m_bDoingFreeSpins = true;
			m_FreeSpinsBonus = freeSpins;
			InitFreeSpinReelProbs();
			if (m_pFreeSpinMusic != null) {
				m_pFreeSpinMusic.Loop();
			}
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
		}
	}

	/// <summary>
	/// Adds (or, negative, takes away) free spins; bClampAtZero keeps the count from going below zero.
	/// </summary>
	protected void AdjustNumberOfFreeSpins(int adjust, bool bClampAtZero) {
		m_iNumberOfFreeSpins += adjust;
		if (bClampAtZero && m_iNumberOfFreeSpins < 0) {
			m_iNumberOfFreeSpins = 0;
		}
	}

	/// <summary>
	/// The last free spin is done: the game transitions back to normal play with the normal reel strips.
	/// </summary>
	public virtual void TransitionOutOfFreeSpins() {
		ClearWinningLines();
		SetAllSymbolsState(SymbolStates.IDLE);
		SetGameState(GameStates.TRANSITION_OUT_OF_FREE_SPINS);
		InitReelProbs();
		if (m_pFreeSpinMusic != null) {
			m_pFreeSpinMusic.SetFadeOut(0.0f);
		}
	}

	// After the transition the free spins are over: their total is paid into the credits
	private void EndFreeSpins() {
		BonusInformation freeSpins = m_FreeSpinsBonus;
		m_FreeSpinsBonus = null;
		m_bDoingFreeSpins = false;
		m_iNumberOfFreeSpins = 0;
		// the win meter counts the total afresh (it still held the last free spin's win)
		m_iWinAmount = 0;
		PhantomArrayList<BonusInformation> leftOver = new PhantomArrayList<BonusInformation>();
		if (freeSpins != null) {
			m_CurrentBonusStack.Remove(freeSpins);
			leftOver = freeSpins.GetTaskQueue();
		}
		PhantomArrayList<BonusInformation> queue = GetRelevantTaskQueue();
		while (leftOver.Size() > 0) {
			queue.PushFront(leftOver.PopBack());
		}
		m_FreeSpinTotalTask = new BonusInformation();
		m_FreeSpinTotalTask.eTaskType = BonusRoundTasks.PAYOUT;
		m_FreeSpinTotalTask.iUniqueID = freeSpins != null ? freeSpins.iUniqueID : 0;
		m_FreeSpinTotalTask.line = new WinningLineInfo(WinningLineTypes.SPECIFIC_SYMBOLS, -1, 0, m_i64FreeSpinWinAmount, GetFreeSpinSymbol(),
			"Free Spins Paid: " + m_i64FreeSpinWinAmount, SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
		queue.PushFront(m_FreeSpinTotalTask);
		RunNextTask();
	}

	/// <summary>
	/// The free spins are over and paid (their total is cleared before this): their count starts again from nothing.
	/// </summary>
	public virtual void ResetFreeSpinSpecificVariables() {
		m_iNumberOfFreeSpins = 0;
	}

	/// <summary>
	/// Whether the payout belongs to a paid spin (free spins are not).
	/// </summary>
	public virtual bool PaidForSpin() {
		return !m_bDoingFreeSpins;
	}

	protected string GetTriggeredBonusText() {
		return "Bonus Triggered!";
	}

	protected string GetTriggeredFreeSpinsText() {
		int iCount = m_CurrentBonusStack.Size() > 0 ? m_CurrentBonusStack.Last().iFreeSpinCount : m_iNumberOfFreeSpins;
		return iCount + " Free Spins Won!";
	}

	protected int GetPostPayingOutBonusSymbol() {
		return GetBonusSymbol();
	}

	/// <summary>
	/// The line showing a feature's symbols where they landed.
	/// </summary>
	public virtual WinningLineInfo GetTriggeredFeatureLineInfo(int triggeringSymbol) {
		WinningLineInfo line = new WinningLineInfo(WinningLineTypes.SPECIFIC_SYMBOLS, -1, 0, m_i64BonusWinAmount, triggeringSymbol,
			"Bonus", SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++j) {
				if (GetSymbolImageIndex(i, j) == triggeringSymbol) {
					line.AddSymbolOfInterest(i, j);
				}
			}
		}
		line.winningSymbolCount = line.GetSymbolsOfInterestCount();
		return line;
	}

	#endregion Bonus rounds and free spins

	#region Paycharts

	public virtual void DoShowNextPaychart() {
		if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS) {
			SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
			m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			m_iCurrentPaychartIndex = 0;
		}
		else if (m_iCurrentPaychartIndex < m_iNumberOfPaycharts - 1) {
			++m_iCurrentPaychartIndex;
		}
	}

	public virtual void DoClosePaycharts() {
		if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS) {
			m_eRenderState = RenderStates.SHOWING_REELS;
			SlotEventDispatcher.Broadcast(new SlotEventClosePaycharts());
		}
		m_iCurrentPaychartIndex = 0;
	}

	#endregion Paycharts

	#region Symbols

	public virtual int GetNumberOfSymbolsOnReel(int reel, int symbolType, bool bCountWild) {
		int iCount = slotReels[reel].GetSymbolCountOnReel(symbolType);
		if (bCountWild && GetWildSymbol() >= 0 && GetWildSymbol() != symbolType) {
			iCount += slotReels[reel].GetSymbolCountOnReel(GetWildSymbol());
		}
		return iCount;
	}

	protected int GetNumberOfSymbolsOnPayline(int symbol, int payline, bool bCountWild) {
		PaylineShape shape = SlotUtilityFunctions.GetPaylineShape(payline, m_eSlotType);
		int iCount = 0;
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			int s = GetSymbolImageIndex(i, shape.GetRowForReel(i));
			if (s == symbol || (bCountWild && s == GetWildSymbol() && s >= 0)) {
				++iCount;
			}
		}
		return iCount;
	}

	protected int GetNumberOfSymbolsOnRow(int row, int symbol, bool bCountWild) {
		int iCount = 0;
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			int s = GetSymbolImageIndex(i, row);
			if (s == symbol || (bCountWild && s == GetWildSymbol() && s >= 0)) {
				++iCount;
			}
		}
		return iCount;
	}

	protected int GetTotalNumberOfSymbolsOnReels(int symbol) {
		int iCount = 0;
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			iCount += GetNumberOfSymbolsOnReel(i, symbol, false);
		}
		return iCount;
	}

	/// <summary>
	/// The first row (1..rows) of the reel showing the symbol, -1 if it shows none.
	/// </summary>
	protected int GetSymbolRowOnReel(int reel, int symbol) {
		for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++j) {
			if (GetSymbolImageIndex(reel, j) == symbol) {
				return j;
			}
		}
		return -1;
	}

	protected int GetSymbolImageIndex(int reel, int row) {
		return slotReels[reel].GetReelSymbol(row);
	}

	/// <summary>
	/// Sets the state of every symbol on the reels: not shown, still, or animating.
	/// </summary>
	protected void SetAllSymbolsState(SymbolStates state) {
		for (int i = 0; i < m_iNumberOfReels; ++i) {
			if (slotReels[i] == null) {
				continue;
			}
			for (int j = 0; j < 6; ++j) {
				if (state == SymbolStates.NOT_SHOWN) {
					slotReels[i].SetSymbolInvisible(j);
				}
				else if (state == SymbolStates.ANIMATING || state == SymbolStates.HIGHLIGHTING) {
					slotReels[i].SetSymbolToAnimate(j);
				}
				else {
					slotReels[i].StopSymbolAnimation(j);
				}
			}
		}
	}

	public virtual int GetWildSymbol() {
		return -1;
	}

	public virtual int GetScatterSymbol() {
		return -1;
	}

	public virtual int GetBonusSymbol() {
		return -1;
	}

	public virtual int GetFreeSpinSymbol() {
		return -1;
	}

	public virtual int GetOnReelsSpecialSymbol() {
		return -1;
	}

	/// <summary>
	/// The symbol whose line across all the reels is the jackpot.
	/// </summary>
	public virtual int GetJackpotPaySymbol() {
		return GetWildSymbol();
	}

	public virtual string GetEncouragementText() {
		return "Good Luck";
	}

	#endregion Symbols

	#region Sounds

	/// <summary>
	/// Feature symbols (free spin, bonus, scatter, on-reels special) sound as they land.
	/// </summary>
	public virtual bool SymbolHasSound(int symbol) {
		return symbol >= 0 && (symbol == GetFreeSpinSymbol() || symbol == GetBonusSymbol() || symbol == GetScatterSymbol() || symbol == GetOnReelsSpecialSymbol());
	}

	/// <summary>
	/// A reel has landed: a feature symbol on it sounds.
	/// </summary>
	public virtual void PlaySymbolLandingSound(int reel, int row) {
		for (int j = 1; j <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); ++j) {
			int iSymbol = GetSymbolImageIndex(reel, j);
			if (SymbolHasSound(iSymbol)) {
				PlaySample(m_pLandingSample, GetTriggeredFeatureSoundFilename(iSymbol));
				return;
			}
		}
	}

	public virtual void PlayTriggeredFeatureSound(int symbolType) {
		PlaySample(m_pFeatureSample, GetTriggeredFeatureSoundFilename(symbolType));
	}

	/// <summary>
	/// The winning symbol's sound at the start of a payout, and the wild's if a wild helped a line win.
	/// </summary>
	public virtual void PlayWinningSymbolSound() {
		PlaySample(m_pWinningSymbolSample, GetWinningSymbolSoundFilename());
		if (m_bNeedToPlayWinningWildSound) {
			PlaySample(m_pWinningWildSample, GetWinningWildSoundFilename());
			m_bNeedToPlayWinningWildSound = false;
		}
	}

	public virtual string GetSlotSoundFilename(SoundTypes eSoundType) {
		switch (eSoundType) {
		case SoundTypes.INTRO:
			return "SlotIntro";
		case SoundTypes.LEVER_PULL:
			return "SlotLeverPull";
		case SoundTypes.REEL_STOP:
			return "SlotReelStop";
		case SoundTypes.SMALL_JACKPOT:
			return "SlotSmallJackpot";
		case SoundTypes.LARGE_JACKPOT:
			return "SlotLargeJackpot";
		default:
			return string.Empty;
		}
	}

	public virtual float GetCounterLoopBeatTime(CreditCounterLoopTypes eType) {
		return 125.0f;
	}

	public virtual string GetCounterLoopSFXFilename(CreditCounterLoopTypes eType) {
		if (eType == CreditCounterLoopTypes.GENERIC_DING) {
			return string.Empty;
		}
		return "CreditCounter";
	}

	public virtual string GetStingerSFXFilename(CreditCounterLoopTypes eType) {
		if (eType == CreditCounterLoopTypes.GENERIC_DING) {
			return string.Empty;
		}
		return "CreditCounterStinger";
	}

	public virtual string GetSmallPaySFXFilename() {
		return "SlotSmallPay";
	}

	public virtual string GetFreeSpinMusicSoundFilename() {
		return "SlotFreeSpinMusic";
	}

	public virtual string GetStoryboardMusicFilename() {
		return "SlotStoryboard";
	}

	public virtual string GetWinningWildSoundFilename() {
		return "SlotWinningWild";
	}

	public virtual string GetTriggeredFeatureSoundFilename(int triggeringSymbol) {
		if (triggeringSymbol < 0) {
			return string.Empty;
		}
		return "SlotFeature" + triggeringSymbol;
	}

	/// <summary>
	/// The sound of the biggest paying symbol, for wins over the total bet.
	/// </summary>
	public virtual string GetWinningSymbolSoundFilename() {
		int iBest = -1;
		int iBestWin = m_iPaylinesBetCount * m_iBetPerLine;
		for (int i = 0; i < currentWinningLines.Size(); ++i) {
			if (currentWinningLines[i].creditsWon > iBestWin && currentWinningLines[i].GetWinningSymbol() >= 0) {
				iBestWin = currentWinningLines[i].creditsWon;
				iBest = currentWinningLines[i].GetWinningSymbol();
			}
		}
		if (iBest < 0) {
			return string.Empty;
		}
		if (iBest == GetWildSymbol()) {
			m_bNeedToPlayWinningWildSound = true;
			return string.Empty;
		}
		return "SlotWin" + iBest;
	}

	protected void PlaySlotSoundEffect(SoundTypes type) {
		if (m_pSlotSounds == null || type < 0 || (int)type >= m_pSlotSounds.Length || m_pSlotSounds[(int)type] == null) {
			return;
		}
		m_pSlotSounds[(int)type].Play();
	}

	/// <summary>
	/// Plays the AudioSource of the scene object with that name.
	/// </summary>
	protected void PlaySound(string name) {
		GameObject soundObject = GameObject.Find(name);
		if (soundObject != null && soundObject.GetComponent<AudioSource>() != null) {
			soundObject.GetComponent<AudioSource>().Play();
		}
	}

	protected void StopSound(string name) {
		GameObject soundObject = GameObject.Find(name);
		if (soundObject != null && soundObject.GetComponent<AudioSource>() != null) {
			soundObject.GetComponent<AudioSource>().Stop();
		}
	}

	/// <summary>
	/// The storyboard music plays as the reels start (not in free spins, which have their own music).
	/// </summary>
	protected void StartStoryboardMusic() {
		if (!m_bDoingFreeSpins && m_pStoryboardMusic != null) {
			m_pStoryboardMusic.Play();
		}
	}

	private PhantomSample LoadSample(string name) {
		if (name == null || name.Length == 0) {
			return null;
		}
		PhantomSample sample = new PhantomSample();
		sample.LoadSound(name);
		return sample;
	}

	private void PlaySample(PhantomSample sample, string name) {
		if (sample == null || name == null || name.Length == 0) {
			return;
		}
		sample.LoadSound(name);
		sample.Play();
	}

	#endregion Sounds

	#region Rendering

	// The reels with the case, in layers
	private void RenderReelsScene() {
		RenderReelPlateLayer();
		RenderCaseDenomination();
		RenderGameLogoAndInfoBanners();
		RenderSlotCaseButtons();
		RenderPreSymbolLayer();
		RenderSymbolsLayer();
		RenderSavedSymbolsLayer();
		RenderSymbolOverlayLayer();
		RenderPaylineLayer();
		RenderPaylineOverlayLayer();
		RenderCreditAndBetInformation();
		RenderDashboardInformationText();
		RenderSkittles();
		RenderGameOverlay();
	}

	public virtual void RenderReelPlateLayer() {
		if (m_pReelPlateDrawable != null) {
			m_pReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType), null);
		}
	}

	/// <summary>
	/// The denomination on the case, above the spin button.
	/// </summary>
	protected void RenderCaseDenomination() {
		PhantomRect rect;
		PhantomRect moRect;
		PhantomRect ocRect;
		SlotUtilityFunctions.GetSpinButtonRects(out rect, out moRect, out ocRect, m_eSlotType);
		int iPennies = SlotUtilityFunctions.GetDenomInPennies(m_eDenomination);
		string strDenom = iPennies < 100 ? iPennies + "c" : "$" + (iPennies / 100);
		GUI.Label(new Rect(rect.x * Screen.width, (rect.y - 0.04f) * Screen.height, rect.w * Screen.width, 0.04f * Screen.height), strDenom);
	}

	/// <summary>
	/// The six case buttons (a family with its own buttons draws those instead).
	/// </summary>
	public virtual void RenderSlotCaseButtons() {
		if (m_CaseButtons == null) {
			CreateCaseButtons();
		}
		for (int i = 0; i < m_CaseButtons.Length; ++i) {
			m_CaseButtons[i].SetEnabled(!bInputDisabled);
			m_CaseButtons[i].Update();
			m_CaseButtons[i].Draw();
		}
	}

	private void CreateCaseButtons() {
		PhantomRect[] rects = new PhantomRect[3];
		PhantomButton.HandleButtonEvent[] handlers = {
			HandleCashOutButtonEvent, HandlePayTablesButtonEvent, HandleSelectLinesButtonEvent,
			HandleBetPerLineButtonEvent, HandleMaxBetButtonEvent, HandleSpinButtonEvent };
		m_CaseButtons = new PhantomButton[handlers.Length];
		for (int i = 0; i < handlers.Length; ++i) {
			switch (i) {
			case 0: SlotUtilityFunctions.GetCashOutButtonRects(out rects[0], out rects[1], out rects[2], m_eSlotType); break;
			case 1: SlotUtilityFunctions.GetPayTablesButtonRects(out rects[0], out rects[1], out rects[2], m_eSlotType); break;
			case 2: SlotUtilityFunctions.GetSelectLinesButtonRects(out rects[0], out rects[1], out rects[2], m_eSlotType); break;
			case 3: SlotUtilityFunctions.GetBetPerLineButtonRects(out rects[0], out rects[1], out rects[2], m_eSlotType); break;
			case 4: SlotUtilityFunctions.GetMaxBetButtonRects(out rects[0], out rects[1], out rects[2], m_eSlotType); break;
			default: SlotUtilityFunctions.GetSpinButtonRects(out rects[0], out rects[1], out rects[2], m_eSlotType); break;
			}
			m_CaseButtons[i] = new PhantomButton(rects[0], rects[0], caseButtonsDrawable, rects[1], rects[2]);
			m_CaseButtons[i].SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
			m_CaseButtons[i].buttonEventHandler = handlers[i];
		}
	}

	/// <summary>
	/// The side markers of the paylines (the family draws its own).
	/// </summary>
	public virtual void RenderSkittles() {
	}

	/// <summary>
	/// Credits, win, lines, bet per line and total bet on the dashboard.
	/// </summary>
	public virtual void RenderCreditAndBetInformation() {
		DrawDashboardLabel(SlotUtilityFunctions.GetCreditsTextAnchorPoint(m_eSlotType), "Credits " + m_iCredits);
		DrawDashboardLabel(SlotUtilityFunctions.GetWinTextAnchorPoint(m_eSlotType), "Win " + m_iWinAmount);
		DrawDashboardLabel(SlotUtilityFunctions.GetLinesBetTextAnchorPoint(m_eSlotType), "Lines " + m_iPaylinesBetCount);
		DrawDashboardLabel(SlotUtilityFunctions.GetBetPerLineTextAnchorPoint(m_eSlotType), "Bet " + m_iBetPerLine);
		DrawDashboardLabel(SlotUtilityFunctions.GetTotalBetTextAnchorPoint(m_eSlotType), "Total Bet " + (m_iPaylinesBetCount * m_iBetPerLine));
	}

	/// <summary>
	/// The status line: insert money, good luck, the winning line and total paid, the triggered feature, the free spins.
	/// </summary>
	public virtual void RenderDashboardInformationText() {
		string strCenter = string.Empty;
		string strLeft = string.Empty;
		string strRight = string.Empty;
		if (m_eGameState == GameStates.INSERTING_MONEY || (m_eGameState == GameStates.PLACING_BETS && m_iCredits < m_iBetPerLine * m_iPaylinesBetCount)) {
			if (!m_bTournamentMode) {
				strCenter = "Insert Money";
			}
		}
		else if (m_eGameState == GameStates.SPINNING_REELS && !m_bDoingFreeSpins) {
			strCenter = m_strEncouragementText;
		}
		else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
			strCenter = GetTriggeredBonusText();
		}
		else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
			strCenter = GetTriggeredFreeSpinsText();
		}
		else if (m_eGameState == GameStates.SHOWING_PAYOUTS && m_iCurrentWinningLineIndex >= 0 && m_iCurrentWinningLineIndex < currentWinningLines.Size()) {
			strLeft = currentWinningLines[m_iCurrentWinningLineIndex].text;
			strCenter = "Total Paid:" + GetTotalWinAmount();
		}
		if (m_bDoingFreeSpins) {
			if (strCenter.Length == 0) {
				strCenter = "Free Spins Remaining: " + m_iNumberOfFreeSpins;
			}
			strRight = "Free Spins Win:" + m_i64FreeSpinWinAmount;
		}
		DrawDashboardLabel(SlotUtilityFunctions.GetLeftStatusTextAnchorPoint(m_eSlotType), strLeft);
		DrawDashboardLabel(SlotUtilityFunctions.GetCenterStatusTextAnchorPoint(m_eSlotType), strCenter);
		DrawDashboardLabel(SlotUtilityFunctions.GetRightStatusTextAnchorPoint(m_eSlotType), strRight);
	}

	private void DrawDashboardLabel(PhantomPoint anchor, string text) {
		if (text.Length == 0) {
			return;
		}
		GUI.Label(new Rect(anchor.x * Screen.width - 100.0f, anchor.y * Screen.height - 12.0f, 200.0f, 24.0f), text);
	}

	/// <summary>
	/// The paychart on show.
	/// </summary>
	public virtual void RenderPaycharts() {
		PhantomTexture[] charts = { payglass1Drawable, payglass2Drawable, payglass3Drawable, payglass4Drawable };
		if (m_iCurrentPaychartIndex >= 0 && m_iCurrentPaychartIndex < charts.Length && charts[m_iCurrentPaychartIndex] != null) {
			charts[m_iCurrentPaychartIndex].DrawMid(0.5f, 0.5f);
		}
	}

	/// <summary>
	/// Paylines: the bet lines for a while after the lines change, the winning line of the payout on show.
	/// </summary>
	public virtual void RenderPaylineLayer() {
		if (paylineRenderer == null) {
			return;
		}
		if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS) {
			for (int i = 0; i < m_iPaylinesBetCount; ++i) {
				paylineRenderer.DrawPayline(i, 0, 0, true);
			}
		}
		else if (m_eGameState == GameStates.SHOWING_PAYOUTS && m_iCurrentWinningLineIndex >= 0 && m_iCurrentWinningLineIndex < currentWinningLines.Size()) {
			WinningLineInfo line = currentWinningLines[m_iCurrentWinningLineIndex];
			if (line.winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
				paylineRenderer.DrawPayline(line.paylineIndex, line.winningSymbolCount, line.creditsWon, false);
			}
		}
	}

	/// <summary>
	/// Under the symbols: the payboxes of a win or trigger by symbols anywhere (scatter, bonus, free spins).
	/// </summary>
	protected void RenderPreSymbolLayer() {
		if (paylineRenderer == null || m_iCurrentWinningLineIndex < 0 || m_iCurrentWinningLineIndex >= currentWinningLines.Size()) {
			return;
		}
		if (m_eGameState != GameStates.SHOWING_PAYOUTS && m_eGameState != GameStates.SHOWING_FREE_SPINS_TRIGGERED &&
			m_eGameState != GameStates.SHOWING_BONUS_TRIGGERED) {
			return;
		}
		WinningLineInfo line = currentWinningLines[m_iCurrentWinningLineIndex];
		if (line.winningLineType != WinningLineTypes.SPECIFIC_SYMBOLS) {
			return;
		}
		for (int i = 0; i < line.GetSymbolsOfInterestCount(); ++i) {
			SlotSymbolPosition pos = line.GetSymbolOfInterest(i);
			paylineRenderer.DrawPaybox(pos.reel, pos.row, line.creditsWon, line.payboxColor);
		}
	}

	/// <summary>
	/// The reels' symbols, fading with their reel; animating symbols (rows on show) animate, those that
	/// animate on the second layer over the others.
	/// </summary>
	public virtual void RenderSymbolsLayer() {
		RenderTransform transform = new RenderTransform();
		int iRows = SlotUtilityFunctions.GetSlotRowCount(m_eSlotType);
		for (int iLayer = 0; iLayer < 2; ++iLayer) {
			for (int i = 0; i < m_iNumberOfReels; ++i) {
				SlotReel reel = slotReels[i];
				if (reel == null || reel.iReelStrip == null || reel.iFadeState == ReelFadeStates.NO_FADE) {
					continue;
				}
				transform.color.a = GetReelAlpha(reel);
				for (int j = 0; j < 6; ++j) {
					int iSymbol = reel.slotSymbolTypes[j];
					if (reel.slotSymbolAnimStates[j] == SymbolAnimStates.INVISIBLE) {
						continue;
					}
					bool bAnimating = reel.slotSymbolAnimStates[j] == SymbolAnimStates.ANIMATING && j >= 1 && j <= iRows;
					if (bAnimating) {
						if ((iLayer == 1) == SymbolAnimatesOnSecondLayer(iSymbol)) {
							RenderSymbolAnimation(iSymbol, i, j);
						}
					}
					else if (iLayer == 0 && animatingSymbols != null && iSymbol >= 0 && iSymbol < animatingSymbols.Length && animatingSymbols[iSymbol] != null) {
						PhantomPoint p = SlotUtilityFunctions.GetSymbolMidPosition(i, j, m_eSlotType);
						DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
						animatingSymbols[iSymbol].DrawMid(p.x, p.y + reel.fCurrentYOffset, false, transform);
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}
	}

	private float GetReelAlpha(SlotReel reel) {
		float fAlpha = 1.0f;
		if (reel.iFadeState == ReelFadeStates.FADE_IN) {
			fAlpha = (PhantomUtil.PhantomGetTimeMS() - reel.fFadeTimer) / reel.fFadeLength;
		}
		else if (reel.iFadeState == ReelFadeStates.FADE_OUT) {
			fAlpha = 1.0f - (PhantomUtil.PhantomGetTimeMS() - reel.fFadeTimer) / reel.fFadeLength;
		}
		return Mathf.Min(Mathf.Max(fAlpha, 0.0f), 1.0f);
	}

	/// <summary>
	/// The symbol animations advance.
	/// </summary>
	public virtual void UpdateSymbolsLayer() {
		if (animatingSymbols == null) {
			return;
		}
		for (int i = 0; i < animatingSymbols.Length; ++i) {
			if (animatingSymbols[i] != null) {
				animatingSymbols[i].Update();
			}
		}
	}

	/// <summary>
	/// The symbols of the winning line on show animate over their neighbours.
	/// </summary>
	protected bool SymbolAnimatesOnSecondLayer(int symbol) {
		if (m_eGameState != GameStates.SHOWING_PAYOUTS || m_iCurrentWinningLineIndex < 0 || m_iCurrentWinningLineIndex >= currentWinningLines.Size()) {
			return false;
		}
		return currentWinningLines[m_iCurrentWinningLineIndex].IsWinningSymbolType(symbol) || (symbol == GetWildSymbol() && symbol >= 0);
	}

	protected void RenderSymbolAnimation(int symbol, int reel, int row) {
		if (animatingSymbols == null || symbol < 0 || symbol >= animatingSymbols.Length || animatingSymbols[symbol] == null) {
			return;
		}
		PhantomPoint p = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, m_eSlotType);
		animatingSymbols[symbol].DrawMid(p.x, p.y + slotReels[reel].fCurrentYOffset, true, null);
	}

	/// <summary>
	/// Over the reels: the symbols that triggered the bonus in progress, animating.
	/// </summary>
	protected void RenderSavedSymbolsLayer() {
		if (m_CurrentBonusStack.Size() == 0 || m_BonusSymbolCoords == null) {
			return;
		}
		if (m_eGameState != GameStates.SHOWING_BONUS_TRIGGERED && m_eGameState != GameStates.SHOWING_FREE_SPINS_TRIGGERED &&
			m_eGameState != GameStates.DOING_BONUS) {
			return;
		}
		WinningLineInfo line = m_CurrentBonusStack.Last().line;
		for (int i = 0; i < line.GetSymbolsOfInterestCount(); ++i) {
			SlotSymbolPosition pos = line.GetSymbolOfInterest(i);
			int iSymbol = GetSymbolImageIndex(pos.reel, pos.row);
			if (animatingSymbols != null && iSymbol >= 0 && iSymbol < animatingSymbols.Length && animatingSymbols[iSymbol] != null) {
				if (!animatingSymbols[iSymbol].IsAnimating()) {
					animatingSymbols[iSymbol].StartAnimating();
				}
				animatingSymbols[iSymbol].DrawMid(m_BonusSymbolCoords[pos.reel, pos.row], true, null);
			}
		}
	}

	/// <summary>
	/// What the game draws over the symbols.
	/// </summary>
	public virtual void RenderSymbolOverlayLayer() {
	}

	public virtual void UpdateSymbolOverlayLayer() {
	}

	/// <summary>
	/// Over the winning payline on show: its winning symbols, so the line runs under them.
	/// </summary>
	protected void RenderPaylineOverlayLayer() {
		if (m_eGameState != GameStates.SHOWING_PAYOUTS || m_iCurrentWinningLineIndex < 0 || m_iCurrentWinningLineIndex >= currentWinningLines.Size()) {
			return;
		}
		WinningLineInfo line = currentWinningLines[m_iCurrentWinningLineIndex];
		if (line.winningLineType != WinningLineTypes.NORMAL_PAYLINE) {
			return;
		}
		for (int i = 0; i < line.GetSymbolsOfInterestCount(); ++i) {
			SlotSymbolPosition pos = line.GetSymbolOfInterest(i);
			RenderSymbolAnimation(GetSymbolImageIndex(pos.reel, pos.row), pos.reel, pos.row);
		}
	}

	/// <summary>
	/// What the game draws over everything.
	/// </summary>
	public virtual void RenderGameOverlay() {
	}

	/// <summary>
	/// The game's logo and info banners.
	/// </summary>
	public virtual void RenderGameLogoAndInfoBanners() {
	}

	#endregion Rendering

	#region State

	private void SetGameState(GameStates state) {
		m_eGameState = state;
		m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
	}

	/// <summary>
	/// Milliseconds since the game state last changed.
	/// </summary>
	protected float GetLastStateUpdateTimeMS() {
		return PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer;
	}

	// The lines the slot type's payline table holds
	private int GetPaylineCountForSlotType() {
		switch (SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)) {
		case 4:
			return 40;
		case 5:
			return 36;
		default:
			return 25;
		}
	}

	#endregion State
}
