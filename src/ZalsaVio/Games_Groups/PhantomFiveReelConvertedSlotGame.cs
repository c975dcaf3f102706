/*
 * Extends the five-reel slot base with the shared machinery its concrete games build on: thin
 * drawing, geometry and timing wrappers, overridable symbol and bonus hooks that default to doing
 * nothing, and nested helpers for tweened images, tile-map animations and text. Bonus flow runs
 * through numbered BonusInformation entries. AddPrePayBonusRoundsToQueue queues at most one
 * trigger, AddPostPayBonusRoundsToQueue queues the ID-4 check, and the Check and Launch methods
 * push follow-up entries to the front of the active task queue. UpdateBonusTriggeredState waits
 * out each entry's trigger delay, then InitBonus, UpdateBonus and RenderBonusRound dispatch on
 * GetCurrentBonusID to the matching virtual hook. The credit-counter sound is a three-state
 * machine in m_CreditCounterLoop: InitSounds configures and loads it, StartCreditCounterLoop
 * begins looping, SetCreditCounterLoopToStop picks the next beat, and UpdateCreditCounterLoop ends
 * it there.
 */
using UnityEngine;

public class PhantomFiveReelConvertedSlotGame : PhantomFiveReelSlotGame
{
    /// <summary>
    /// Bonus kinds. The same numbers are written as literal iUniqueID values when BonusInformation
    /// entries are built, and they are compared as literals with GetCurrentBonusID in InitBonus,
    /// UpdateBonus and RenderBonusRound, so renumbering these constants alone would not change that
    /// routing.
    /// </summary>
    public const int CONVERTED_BONUS_TYPE_SECONDSCREEN = 0;

    public const int CONVERTED_BONUS_TYPE_ONREELS = 1;

    public const int CONVERTED_BONUS_TYPE_FREESPINS = 2;

    public const int CONVERTED_BONUS_TYPE_POSTPAYOUT = 3;

    public const int CONVERTED_BONUS_TYPE_CHECKPOSTPAY = 4;

    /// <summary>
    /// Values for m_CreditCounterLoop.eState; the credit-counter methods assign and switch on the
    /// literals 0, 1 and 2 rather than these names.
    /// </summary>
    public const int VIDEO_SLOT_CREDIT_COUNTER_IDLE = 0;

    public const int VIDEO_SLOT_CREDIT_COUNTER_LOOPING = 1;

    public const int VIDEO_SLOT_CREDIT_COUNTER_PLAYING_STINGER = 2;

    protected int m_iNumberOfStopsPerReel;

    protected bool m_bDevelopmentModeEnabled;

    protected bool m_bAutoInstaSpinsEnabled;

    protected PhantomFiveReelConvertedSlotGame.WinningLinesVector videoSlotWinningLinesVector;

    /// <summary>
    /// Row count for m_eSlotType, filled by Init after base.Init; zero until then.
    /// </summary>
    protected int m_iNumberOfRows;

    /// <summary>
    /// Event code that HandleBonusInput stamps on release events; it has no initializer, so it is
    /// 0, which keeps it distinct from PHANTOM_LB_PRESSED at 1.
    /// </summary>
    protected int PHANTOM_LB_RELEASED;

    /// <summary>
    /// Alignment aliases copied from PhantomText's flags, so callers can OR them together and pass
    /// the result to PhantomTextArea.SetJustification, which tests each bit separately.
    /// </summary>
    protected int PHANTOM_H_ALIGN_LEFT = PhantomText.PHANTOM_TEXT_ALIGN_LEFT;

    protected int PHANTOM_H_ALIGN_RIGHT = PhantomText.PHANTOM_TEXT_ALIGN_RIGHT;

    protected int PHANTOM_H_ALIGN_CENTER = PhantomText.PHANTOM_TEXT_ALIGN_CENTER;

    protected int PHANTOM_V_ALIGN_MIDDLE = PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE;

    protected int PHANTOM_V_ALIGN_TOP = PhantomText.PHANTOM_TEXT_ALIGN_TOP;

    protected int PHANTOM_V_ALIGN_BOTTOM = PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM;

    protected int PHANTOM_LB_PRESSED = 1;

    /// <summary>
    /// Midpoint of each symbol cell, indexed [reel, row] over 5 reels and 6 rows. InitSymbolCoords
    /// fills all 30 slots from the slot type, so the array is only meaningful after that call.
    /// </summary>
    protected PhantomPoint[,] symbolCoords = new PhantomPoint[5, 6];

	/// <summary>
	/// Three integer components for the scatter payline colour; ucBonusPaylineRGBValues below has
	/// the same layout.
	/// </summary>
	protected int[] ucScatterPaylineRGBValues = new int[]
	{
	    250,
	    0,
	    123
	};

    protected int[] ucBonusPaylineRGBValues = new int[]
	{
	    253,
	    140,
	    0
	};

    /// <summary>
    /// Two colour entries of three integer components each, indexed [entry, component].
    /// </summary>
    protected int[,] ucPaybackOddsRGBValues = new int[,]
	{
	    {
		    247,
		    0,
		    0
	    },
	    {
		    0,
		    120,
		    232
	    }
	};

    /// <summary>
    /// Credit-counter loop settings and state. Because it is a struct field, its members are
    /// written in place, so the start, stop and update methods all work on this one shared copy.
    /// </summary>
    protected PhantomFiveReelConvertedSlotGame.SVideoSlotCreditCounterLoop m_CreditCounterLoop;

    /// <summary>
    /// Both samples are created in InitSounds; the credit-counter methods dereference them without
    /// checks, so those methods must not run before InitSounds.
    /// </summary>
    protected PhantomSample m_pSampleCreditCounterLoop;

    protected PhantomSample m_pSampleCreditCounterStinger;

    /// <summary>
    /// Reel of the most recent landing, stored by PlaySymbolLandingSound(reel, row) so that the
    /// parameterless overload, which subclasses override and which receives no arguments, can read
    /// it.
    /// </summary>
    protected int m_iCurrentReel;

    /// <summary>
    /// Builds a bitmap font whose glyphs are consecutive characters: glyph i is startingChar + i
    /// with width widths[i]. With startingChar ' ' and characters 95, the glyphs run from space to
    /// '~'. widths needs at least characters entries or the loop throws IndexOutOfRangeException;
    /// characters of 0 adds no glyphs.
    /// </summary>
    protected void LoadFont(out PhantomFont font, Texture2D texture, int gridWidth, int charHeight, float texWidth, float texHeight, int characters, int charsPerLine, char startingChar, int[] widths)
    {
	    font = new PhantomFont(texture, gridWidth, charHeight, characters, texWidth, texHeight);
	    char c = startingChar;
	    for (int i = 0; i < characters; i++)
	    {
		    font.AddCharacter(c, widths[i]);
		    c++;
	    }
    }

    protected void InitPoint(out PhantomPoint p, float x, float y)
    {
	    p = new PhantomPoint(x, y);
    }

    /// <summary>
    /// The double overloads narrow to float before building the point or rect, so precision beyond
    /// float is dropped; the double DrawMid overload below does the same.
    /// </summary>
    protected void InitPoint(out PhantomPoint p, double x, double y)
    {
	    p = new PhantomPoint((float)x, (float)y);
    }

    protected void InitRect(out PhantomRect p, float x, float y, float w, float h)
    {
	    p = new PhantomRect(x, y, w, h);
    }

    protected void InitRect(out PhantomRect p, double x, double y, double w, double h)
    {
	    p = new PhantomRect((float)x, (float)y, (float)w, (float)h);
    }

    protected PhantomPoint GetRectMidPoint(PhantomRect r)
    {
	    return r.Center();
    }

    protected bool IsPointInRect(PhantomPoint p, PhantomRect r)
    {
	    return PhantomUtil.IsPointInRect(p, r);
    }

    protected PhantomPoint GetMousePosition()
    {
	    return PhantomUtil.GetCurrentMouseCoord();
    }

    /// <summary>
    /// Milliseconds as a float from PhantomUtil. Every timer field in this class is stamped and
    /// compared with this clock, so mixing in another time source would break the elapsed-time
    /// tests.
    /// </summary>
    protected float timeGetTime()
    {
	    return PhantomUtil.PhantomGetTimeMS();
    }

    /// <summary>
    /// Forwards with true as the second argument; the meaning of that flag lives in the
    /// two-argument overload.
    /// </summary>
    protected void AdjustNumberOfFreeSpins(int adjust)
    {
	    this.AdjustNumberOfFreeSpins(adjust, true);
    }

    protected void DrawMid(PhantomTexture tex, double x, double y, RenderTransform rt)
    {
	    tex.DrawMid((float)x, (float)y, rt);
    }

    protected void DrawMid(PhantomTexture tex, float x, float y, RenderTransform rt)
    {
	    tex.DrawMid(x, y, rt);
    }

    protected void DrawMid(PhantomTexture tex, PhantomPoint p, RenderTransform rt)
    {
	    tex.DrawMid(p, rt);
    }

    /// <summary>
    /// The winning-lines wrapper is built before base.Awake runs, so it already exists for anything
    /// base.Awake triggers.
    /// </summary>
    public override void Awake()
    {
	    this.videoSlotWinningLinesVector = new PhantomFiveReelConvertedSlotGame.WinningLinesVector(this);
	    base.Awake();
    }

    /// <summary>
    /// Cell geometry comes from SlotUtilityFunctions keyed by m_eSlotType, so it follows the slot
    /// type rather than anything stored on this instance.
    /// </summary>
    protected PhantomRect GetSymbolBoundingRect(int reel, int row)
    {
	    return SlotUtilityFunctions.GetSymbolBoundingRect(reel, row, this.m_eSlotType);
    }

    public override void Start()
    {
	    base.Start();
    }

    /// <summary>
    /// m_iNumberOfRows is taken from m_eSlotType as it stands after base.Init returns.
    /// </summary>
    public override void Init()
    {
	    base.Init();
	    this.m_iNumberOfRows = SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType);
    }

    /// <summary>
    /// Routes the base denomination change through the virtual HandleDenominationChange so
    /// subclasses can wrap it. HandleDenominationChange must reach base.DoDenomChange, not
    /// this.DoDenomChange, or the two methods would call each other forever.
    /// </summary>
    public override void DoDenomChange()
    {
	    this.HandleDenominationChange();
    }

    public virtual void HandleDenominationChange()
    {
	    base.DoDenomChange();
    }

    /// <summary>
    /// Symbol classification hooks. Every default answers false, so a subclass that does not
    /// override them has no wild, scatter, bonus, free-spin or on-reels special symbols as far as
    /// this class is concerned.
    /// </summary>
    public virtual bool IsAWildSymbol(int symbol)
    {
	    return false;
    }

    public virtual bool IsAScatterSymbol(int symbol)
    {
	    return false;
    }

    public virtual bool IsABonusSymbol(int symbol)
    {
	    return false;
    }

    public virtual bool IsAFreeSpinSymbol(int symbol)
    {
	    return false;
    }

    public virtual bool IsAnOnReelsSpecialSymbol(int symbol)
    {
	    return false;
    }

    /// <summary>
    /// Polls the left mouse button (index 0) and, on the frame it is released, sends one synthetic
    /// event named OnReelsSpecialInputPanel to HandleBonusRoundInputEvent. Presses and holds
    /// produce nothing, and the empty default handler ignores the event.
    /// </summary>
    public override void HandleBonusInput()
    {
	    if (Input.GetMouseButtonUp(0))
	    {
		    PhantomFiveReelConvertedSlotGame.PhantomGUIEvent phantomGUIEvent = new PhantomFiveReelConvertedSlotGame.PhantomGUIEvent();
		    phantomGUIEvent.eventType = this.PHANTOM_LB_RELEASED;
		    phantomGUIEvent.controlName = "OnReelsSpecialInputPanel";
		    this.HandleBonusRoundInputEvent(phantomGUIEvent);
	    }
    }

    public virtual void HandleBonusRoundInputEvent(PhantomFiveReelConvertedSlotGame.PhantomGUIEvent e)
    {
    }

    /// <summary>
    /// Empty hook for a subclass's payline setup.
    /// </summary>
    protected virtual void InitPaylines()
    {
    }

    /// <summary>
    /// Fills symbolCoords for all 5 reels and 6 rows, including rows beyond m_iNumberOfRows on slot
    /// types with fewer rows. Indices here start at 0, unlike the 1-based row scans in the
    /// bonus-queueing methods.
    /// </summary>
    protected virtual void InitSymbolCoords()
    {
	    for (int i = 0; i < 5; i++)
	    {
		    for (int j = 0; j < 6; j++)
		    {
			    this.symbolCoords[i, j] = SlotUtilityFunctions.GetSymbolMidPosition(i, j, this.m_eSlotType);
		    }
	    }
    }

    /// <summary>
    /// Default credit-counter settings: 125 ms beats, no stinger, the CreditCounter loop sound, the
    /// idle state and a 100 ms fade-out delay. Subclasses override this to change sounds or tempo.
    /// InitSounds calls it before loading, so the filenames set here decide which samples are
    /// loaded.
    /// </summary>
    public virtual void SetCreditCounterLoopInformation()
    {
	    this.m_CreditCounterLoop.dBeatTime = 125f;
	    this.m_CreditCounterLoop.bHasStinger = false;
	    this.m_CreditCounterLoop.strStingerSoundFilename = string.Empty;
	    this.m_CreditCounterLoop.strCounterLoopFilename = "CreditCounter";
	    this.m_CreditCounterLoop.eState = 0;
	    // Both timers start at the current time, so elapsed-time arithmetic is defined even before
	    // StartCreditCounterLoop stamps dwEnderTimer again.
	    this.m_CreditCounterLoop.dwEnderTimer = this.timeGetTime();
	    this.m_CreditCounterLoop.dwFadeLoopTimer = this.timeGetTime();
	    this.m_CreditCounterLoop.dFadeLoopDelay = 100f;
	    this.m_CreditCounterLoop.iEnderBeatPoint = 0;
    }

    /// <summary>
    /// Advances the credit-counter loop once per call. The idle and looping states need no work.
    /// Only the stopping state checks whether the loop has reached the beat boundary chosen by
    /// SetCreditCounterLoopToStop; once it has, the loop returns to idle, plays the stinger if one
    /// is configured, and starts fading out the loop sample.
    /// </summary>
    protected override void UpdateCreditCounterLoop()
    {
	    switch (this.m_CreditCounterLoop.eState)
	    {
	    case 0:
		    break;
	    case 1:
		    break;
	    case 2:
		    // Ends on the first beat boundary after the stop request. With 125 ms beats and a stop
		    // 430 ms after the loop started, iEnderBeatPoint is 3, so the loop ends once 4 × 125 =
		    // 500 ms have passed since dwEnderTimer.
		    if (this.timeGetTime() - this.m_CreditCounterLoop.dwEnderTimer >= (float)(this.m_CreditCounterLoop.iEnderBeatPoint + 1) * this.m_CreditCounterLoop.dBeatTime)
		    {
			    this.m_CreditCounterLoop.eState = 0;
			    if (this.m_CreditCounterLoop.bHasStinger)
			    {
				    this.m_pSampleCreditCounterStinger.Play();
			    }
			    // The loop sample fades rather than stops, with dFadeLoopDelay as its first
			    // argument; the other two arguments are passed through as written.
			    this.m_pSampleCreditCounterLoop.SetFadeOut(this.m_CreditCounterLoop.dFadeLoopDelay, 100, 8);
		    }
		    break;
	    }
    }

    /// <summary>
    /// The settings must be in place before the samples are created and loaded, so
    /// SetCreditCounterLoopInformation runs first. A sample whose filename is empty is created but
    /// never loaded. A null filename would throw NullReferenceException at the Length test, so an
    /// override signals no sound with string.Empty, as the default does.
    /// </summary>
    public override void InitSounds()
    {
	    base.InitSounds();
	    this.SetCreditCounterLoopInformation();
	    this.m_pSampleCreditCounterLoop = new PhantomSample();
	    this.m_pSampleCreditCounterStinger = new PhantomSample();
	    if (this.m_CreditCounterLoop.strCounterLoopFilename.Length > 0)
	    {
		    this.m_pSampleCreditCounterLoop.LoadSound(this.m_CreditCounterLoop.strCounterLoopFilename);
	    }
	    if (this.m_CreditCounterLoop.strStingerSoundFilename.Length > 0)
	    {
		    this.m_pSampleCreditCounterStinger.LoadSound(this.m_CreditCounterLoop.strStingerSoundFilename);
	    }
    }

    /// <summary>
    /// Keeps only the reel in m_iCurrentReel; the row is dropped before the parameterless hook
    /// runs.
    /// </summary>
    public override void PlaySymbolLandingSound(int reel, int row)
    {
	    this.m_iCurrentReel = reel;
	    this.PlaySymbolLandingSound();
    }

    /// <summary>
    /// Landing-sound hook, empty by default. When it is called through the two-argument overload,
    /// m_iCurrentReel already holds the reel.
    /// </summary>
    public virtual void PlaySymbolLandingSound()
    {
    }

    /// <summary>
    /// Begins looping the counter sample, enters the looping state and stamps dwEnderTimer, from
    /// which SetCreditCounterLoopToStop measures beats.
    /// </summary>
    protected override void StartCreditCounterLoop()
    {
	    this.m_pSampleCreditCounterLoop.Loop();
	    this.m_CreditCounterLoop.eState = 1;
	    this.m_CreditCounterLoop.dwEnderTimer = this.timeGetTime();
    }

    /// <summary>
    /// Counting helpers that forward to the base counters; the shorter overloads pass false for the
    /// wild flag.
    /// </summary>
    protected virtual int GetNumberOfSymbolsOnPayline(int symbol, int payline)
    {
	    return this.GetNumberOfSymbolsOnPayline(symbol, payline, false);
    }

    /// <summary>
    /// Moves to the stopping state and records how many whole beats have elapsed since the loop
    /// started. The int cast truncates, so a stop 430 ms into 125 ms beats records 3, and
    /// UpdateCreditCounterLoop then waits for the end of beat 4.
    /// </summary>
    protected override void SetCreditCounterLoopToStop()
    {
	    this.m_CreditCounterLoop.eState = 2;
	    this.m_CreditCounterLoop.iEnderBeatPoint = (int)((this.timeGetTime() - this.m_CreditCounterLoop.dwEnderTimer) / this.m_CreditCounterLoop.dBeatTime);
    }

    protected virtual int GetNumberOfSymbolsOnThisReel(int reel, int symbol)
    {
	    return this.GetNumberOfSymbolsOnThisReel(reel, symbol, false);
    }

    protected virtual int GetNumberOfSymbolsOnThisReel(int reel, int symbol, bool bCountWild)
    {
	    return this.GetNumberOfSymbolsOnReel(reel, symbol, bCountWild);
    }

    protected virtual int GetNumberOfSymbolsOnThisRow(int row, int symbol)
    {
	    return this.GetNumberOfSymbolsOnThisRow(row, symbol, false);
    }

    protected virtual int GetNumberOfSymbolsOnThisRow(int row, int symbol, bool bCountWild)
    {
	    return this.GetNumberOfSymbolsOnRow(row, symbol, bCountWild);
    }

    protected virtual int GetNumberOfSymbolsOnReels(int symbol)
    {
	    return this.GetNumberOfSymbolsOnReels(symbol, false);
    }

    protected virtual int GetNumberOfSymbolsOnReels(int symbol, bool bCountWild)
    {
	    return this.GetTotalNumberOfSymbolsOnReels(symbol);
    }

    protected virtual int GetSymbolsRowOnThisReel(int reel, int symbol)
    {
	    return this.GetSymbolRowOnReel(reel, symbol);
    }

    public PhantomArrayList<WinningLineInfo> GetCurrentWinningLinesVector()
    {
	    return this.currentWinningLines;
    }

    /// <summary>
    /// Milliseconds since m_fStateUpdateTimer was last stamped; UpdateBonusTriggeredState resets
    /// that timer when a bonus starts.
    /// </summary>
    protected float GetLastStateUpdateTime()
    {
	    return this.timeGetTime() - this.m_fStateUpdateTimer;
    }

    /// <summary>
    /// Integer and float min and max wrappers over Mathf; the int versions use Mathf's int
    /// overloads, so no float rounding occurs.
    /// </summary>
    protected int PHANTOM_MIN(int temp1, int temp2)
    {
	    return Mathf.Min(temp1, temp2);
    }

    protected int PHANTOM_MAX(int temp1, int temp2)
    {
	    return Mathf.Max(temp1, temp2);
    }

    protected int min(int temp1, int temp2)
    {
	    return Mathf.Min(temp1, temp2);
    }

    protected int max(int temp1, int temp2)
    {
	    return Mathf.Max(temp1, temp2);
    }

    protected float min(float temp1, float temp2)
    {
	    return Mathf.Min(temp1, temp2);
    }

    protected float max(float temp1, float temp2)
    {
	    return Mathf.Max(temp1, temp2);
    }

    /// <summary>
    /// Formats with the N0 standard format: group separators and no decimals, in the current
    /// culture. So 1234567 becomes 1,234,567 under an English culture and uses other separators
    /// elsewhere.
    /// </summary>
    protected string GetFormattedString(int number)
    {
	    return number.ToString("N0");
    }

    /// <summary>
    /// Hook that draws the symbol layer; subclasses can override it to draw extras around the base
    /// layer.
    /// </summary>
    protected virtual void RenderSymbols()
    {
	    this.RenderSymbolsLayer();
    }

    /// <summary>
    /// Queues at most one pre-payout bonus, chosen in priority order: free spins, then the on-reels
    /// bonus, then the second-screen bonus. Each entry records the trigger delay, the bonus ID, the
    /// bonus paybox colour and every visible cell showing the triggering symbol, so the trigger
    /// display can highlight those cells. With all NeedToDo hooks at their false defaults, nothing
    /// is queued.
    /// </summary>
    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
    {
	    if (this.NeedToDoFreeSpins())
	    {
		    BonusInformation bonusInformation = new BonusInformation();
		    // Only the free-spins entry also asks for payline and scatter payout events and uses
		    // the payout task queue; the other two entries leave those fields at their defaults.
		    bonusInformation.bNeedsToShowPaylineInfo = true;
		    bonusInformation.bAddPaylinePayoutsEvent = true;
		    bonusInformation.bAddScatterPayoutsEvent = true;
		    bonusInformation.m_bUsePayoutTaskQueue = true;
		    bonusInformation.fTimeToShowTriggered = this.TimeToShowFreeSpinsTriggered();
		    bonusInformation.fTimeToTransitionOutOf = 0f;
		    bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
		    bonusInformation.iUniqueID = 2;
		    // Carries the free-spin count as it stands at queueing time.
		    bonusInformation.iFreeSpinCount = this.m_iNumberOfFreeSpins;
		    bonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
		    bonusInformation.line.AddWinningSymbol(this.GetFreeSpinSymbol());
		    bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    // Scans reels 0 to 4 and rows 1 up to the row count inclusive, because
		    // GetSymbolImageIndex is addressed with 1-based rows here; a three-row slot checks
		    // rows 1, 2 and 3.
		    for (int i = 0; i < 5; i++)
		    {
			    for (int j = 1; j < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; j++)
			    {
				    if (this.GetSymbolImageIndex(i, j) == this.GetFreeSpinSymbol())
				    {
					    bonusInformation.line.AddSymbolOfInterest(i, j);
				    }
			    }
		    }
		    this.AddBonusToQueue(bonusInformation, pQueue);
	    }
	    else if (this.NeedToDoOnReelsBonus())
	    {
		    BonusInformation bonusInformation2 = new BonusInformation();
		    bonusInformation2.bNeedsToShowPaylineInfo = true;
		    bonusInformation2.fTimeToShowTriggered = this.TimeToShowOnReelsBonusTriggered();
		    bonusInformation2.fTimeToTransitionOutOf = 0f;
		    bonusInformation2.eTaskType = BonusRoundTasks.BONUS;
		    // ID 1 is the on-reels bonus; InitBonus routes it to InitOnReelsSpecial.
		    bonusInformation2.iUniqueID = 1;
		    bonusInformation2.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
		    bonusInformation2.line.AddWinningSymbol(this.GetBonusSymbol());
		    bonusInformation2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    for (int k = 0; k < 5; k++)
		    {
			    for (int l = 1; l < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; l++)
			    {
				    if (this.GetSymbolImageIndex(k, l) == this.GetBonusSymbol())
				    {
					    bonusInformation2.line.AddSymbolOfInterest(k, l);
				    }
			    }
		    }
		    this.AddBonusToQueue(bonusInformation2, pQueue);
	    }
	    else if (this.NeedToDoSecondScreenBonus())
	    {
		    BonusInformation bonusInformation3 = new BonusInformation();
		    bonusInformation3.bNeedsToShowPaylineInfo = true;
		    bonusInformation3.fTimeToShowTriggered = this.TimeToShowSecondScreenBonusTriggered();
		    bonusInformation3.fTimeToTransitionOutOf = 0f;
		    bonusInformation3.eTaskType = BonusRoundTasks.BONUS;
		    // ID 0 is the second-screen bonus; InitBonus routes it to InitSecondScreenBonus. The
		    // highlighted cells use the same bonus symbol as the on-reels branch.
		    bonusInformation3.iUniqueID = 0;
		    bonusInformation3.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
		    bonusInformation3.line.AddWinningSymbol(this.GetBonusSymbol());
		    bonusInformation3.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    for (int m = 0; m < 5; m++)
		    {
			    for (int n = 1; n < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; n++)
			    {
				    if (this.GetSymbolImageIndex(m, n) == this.GetBonusSymbol())
				    {
					    bonusInformation3.line.AddSymbolOfInterest(m, n);
				    }
			    }
		    }
		    this.AddBonusToQueue(bonusInformation3, pQueue);
	    }
    }

    /// <summary>
    /// Queues the ID-4 entry on every call, with no symbols and no trigger delay. It acts as a
    /// checkpoint: when it starts, InitBonus decides whether a post-payout bonus is actually due.
    /// </summary>
    protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
	    BonusInformation bonusInformation = new BonusInformation();
	    bonusInformation.bNeedsToShowPaylineInfo = false;
	    bonusInformation.fTimeToShowTriggered = 0f;
	    bonusInformation.fTimeToTransitionOutOf = 0f;
	    bonusInformation.eTaskType = BonusRoundTasks.BONUS;
	    bonusInformation.iUniqueID = 4;
	    bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
	    this.AddBonusToQueue(bonusInformation, theQueue);
    }

    /// <summary>
    /// Starts the bonus that GetCurrentBonusID reports. IDs 0, 1 and 3 go to their Init hooks. ID 4
    /// pushes a post-payout entry (ID 3) to the front of the active task queue when
    /// NeedToDoPostPayoutBonus says so, and then calls CheckPayoutStatus either way. ID 2, free
    /// spins, is not handled here.
    /// </summary>
    public override void InitBonus()
    {
	    if (this.GetCurrentBonusID() == 0)
	    {
		    this.InitSecondScreenBonus();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 1)
	    {
		    this.InitOnReelsSpecial();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 3)
	    {
		    this.InitPostPayoutBonus();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 4)
	    {
		    if (this.NeedToDoPostPayoutBonus())
		    {
			    BonusInformation bonusInformation = new BonusInformation();
			    bonusInformation.bNeedsToShowPaylineInfo = true;
			    bonusInformation.bAddPaylinePayoutsEvent = true;
			    bonusInformation.bAddScatterPayoutsEvent = true;
			    bonusInformation.fTimeToShowTriggered = this.TimeToShowPostPayoutBonusTriggered();
			    bonusInformation.fTimeToTransitionOutOf = 0f;
			    bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			    bonusInformation.iUniqueID = 3;
			    bonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
			    bonusInformation.line.AddWinningSymbol(this.GetBonusSymbol());
			    bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			    for (int i = 0; i < 5; i++)
			    {
				    for (int j = 1; j < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; j++)
				    {
					    // Cells are matched against GetPostPayingOutBonusSymbol, so the
					    // highlighted cells follow that hook.
					    if (this.GetSymbolImageIndex(i, j) == this.GetPostPayingOutBonusSymbol())
					    {
						    bonusInformation.line.AddSymbolOfInterest(i, j);
					    }
				    }
			    }
			    // PushFront puts the new entry at the head of the active task queue.
			    this.GetRelevantTaskQueue().PushFront(bonusInformation);
		    }
		    this.CheckPayoutStatus();
	    }
    }

    /// <summary>
    /// Per-frame dispatch for bonuses 0, 1 and 3. Any other ID, including free spins (2) and the
    /// ID-4 check, does nothing here.
    /// </summary>
    public override void UpdateBonus()
    {
	    if (this.GetCurrentBonusID() == 0)
	    {
		    this.UpdateSecondScreenBonus();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 1)
	    {
		    this.UpdateOnReelsSpecial();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 3)
	    {
		    this.UpdatePostPayoutBonus();
	    }
    }

    /// <summary>
    /// Same routing as UpdateBonus, for drawing.
    /// </summary>
    public override void RenderBonusRound()
    {
	    if (this.GetCurrentBonusID() == 0)
	    {
		    this.RenderSecondScreenBonus();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 1)
	    {
		    this.RenderOnReelsSpecial();
		    return;
	    }
	    if (this.GetCurrentBonusID() == 3)
	    {
		    this.RenderPostPayoutBonus();
	    }
    }

    /// <summary>
    /// Per-bonus update, render and init hooks, all empty; concrete games override the ones for the
    /// bonuses they offer.
    /// </summary>
    public virtual void UpdateSecondScreenBonus()
    {
    }

    public virtual void UpdateOnReelsSpecial()
    {
    }

    public virtual void UpdatePostPayoutBonus()
    {
    }

    public virtual void RenderSecondScreenBonus()
    {
    }

    public virtual void RenderOnReelsSpecial()
    {
    }

    public virtual void RenderPostPayoutBonus()
    {
    }

    /// <summary>
    /// The trigger tests all default to false, so the base class on its own queues no trigger
    /// bonus, and the ID-4 check finds no post-payout bonus.
    /// </summary>
    public virtual bool NeedToDoFreeSpins()
    {
	    return false;
    }

    public virtual bool NeedToDoSecondScreenBonus()
    {
	    return false;
    }

    public virtual bool NeedToDoOnReelsBonus()
    {
	    return false;
    }

    public virtual bool NeedToDoPostPayoutBonus()
    {
	    return false;
    }

    public virtual void InitSecondScreenBonus()
    {
    }

    public virtual void InitOnReelsSpecial()
    {
    }

    /// <summary>
    /// Hooks for the triggered display of each bonus, empty by default.
    /// </summary>
    public virtual void InitOnReelsSpecialTriggeredState()
    {
    }

    public virtual void InitFreeSpinsTriggeredState()
    {
    }

    public virtual void InitSecondScreenBonusTriggeredState()
    {
    }

    /// <summary>
    /// Holds the triggered display until the newest bonus entry's fTimeToShowTriggered has passed
    /// since m_fStateUpdateTimer and bOkToStartBonus agrees. It then starts that bonus in one step.
    /// </summary>
    public override void UpdateBonusTriggeredState()
    {
	    // With a timer stamp of 10000 ms and the default 2000 ms delay, the bonus starts on the
	    // first update after 12000 ms; the comparison is strict, so exactly 12000 does not yet
	    // qualify. Last() and [Size() - 1] below both read the newest stack entry, so the stack
	    // must be non-empty whenever this state runs.
	    if (PhantomUtil.PhantomGetTimeMS() - this.m_fStateUpdateTimer > this.m_CurrentBonusStack.Last().fTimeToShowTriggered && this.bOkToStartBonus())
	    {
		    this.m_eGameState = GameStates.DOING_BONUS;
		    this.m_eRenderState = RenderStates.SHOWING_BONUS;
		    SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(this.m_CurrentBonusStack[this.m_CurrentBonusStack.Size() - 1].bHideHUDItems));
		    // Winning lines are cleared and symbols set idle before InitBonus, so the bonus starts
		    // from a plain reel display.
		    this.ClearWinningLines();
		    this.SetAllSymbolsState(SymbolStates.IDLE);
		    this.InitBonus();
		    // The timer is reset after InitBonus, so the bonus's own timing counts from its start.
		    this.m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
	    }
    }

    /// <summary>
    /// Calls the base class's triggered-state logic directly, skipping the override above, so the
    /// second-screen path uses the inherited wait-and-start rules.
    /// </summary>
    protected virtual void UpdateSecondScreenBonusTriggeredState()
    {
	    base.UpdateBonusTriggeredState();
    }

    protected virtual void InitPostPayoutBonus()
    {
    }

    protected virtual void InitPostPayoutBonusTriggeredState()
    {
    }

    /// <summary>
    /// After free spins end, pushes at most one follow-up to the front of the active task queue,
    /// preferring the on-reels bonus over the second-screen bonus, then calls CheckPayoutStatus
    /// either way. The entries match those that AddPrePayBonusRoundsToQueue builds for IDs 1 and 0.
    /// </summary>
    protected virtual void CheckPostFreeSpinModeStatus()
    {
	    if (this.NeedToDoOnReelsBonus())
	    {
		    BonusInformation bonusInformation = new BonusInformation();
		    bonusInformation.bNeedsToShowPaylineInfo = true;
		    bonusInformation.fTimeToShowTriggered = this.TimeToShowOnReelsBonusTriggered();
		    bonusInformation.fTimeToTransitionOutOf = 0f;
		    bonusInformation.eTaskType = BonusRoundTasks.BONUS;
		    bonusInformation.iUniqueID = 1;
		    bonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
		    bonusInformation.line.AddWinningSymbol(this.GetBonusSymbol());
		    bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    for (int i = 0; i < 5; i++)
		    {
			    for (int j = 1; j < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; j++)
			    {
				    if (this.GetSymbolImageIndex(i, j) == this.GetBonusSymbol())
				    {
					    bonusInformation.line.AddSymbolOfInterest(i, j);
				    }
			    }
		    }
		    this.GetRelevantTaskQueue().PushFront(bonusInformation);
	    }
	    else if (this.NeedToDoSecondScreenBonus())
	    {
		    BonusInformation bonusInformation2 = new BonusInformation();
		    bonusInformation2.bNeedsToShowPaylineInfo = true;
		    bonusInformation2.fTimeToShowTriggered = this.TimeToShowSecondScreenBonusTriggered();
		    bonusInformation2.fTimeToTransitionOutOf = 0f;
		    bonusInformation2.eTaskType = BonusRoundTasks.BONUS;
		    bonusInformation2.iUniqueID = 0;
		    bonusInformation2.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
		    bonusInformation2.line.AddWinningSymbol(this.GetBonusSymbol());
		    bonusInformation2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    for (int k = 0; k < 5; k++)
		    {
			    for (int l = 1; l < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; l++)
			    {
				    if (this.GetSymbolImageIndex(k, l) == this.GetBonusSymbol())
				    {
					    bonusInformation2.line.AddSymbolOfInterest(k, l);
				    }
			    }
		    }
		    this.GetRelevantTaskQueue().PushFront(bonusInformation2);
	    }
	    this.CheckPayoutStatus();
    }

    /// <summary>
    /// A finished second-screen bonus queues nothing further by default and goes straight to the
    /// payout check.
    /// </summary>
    public virtual void CheckPostSecondScreenBonusStatus()
    {
	    this.CheckPayoutStatus();
    }

    /// <summary>
    /// Pushes a free-spins entry (ID 2) to the front of the active task queue unconditionally,
    /// built like the pre-payout free-spins entry with the current spin count, then calls
    /// CheckPayoutStatus.
    /// </summary>
    protected virtual void LaunchFreeSpinsAfterSecondScreenBonus()
    {
	    BonusInformation bonusInformation = new BonusInformation();
	    bonusInformation.bNeedsToShowPaylineInfo = true;
	    bonusInformation.bAddPaylinePayoutsEvent = true;
	    bonusInformation.bAddScatterPayoutsEvent = true;
	    bonusInformation.m_bUsePayoutTaskQueue = true;
	    bonusInformation.fTimeToShowTriggered = this.TimeToShowFreeSpinsTriggered();
	    bonusInformation.fTimeToTransitionOutOf = 0f;
	    bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
	    bonusInformation.iUniqueID = 2;
	    bonusInformation.iFreeSpinCount = this.m_iNumberOfFreeSpins;
	    bonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
	    bonusInformation.line.AddWinningSymbol(this.GetFreeSpinSymbol());
	    bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
	    for (int i = 0; i < 5; i++)
	    {
		    for (int j = 1; j < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; j++)
		    {
			    if (this.GetSymbolImageIndex(i, j) == this.GetFreeSpinSymbol())
			    {
				    bonusInformation.line.AddSymbolOfInterest(i, j);
			    }
		    }
	    }
	    this.GetRelevantTaskQueue().PushFront(bonusInformation);
	    this.CheckPayoutStatus();
    }

    /// <summary>
    /// After an on-reels bonus only a second-screen bonus can follow; CheckPayoutStatus runs last
    /// either way, after any push.
    /// </summary>
    protected virtual void CheckPostOnReelsSpecialStatus()
    {
	    if (this.NeedToDoSecondScreenBonus())
	    {
		    BonusInformation bonusInformation = new BonusInformation();
		    bonusInformation.bNeedsToShowPaylineInfo = true;
		    bonusInformation.fTimeToShowTriggered = this.TimeToShowSecondScreenBonusTriggered();
		    bonusInformation.fTimeToTransitionOutOf = 0f;
		    bonusInformation.eTaskType = BonusRoundTasks.BONUS;
		    bonusInformation.iUniqueID = 0;
		    bonusInformation.line.payboxColor = SlotUtilityFunctions.GetBonusPayboxColor(this.m_eSlotType);
		    bonusInformation.line.AddWinningSymbol(this.GetBonusSymbol());
		    bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    for (int i = 0; i < 5; i++)
		    {
			    for (int j = 1; j < SlotUtilityFunctions.GetSlotRowCount(this.m_eSlotType) + 1; j++)
			    {
				    if (this.GetSymbolImageIndex(i, j) == this.GetBonusSymbol())
				    {
					    bonusInformation.line.AddSymbolOfInterest(i, j);
				    }
			    }
		    }
		    this.GetRelevantTaskQueue().PushFront(bonusInformation);
	    }
	    this.CheckPayoutStatus();
    }

    /// <summary>
    /// Render hooks for parts of the screen, empty by default.
    /// </summary>
    protected virtual void RenderInsertMoney()
    {
    }

    protected virtual void RenderPlayerInformation()
    {
    }

    protected virtual void RenderJackpotMovie()
    {
    }

    protected virtual void RenderHandPayCheck()
    {
    }

    /// <summary>
    /// Trigger display delays in milliseconds, 2000 each by default. They become
    /// fTimeToShowTriggered and are compared in UpdateBonusTriggeredState.
    /// </summary>
    protected virtual float TimeToShowOnReelsBonusTriggered()
    {
	    return 2000f;
    }

    protected virtual float TimeToShowSecondScreenBonusTriggered()
    {
	    return 2000f;
    }

    public override float TimeToShowFreeSpinsTriggered()
    {
	    return 2000f;
    }

    protected virtual float TimeToShowPostPayoutBonusTriggered()
    {
	    return 2000f;
    }

    /// <summary>
    /// Row that the payline passes through on the given reel, taken from the payline shape for
    /// m_eSlotType.
    /// </summary>
    protected int GetPaylineRow(int reel, int payline)
    {
	    return SlotUtilityFunctions.GetPaylineShape(payline, this.m_eSlotType).GetRowForReel(reel);
    }

    /// <summary>
    /// Scales both points by 1024 on x and 768 on y, then compares squared distances, which avoids
    /// a square root; the radius is therefore in the scaled units. A centre at (0.5, 0.5) and a
    /// point at (0.51, 0.5) become (512, 384) and (522.24, 384), which are 10.24 apart, so radius
    /// 11 contains the point and radius 10 does not. A point exactly on the circle counts as
    /// inside.
    /// </summary>
    public virtual bool IsPointInCircle(PhantomPoint pCircleCenter, float fCircleRadius, PhantomPoint pCandidatePoint)
    {
	    pCircleCenter.x *= 1024f;
	    pCircleCenter.y *= 768f;
	    pCandidatePoint.x *= 1024f;
	    pCandidatePoint.y *= 768f;
	    float num = (pCandidatePoint.x - pCircleCenter.x) * (pCandidatePoint.x - pCircleCenter.x) + (pCandidatePoint.y - pCircleCenter.y) * (pCandidatePoint.y - pCircleCenter.y);
	    float num2 = fCircleRadius * fCircleRadius;
	    return num <= num2;
    }

    /// <summary>
    /// A 2-D point that moves in a straight line from origin to destination over a fixed travel
    /// time, driven by Update. PhantomMovingTexture also uses instances as one-dimensional tweens
    /// by keeping x at 0 and animating y.
    /// </summary>
    public class MoveableItem
    {
	    public PhantomPoint m_pPosition;

	    public PhantomPoint m_pOrigin;

	    public PhantomPoint m_pDestination;

	    /// <summary>
	    /// Speed in units per second, which MoveV turns into a travel time. It also gates Update,
	    /// which moves nothing while the speed is 0 or below.
	    /// </summary>
	    public float m_fVelocity;

	    public bool m_bMoving;

	    /// <summary>
	    /// PhantomGetTimeMS stamp of the current move's start; elapsed time is measured from here.
	    /// </summary>
	    public float m_dwStartMovingTime;

	    /// <summary>
	    /// Milliseconds that the current move takes from origin to destination.
	    /// </summary>
	    public float m_dwTravelTime;

	    /// <summary>
	    /// Starts at rest at (0, 0) with a speed of 0.5 units per second.
	    /// </summary>
	    public MoveableItem()
	    {
		    this.SnapToLocation(0.0, 0.0);
		    this.m_bMoving = false;
		    this.m_fVelocity = 0.5f;
	    }

	    /// <summary>
	    /// Interpolates each axis independently and linearly. The distance covered is |destination
	    /// - origin| / travel time × elapsed, clamped so the position never passes the destination.
	    /// Movement ends once both axes have arrived.
	    /// </summary>
	    public virtual void Update()
	    {
		    if (this.m_bMoving && this.m_fVelocity > 0.0)
		    {
			    float num = PhantomUtil.PhantomGetTimeMS() - this.m_dwStartMovingTime;
			    float num2 = this.m_pDestination.x - this.m_pOrigin.x;
			    num2 = ((num2 > 0f) ? num2 : (-num2));
			    // With origin (0, 0), destination (100, -50), travel 1000 ms and 400 ms elapsed: x
			    // = min(100, 40) = 40 and y = max(-50, -20) = -20.
			    float num3 = num2 / this.m_dwTravelTime * num;
			    if (this.m_pOrigin.x < this.m_pDestination.x)
			    {
				    this.m_pPosition.x = Mathf.Min(this.m_pDestination.x, this.m_pOrigin.x + num3);
			    }
			    else
			    {
				    this.m_pPosition.x = Mathf.Max(this.m_pDestination.x, this.m_pOrigin.x - num3);
			    }
			    float num4 = this.m_pDestination.y - this.m_pOrigin.y;
			    num4 = ((num4 > 0f) ? num4 : (-num4));
			    num3 = num4 / this.m_dwTravelTime * num;
			    if (this.m_pOrigin.y < this.m_pDestination.y)
			    {
				    this.m_pPosition.y = Mathf.Min(this.m_pDestination.y, this.m_pOrigin.y + num3);
			    }
			    else
			    {
				    this.m_pPosition.y = Mathf.Max(this.m_pDestination.y, this.m_pOrigin.y - num3);
			    }
			    // Exact float equality works because the Min and Max clamps copy the destination
			    // values unchanged on arrival.
			    if (this.m_pPosition.x == this.m_pDestination.x && this.m_pPosition.y == this.m_pDestination.y)
			    {
				    this.m_bMoving = false;
			    }
		    }
	    }

	    /// <summary>
	    /// The two-coordinate Move uses the stored speed. The three-argument Move below takes a
	    /// travel time instead, so the overloads differ in meaning, not just in their parameters.
	    /// </summary>
	    public void Move(float x, float y)
	    {
		    this.MoveV(x, y, this.m_fVelocity);
	    }

	    public void Move(PhantomPoint p)
	    {
		    this.MoveV(p, this.m_fVelocity);
	    }

	    /// <summary>
	    /// Converts speed to travel time as 1000 × distance / speed milliseconds, so moving 0.5
	    /// units at 0.5 per second takes 1000 ms. A zero distance gives 10 ms instead, so the move
	    /// still completes through the normal arrival path. The speed becomes the new default for
	    /// later Move(x, y) calls.
	    /// </summary>
	    public void MoveV(float x, float y, float fVelocity)
	    {
		    this.m_fVelocity = fVelocity;
		    this.m_dwTravelTime = 1000f * Mathf.Pow(Mathf.Pow(x - this.m_pPosition.x, 2f) + Mathf.Pow(y - this.m_pPosition.y, 2f), 0.5f) / this.m_fVelocity;
		    if (this.m_dwTravelTime == 0f)
		    {
			    this.m_dwTravelTime = 10f;
		    }
		    this.Move(x, y, this.m_dwTravelTime);
	    }

	    public void MoveV(PhantomPoint p, float fVelocity)
	    {
		    this.MoveV(p.x, p.y, fVelocity);
	    }

	    /// <summary>
	    /// Begins a timed move from wherever the item currently is, so restarting mid-move
	    /// continues from the current position rather than jumping back.
	    /// </summary>
	    public void Move(float x, float y, float dwTravelTime)
	    {
		    this.m_pOrigin = this.m_pPosition;
		    this.m_pDestination.x = x;
		    this.m_pDestination.y = y;
		    this.m_dwTravelTime = dwTravelTime;
		    this.m_bMoving = true;
		    this.m_dwStartMovingTime = PhantomUtil.PhantomGetTimeMS();
	    }

	    public void Move(PhantomPoint p, float dwTravelTime)
	    {
		    this.Move(p.x, p.y, dwTravelTime);
	    }

	    /// <summary>
	    /// Places the item at once and ends any move. Origin, position and destination coincide, so
	    /// GetPctToDestination reports 1.
	    /// </summary>
	    public void SnapToLocation(double x, double y)
	    {
		    this.SnapToLocation((float)x, (float)y);
	    }

	    public void SnapToLocation(float x, float y)
	    {
		    this.m_pPosition.x = x;
		    this.m_pPosition.y = y;
		    this.m_pOrigin = this.m_pPosition;
		    this.m_pDestination = this.m_pPosition;
		    this.m_bMoving = false;
		    this.m_dwStartMovingTime = PhantomUtil.PhantomGetTimeMS();
	    }

	    public void SnapToLocation(PhantomPoint p)
	    {
		    this.SnapToLocation(p.x, p.y);
	    }

	    /// <summary>
	    /// Fraction of the travel time elapsed, clamped to [0, 1]; it is 1 when idle or when the
	    /// travel time is 0. A 500 ms move that is 125 ms in reports 0.25. It measures time, not
	    /// distance.
	    /// </summary>
	    public float GetPctToDestination()
	    {
		    if (!this.m_bMoving || this.m_dwTravelTime == 0f)
		    {
			    return 1f;
		    }
		    float num = PhantomUtil.PhantomGetTimeMS() - this.m_dwStartMovingTime;
		    return Mathf.Min(1f, Mathf.Max(0f, num / this.m_dwTravelTime));
	    }
    }

    /// <summary>
    /// A drawable (a texture, a tile-map movie or a text area) that moves like MoveableItem and
    /// also scales, fades and rotates through three private MoveableItems; their y coordinates hold
    /// the scale factor, the alpha and the rotation in degrees. Update advances them and runs the
    /// repeat logic for fade in and out, scale in and out, crossfades and three rotation modes. The
    /// draw methods read the current values into a RenderTransform.
    /// </summary>
    protected class PhantomMovingTexture : PhantomFiveReelConvertedSlotGame.MoveableItem
    {
	    /// <summary>
	    /// Tweens for scale, alpha and rotation; only their y values matter.
	    /// </summary>
	    private PhantomFiveReelConvertedSlotGame.MoveableItem m_MIScaler;

	    private PhantomFiveReelConvertedSlotGame.MoveableItem m_MIFader;

	    private PhantomFiveReelConvertedSlotGame.MoveableItem m_MIRotationControl;

	    private float m_dwFadeTime;

	    private float m_dwScaleTime;

	    private float m_dwRotationTime;

	    /// <summary>
	    /// How long an oscillation rests at each extreme, in milliseconds; 0 means no rest.
	    /// </summary>
	    private float m_dwOscillationPauseTime;

	    /// <summary>
	    /// While an oscillation leg is in progress, Update refreshes this every frame, so on
	    /// arrival it holds roughly the arrival time, and the rest is measured from it.
	    /// </summary>
	    private float m_dwRotationPauseStartTime;

	    private bool m_bDoingOscillationRotation;

	    private bool m_bLoopRotation;

	    private bool m_bRotating;

	    private bool m_bStartRotationClockwise;

	    /// <summary>
	    /// Direction flag for the current rotation leg. In the oscillation and return modes, Update
	    /// reads it together with m_bStartRotationClockwise to decide which target comes next.
	    /// </summary>
	    private bool m_bIncreasingRotDegree;

	    private bool m_bReturnToStartingRotation;

	    private int m_nTimesToRotate;

	    private float m_fStartRot;

	    private float m_fEndRot;

	    private float m_fOscillationCenterDegrees;

	    private bool m_bUseMovie;

	    private PhantomTexture m_strTextureName;

	    private PhantomFiveReelConvertedSlotGame.PhantomBinkVideo m_pPVMovie;

	    private bool m_bUseTextArea;

	    private PhantomFiveReelConvertedSlotGame.PhantomTextArea m_pTextArea;

	    private bool m_bFadinInAndOutLoops;

	    private bool m_bDoingFadeInAndOutAction;

	    private bool m_bPausingFadeInAndOutAction;

	    private bool m_bFadingIn;

	    private float m_dwPauseAtEndFadeTime;

	    private float m_dwFadeOutTime;

	    private float m_dwFadeInAndOutPauseStartTime;

	    private bool m_bFlipHorizontally;

	    private bool m_bFlipVertically;

	    private bool m_bScaleInAndOutLoops;

	    private bool m_bDoingScaleInAndOutAction;

	    private bool m_bPausingScaleInAndOutAction;

	    private bool m_bScalingIn;

	    private float m_dwPauseAtEndScaleTime;

	    private float m_dwScaleOutTime;

	    private float m_dwScaleInAndOutPauseStartTime;

	    /// <summary>
	    /// True while FadeToNewTexture is crossfading. Plain Fade and FadeInAndOut calls are
	    /// ignored meanwhile, and Update swaps m_strNewTextureName into m_strTextureName once the
	    /// fade tween completes.
	    /// </summary>
	    private bool m_bFadingToNewTexture;

	    private PhantomTexture m_strNewTextureName;

	    private float m_fXScale;

	    private float m_fYScale;

	    /// <summary>
	    /// The cycle limit for a looping FadeInAndOut, where 0 means unlimited, and the number of
	    /// cycles completed so far.
	    /// </summary>
	    private int m_iTimesToFadeInAndOut;

	    private int m_iCurrentFadeInAndOutActionCount;

	    /// <summary>
	    /// Starts fully opaque at scale 1 and rotation 0, with 500 ms default times and no content
	    /// assigned; one of the InitFor methods must be called before anything draws.
	    /// </summary>
	    public PhantomMovingTexture()
	    {
		    this.m_MIScaler = new PhantomFiveReelConvertedSlotGame.MoveableItem();
		    this.m_MIFader = new PhantomFiveReelConvertedSlotGame.MoveableItem();
		    this.m_MIRotationControl = new PhantomFiveReelConvertedSlotGame.MoveableItem();
		    this.m_MIScaler.SnapToLocation(0.0, 1.0);
		    this.m_MIFader.SnapToLocation(0.0, 1.0);
		    this.m_MIRotationControl.SnapToLocation(0.0, 0.0);
		    this.m_dwFadeTime = 500f;
		    this.m_dwScaleTime = 500f;
		    this.m_dwRotationTime = 500f;
		    this.m_dwOscillationPauseTime = 0f;
		    this.m_bDoingOscillationRotation = false;
		    this.m_bRotating = false;
		    this.m_bLoopRotation = false;
		    this.m_bStartRotationClockwise = true;
		    this.m_bIncreasingRotDegree = true;
		    this.m_bReturnToStartingRotation = false;
		    this.m_nTimesToRotate = 1;
		    this.m_fOscillationCenterDegrees = 0f;
		    this.m_fStartRot = 0f;
		    this.m_fEndRot = 0f;
		    this.m_bUseMovie = false;
		    this.m_strTextureName = null;
		    this.m_pPVMovie = null;
		    this.m_bUseTextArea = false;
		    this.m_pTextArea = null;
		    this.m_bFadinInAndOutLoops = false;
		    this.m_bDoingFadeInAndOutAction = false;
		    this.m_bPausingFadeInAndOutAction = false;
		    this.m_bFadingIn = false;
		    this.m_dwPauseAtEndFadeTime = 0f;
		    this.m_dwFadeOutTime = 0f;
		    this.m_dwFadeInAndOutPauseStartTime = 0f;
		    this.m_bFlipHorizontally = false;
		    this.m_bFlipVertically = false;
		    this.m_bScaleInAndOutLoops = false;
		    this.m_bDoingScaleInAndOutAction = false;
		    this.m_bPausingScaleInAndOutAction = false;
		    this.m_bScalingIn = false;
		    this.m_dwPauseAtEndScaleTime = 0f;
		    this.m_dwScaleOutTime = 0f;
		    this.m_dwScaleInAndOutPauseStartTime = 0f;
		    this.m_bFadingToNewTexture = false;
		    this.m_strNewTextureName = null;
		    this.m_fXScale = 1f;
		    this.m_fYScale = 1f;
		    this.m_iTimesToFadeInAndOut = 1;
	    }

	    /// <summary>
	    /// Jumps to the start scale and tweens to the end scale over m_dwScaleTime (500 ms unless
	    /// changed); the overload below takes an explicit time.
	    /// </summary>
	    public void Scale(float fStartScale, float fEndScale)
	    {
		    this.m_MIScaler.SnapToLocation(0f, fStartScale);
		    this.m_MIScaler.Move(0f, fEndScale, this.m_dwScaleTime);
	    }

	    public void Scale(float fStartScale, float fEndScale, float dwScaleTime)
	    {
		    this.m_MIScaler.SnapToLocation(0f, fStartScale);
		    this.m_MIScaler.Move(0f, fEndScale, dwScaleTime);
	    }

	    /// <summary>
	    /// Tweens the scale from start to end, optionally rests there, then tweens back, with
	    /// Update driving the later legs. A scale-out time of 0 reuses the scale-in time, and
	    /// bLoops repeats the cycle until it is stopped.
	    /// </summary>
	    public void ScaleInAndOut(float fStartScale, float fEndScale, float dwScaleInTime)
	    {
		    this.ScaleInAndOut(fStartScale, fEndScale, dwScaleInTime, 0f, 0f, false);
	    }

	    public void ScaleInAndOut(float fStartScale, float fEndScale, float dwScaleInTime, float dwPauseAtEndScaleTime)
	    {
		    this.ScaleInAndOut(fStartScale, fEndScale, dwScaleInTime, dwPauseAtEndScaleTime, 0f, false);
	    }

	    public void ScaleInAndOut(float fStartScale, float fEndScale, float dwScaleInTime, float dwPauseAtEndScaleTime, float dwScaleOutTime)
	    {
		    this.ScaleInAndOut(fStartScale, fEndScale, dwScaleInTime, dwPauseAtEndScaleTime, dwScaleOutTime, false);
	    }

	    public void ScaleInAndOut(float fStartScale, float fEndScale, float dwScaleInTime, float dwPauseAtEndScaleTime, float dwScaleOutTime, bool bLoops)
	    {
		    this.m_bDoingScaleInAndOutAction = true;
		    this.m_bScalingIn = true;
		    this.m_bScaleInAndOutLoops = bLoops;
		    this.m_bPausingScaleInAndOutAction = false;
		    this.m_MIScaler.SnapToLocation(0f, fStartScale);
		    this.m_MIScaler.Move(0f, fEndScale, dwScaleInTime);
		    if (dwScaleOutTime == 0f)
		    {
			    this.m_dwScaleOutTime = dwScaleInTime;
		    }
		    else
		    {
			    this.m_dwScaleOutTime = dwScaleOutTime;
		    }
		    this.m_dwPauseAtEndScaleTime = dwPauseAtEndScaleTime;
	    }

	    /// <summary>
	    /// Same as Scale, but for alpha. It does nothing while a crossfade is in progress, so a
	    /// crossfade cannot be interrupted this way.
	    /// </summary>
	    public void Fade(float fStartFade, float fEndFade)
	    {
		    if (this.m_bFadingToNewTexture)
		    {
			    return;
		    }
		    this.m_MIFader.SnapToLocation(0f, fStartFade);
		    this.m_MIFader.Move(0f, fEndFade, this.m_dwFadeTime);
	    }

	    public void Fade(float fStartFade, float fEndFade, float dwFadeTime)
	    {
		    if (this.m_bFadingToNewTexture)
		    {
			    return;
		    }
		    this.m_MIFader.SnapToLocation(0f, fStartFade);
		    this.m_MIFader.Move(0f, fEndFade, dwFadeTime);
	    }

	    /// <summary>
	    /// Crossfades from the current texture to strNewTexture. Draw shows the new texture at the
	    /// fader's alpha and the old one at 1 minus that alpha, so fading from 0 to 1 moves fully
	    /// from old to new. Other fade calls are ignored while it runs.
	    /// </summary>
	    public void FadeToNewTexture(float fStartFade, float fEndFade, float dwFadeTime, PhantomTexture strNewTexture)
	    {
		    this.m_bFadingToNewTexture = true;
		    this.m_strNewTextureName = strNewTexture;
		    this.m_MIFader.SnapToLocation(0f, fStartFade);
		    this.m_MIFader.Move(0f, fEndFade, dwFadeTime);
	    }

	    public void FadeInAndOut(float fStartFade, float fEndFade, float dwFadeInTime)
	    {
		    this.FadeInAndOut(fStartFade, fEndFade, dwFadeInTime, 0f, 0f, false, 0);
	    }

	    public void FadeInAndOut(float fStartFade, float fEndFade, float dwFadeInTime, float dwPauseAtEndFadeTime)
	    {
		    this.FadeInAndOut(fStartFade, fEndFade, dwFadeInTime, dwPauseAtEndFadeTime, 0f, false, 0);
	    }

	    public void FadeInAndOut(float fStartFade, float fEndFade, float dwFadeInTime, float dwPauseAtEndFadeTime, float dwFadeOutTime)
	    {
		    this.FadeInAndOut(fStartFade, fEndFade, dwFadeInTime, dwPauseAtEndFadeTime, dwFadeOutTime, false, 0);
	    }

	    public void FadeInAndOut(float fStartFade, float fEndFade, float dwFadeInTime, float dwPauseAtEndFadeTime, float dwFadeOutTime, bool bLoops)
	    {
		    this.FadeInAndOut(fStartFade, fEndFade, dwFadeInTime, dwPauseAtEndFadeTime, dwFadeOutTime, bLoops, 0);
	    }

	    /// <summary>
	    /// Fades from start to end, rests for dwPauseAtEndFadeTime, fades back, and optionally
	    /// repeats. nTimes limits the cycles only when bLoops is true, with 0 meaning unlimited;
	    /// without bLoops a single cycle runs. A fade-out time of 0 reuses the fade-in time. The
	    /// call is ignored during a crossfade.
	    /// </summary>
	    public void FadeInAndOut(float fStartFade, float fEndFade, float dwFadeInTime, float dwPauseAtEndFadeTime, float dwFadeOutTime, bool bLoops, int nTimes)
	    {
		    if (this.m_bFadingToNewTexture)
		    {
			    return;
		    }
		    this.m_bDoingFadeInAndOutAction = true;
		    this.m_bFadingIn = true;
		    this.m_bFadinInAndOutLoops = bLoops;
		    this.m_iTimesToFadeInAndOut = nTimes;
		    this.m_iCurrentFadeInAndOutActionCount = 0;
		    this.m_bPausingFadeInAndOutAction = false;
		    this.m_MIFader.SnapToLocation(0f, fStartFade);
		    this.m_MIFader.Move(0f, fEndFade, dwFadeInTime);
		    if (dwFadeOutTime == 0f)
		    {
			    this.m_dwFadeOutTime = dwFadeInTime;
		    }
		    else
		    {
			    this.m_dwFadeOutTime = dwFadeOutTime;
		    }
		    this.m_dwPauseAtEndFadeTime = dwPauseAtEndFadeTime;
	    }

	    /// <summary>
	    /// Rotates from start to target. With no count the rotation repeats forever, and each
	    /// repeat snaps back to the start.
	    /// </summary>
	    public void Rotate(float fRotStart, float fRotTarget, float dwRotTime)
	    {
		    this.Rotate(fRotStart, fRotTarget, dwRotTime, 0);
	    }

	    /// <summary>
	    /// nTimes counts sweeps: Rotate(0, 360, 1000, 2) sweeps twice and stops at 360, while 0
	    /// loops indefinitely.
	    /// </summary>
	    public void Rotate(float fRotStart, float fRotTarget, float dwRotTime, int nTimes)
	    {
		    this.m_MIRotationControl.SnapToLocation(0f, fRotStart);
		    this.m_MIRotationControl.Move(0f, fRotTarget, dwRotTime);
		    this.m_dwRotationTime = dwRotTime;
		    this.m_fStartRot = fRotStart;
		    this.m_fEndRot = fRotTarget;
		    this.m_bLoopRotation = (nTimes == 0);
		    this.m_nTimesToRotate = nTimes;
		    this.m_bRotating = true;
		    this.m_bDoingOscillationRotation = false;
		    this.m_bReturnToStartingRotation = false;
	    }

	    /// <summary>
	    /// Sweeps from start to target and back, each half taking half of dwRotTime, and counts one
	    /// full out-and-back as one pass; 0 passes loops forever. The direction flags record which
	    /// way the first leg goes, so Update can tell an outbound leg from a return.
	    /// RotateAndReturn(0, 30, 1000, 2) swings from 0 to 30 and back twice, 500 ms per leg, and
	    /// ends snapped at 0.
	    /// </summary>
	    public void RotateAndReturn(float fRotStart, float fRotTarget, float dwRotTime, int nTimes)
	    {
		    this.m_MIRotationControl.SnapToLocation(0f, fRotStart);
		    this.m_MIRotationControl.Move(0f, fRotTarget, dwRotTime / 2f);
		    this.m_dwRotationTime = dwRotTime;
		    this.m_fStartRot = fRotStart;
		    this.m_fEndRot = fRotTarget;
		    this.m_bLoopRotation = (nTimes == 0);
		    this.m_nTimesToRotate = nTimes;
		    this.m_bRotating = true;
		    this.m_bReturnToStartingRotation = true;
		    this.m_bDoingOscillationRotation = false;
		    if (fRotTarget > fRotStart)
		    {
			    this.m_bIncreasingRotDegree = true;
			    this.m_bStartRotationClockwise = true;
			    return;
		    }
		    this.m_bIncreasingRotDegree = false;
		    this.m_bStartRotationClockwise = false;
	    }

	    /// <summary>
	    /// Wraps num into the range 0 to max by repeated subtraction or addition, taking one step
	    /// per multiple of max that num lies away: fmod(370, 360) is 10 and fmod(-20, 360) is 340.
	    /// The first loop tests num &gt; max, so a value equal to max stays max, and fmod(360, 360)
	    /// is 360.
	    /// </summary>
	    protected float fmod(float num, float max)
	    {
		    float num2;
		    for (num2 = num; num2 > max; num2 -= max)
		    {
		    }
		    while (num2 < 0f)
		    {
			    num2 += max;
		    }
		    return num2;
	    }

	    /// <summary>
	    /// Swings around fRotCenter by fDegreesToRotateFromEquilibrium in four legs, each a quarter
	    /// of dwOscillatoryDuration: centre to one extreme, back to centre, on to the other
	    /// extreme, back to centre. It rests for dwTimeToPauseAtExtremes at each extreme. With
	    /// centre 90 and 20 degrees the extremes are 70 and 110, and starting clockwise the path is
	    /// 90, 110, 90, 70, 90. nOscillationCount counts full swings, with 0 meaning forever.
	    /// </summary>
	    public void RotateWithOscillation(float fRotCenter, float fDegreesToRotateFromEquilibrium, float dwOscillatoryDuration, float dwTimeToPauseAtExtremes, int nOscillationCount, bool bStartClockwise)
	    {
		    this.m_bDoingOscillationRotation = true;
		    this.m_bRotating = true;
		    this.m_bReturnToStartingRotation = false;
		    this.m_bStartRotationClockwise = bStartClockwise;
		    this.m_dwRotationTime = dwOscillatoryDuration;
		    this.m_dwOscillationPauseTime = dwTimeToPauseAtExtremes;
		    this.m_fOscillationCenterDegrees = fRotCenter;
		    // The extremes are wrapped by fmod so that the degree values stay within 0 to 360.
		    this.m_fStartRot = this.fmod(fRotCenter - fDegreesToRotateFromEquilibrium, 360f);
		    this.m_fEndRot = this.fmod(fRotCenter + fDegreesToRotateFromEquilibrium, 360f);
		    this.m_MIRotationControl.SnapToLocation(0f, fRotCenter);
		    if (this.m_bStartRotationClockwise)
		    {
			    this.m_MIRotationControl.Move(0f, this.m_fEndRot, dwOscillatoryDuration / 4f);
			    this.m_bIncreasingRotDegree = true;
		    }
		    else
		    {
			    this.m_MIRotationControl.Move(0f, this.m_fStartRot, dwOscillatoryDuration / 4f);
			    this.m_bIncreasingRotDegree = false;
		    }
		    this.m_bLoopRotation = (nOscillationCount == 0);
		    this.m_nTimesToRotate = nOscillationCount;
		    this.m_bRotating = true;
	    }

	    /// <summary>
	    /// These setters snap the tween's value at once and end its current leg. SetScaleTime and
	    /// SetFadeTime affect only later Scale and Fade calls made without an explicit time.
	    /// </summary>
	    public void SetScale(float fScale)
	    {
		    this.m_MIScaler.SnapToLocation(0f, fScale);
	    }

	    /// <summary>
	    /// Per-axis scale factors, copied into xScale and yScale of every RenderTransform built for
	    /// drawing; they are not tweened.
	    /// </summary>
	    public void SetXScale(float fXScale)
	    {
		    this.m_fXScale = fXScale;
	    }

	    public void SetYScale(float fYScale)
	    {
		    this.m_fYScale = fYScale;
	    }

	    public void SetFadeLevel(float fFade)
	    {
		    this.m_MIFader.SnapToLocation(0f, fFade);
	    }

	    public void SetRotationalDegree(float fXRot)
	    {
		    this.m_MIRotationControl.SnapToLocation(0f, fXRot);
	    }

	    public void SetScaleTime(float dwScaleTime)
	    {
		    this.m_dwScaleTime = dwScaleTime;
	    }

	    public void SetFadeTime(float dwFadeTime)
	    {
		    this.m_dwFadeTime = dwFadeTime;
	    }

	    public void SetRotateTime(float dwRotTime)
	    {
		    this.m_dwRotationTime = dwRotTime;
	    }

	    /// <summary>
	    /// Current tweened values, read straight from each tween's y coordinate.
	    /// </summary>
	    public float GetScale()
	    {
		    return this.m_MIScaler.m_pPosition.y;
	    }

	    public float GetFadeLevel()
	    {
		    return this.m_MIFader.m_pPosition.y;
	    }

	    public float GetRotDegree()
	    {
		    return this.m_MIRotationControl.m_pPosition.y;
	    }

	    /// <summary>
	    /// Completion fraction of the current scale or fade leg, measured by elapsed time.
	    /// </summary>
	    public float GetPctOfScaleCompleted()
	    {
		    return this.m_MIScaler.GetPctToDestination();
	    }

	    public float GetPctOfFadeCompleted()
	    {
		    return this.m_MIFader.GetPctToDestination();
	    }

	    /// <summary>
	    /// Looping rotations report 0 throughout. For a counted rotation, it divides the current
	    /// leg's fraction by the passes still remaining, so with 2 passes left and a leg half done
	    /// it reports 0.25. Once a counted rotation finishes, the count is 0 and the final leg's
	    /// fraction, 1, is returned.
	    /// </summary>
	    public float GetPctOfRotationCompleted()
	    {
		    if (this.m_bLoopRotation)
		    {
			    return 0f;
		    }
		    if (this.m_nTimesToRotate >= 1)
		    {
			    return this.m_MIRotationControl.GetPctToDestination() / (float)this.m_nTimesToRotate;
		    }
		    if (this.m_nTimesToRotate == 0)
		    {
			    return this.m_MIRotationControl.GetPctToDestination();
		    }
		    return 0f;
	    }

	    /// <summary>
	    /// Advances the position, alpha, scale and rotation tweens first, then runs the follow-up
	    /// logic that starts new legs when a leg ends, so each rule sees the values reached this
	    /// frame. It must be called every frame for any of the timed effects to progress.
	    /// </summary>
	    public override void Update()
	    {
		    base.Update();
		    this.m_MIFader.Update();
		    this.m_MIScaler.Update();
		    this.m_MIRotationControl.Update();
		    // Once the crossfade tween completes, the new texture becomes the current one, and
		    // plain fades are accepted again.
		    if (this.m_bFadingToNewTexture && this.GetPctOfFadeCompleted() >= 1f)
		    {
			    this.m_bFadingToNewTexture = false;
			    this.m_strTextureName = this.m_strNewTextureName;
			    this.m_strNewTextureName = null;
		    }
		    if (this.m_bRotating)
		    {
			    // Oscillation: when a leg arrives, the destination it reached tells which leg
			    // comes next. At the centre, it continues to the far extreme or counts a completed
			    // swing; at an extreme, it waits out the rest time and heads back to the centre. A
			    // swing is counted only when the centre is reached from the side opposite the
			    // starting direction.
			    if (this.m_bDoingOscillationRotation)
			    {
				    if (this.m_bIncreasingRotDegree)
				    {
					    if (this.m_MIRotationControl.GetPctToDestination() >= 1f)
					    {
						    if (this.m_MIRotationControl.m_pDestination.y == this.m_fOscillationCenterDegrees)
						    {
							    if (this.m_bStartRotationClockwise)
							    {
								    if (this.m_bLoopRotation)
								    {
									    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 4f);
								    }
								    else
								    {
									    this.m_nTimesToRotate--;
									    if (this.m_nTimesToRotate == 0)
									    {
										    this.m_bRotating = false;
										    // The final swing ends snapped to the centre.
										    this.m_MIRotationControl.SnapToLocation(0f, this.m_fOscillationCenterDegrees);
									    }
									    else
									    {
										    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 4f);
									    }
								    }
							    }
							    else
							    {
								    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 4f);
							    }
						    }
						    else if (this.m_MIRotationControl.m_pDestination.y == this.m_fEndRot)
						    {
							    // At the upper extreme, the rest applies only when a rest time is
							    // set; otherwise the return starts immediately.
							    if (this.m_dwOscillationPauseTime > 0f)
							    {
								    if (PhantomUtil.PhantomGetTimeMS() - this.m_dwRotationPauseStartTime > this.m_dwOscillationPauseTime)
								    {
									    this.m_bIncreasingRotDegree = false;
									    this.m_MIRotationControl.Move(0f, this.m_fOscillationCenterDegrees, this.m_dwRotationTime / 4f);
								    }
							    }
							    else
							    {
								    this.m_bIncreasingRotDegree = false;
								    this.m_MIRotationControl.Move(0f, this.m_fOscillationCenterDegrees, this.m_dwRotationTime / 4f);
							    }
						    }
					    }
					    else
					    {
						    // Refreshed every frame while the leg travels, so the rest starts
						    // counting from arrival.
						    this.m_dwRotationPauseStartTime = PhantomUtil.PhantomGetTimeMS();
					    }
				    }
				    else if (this.m_MIRotationControl.GetPctToDestination() >= 1f)
				    {
					    if (this.m_MIRotationControl.m_pDestination.y == this.m_fOscillationCenterDegrees)
					    {
						    if (!this.m_bStartRotationClockwise)
						    {
							    if (this.m_bLoopRotation)
							    {
								    this.m_MIRotationControl.Move(0f, this.m_fStartRot, this.m_dwRotationTime / 4f);
							    }
							    else
							    {
								    this.m_nTimesToRotate--;
								    if (this.m_nTimesToRotate == 0)
								    {
									    this.m_bRotating = false;
									    this.m_MIRotationControl.SnapToLocation(0f, this.m_fOscillationCenterDegrees);
								    }
								    else
								    {
									    this.m_MIRotationControl.Move(0f, this.m_fStartRot, this.m_dwRotationTime / 4f);
								    }
							    }
						    }
						    else
						    {
							    this.m_MIRotationControl.Move(0f, this.m_fStartRot, this.m_dwRotationTime / 4f);
						    }
					    }
					    else if (this.m_MIRotationControl.m_pDestination.y == this.m_fStartRot)
					    {
						    if (this.m_dwRotationPauseStartTime > 0f)
						    {
							    if (PhantomUtil.PhantomGetTimeMS() - this.m_dwRotationPauseStartTime > this.m_dwOscillationPauseTime)
							    {
								    this.m_bIncreasingRotDegree = true;
								    this.m_MIRotationControl.Move(0f, this.m_fOscillationCenterDegrees, this.m_dwRotationTime / 4f);
							    }
						    }
						    else
						    {
							    this.m_bIncreasingRotDegree = true;
							    this.m_MIRotationControl.Move(0f, this.m_fOscillationCenterDegrees, this.m_dwRotationTime / 4f);
						    }
					    }
				    }
				    else
				    {
					    this.m_dwRotationPauseStartTime = PhantomUtil.PhantomGetTimeMS();
				    }
			    }
			    else if (this.m_bReturnToStartingRotation)
			    {
				    // Out-and-back mode: each arrival flips between heading to the target and
				    // heading back to the start. A pass is counted when the start is reached
				    // again, and the last pass ends snapped to m_fStartRot.
				    if (this.m_MIRotationControl.GetPctToDestination() >= 1f)
				    {
					    if (this.m_bStartRotationClockwise)
					    {
						    if (!this.m_bIncreasingRotDegree)
						    {
							    this.m_bIncreasingRotDegree = true;
							    if (this.m_bLoopRotation)
							    {
								    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 2f);
							    }
							    else
							    {
								    this.m_nTimesToRotate--;
								    if (this.m_nTimesToRotate == 0)
								    {
									    this.m_bRotating = false;
									    this.m_MIRotationControl.SnapToLocation(0f, this.m_fStartRot);
								    }
								    else
								    {
									    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 2f);
								    }
							    }
						    }
						    else
						    {
							    this.m_bIncreasingRotDegree = false;
							    this.m_MIRotationControl.Move(0f, this.m_fStartRot, this.m_dwRotationTime / 2f);
						    }
					    }
					    else if (this.m_bIncreasingRotDegree)
					    {
						    this.m_bIncreasingRotDegree = false;
						    if (this.m_bLoopRotation)
						    {
							    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 2f);
						    }
						    else
						    {
							    this.m_nTimesToRotate--;
							    if (this.m_nTimesToRotate == 0)
							    {
								    this.m_bRotating = false;
								    this.m_MIRotationControl.SnapToLocation(0f, this.m_fStartRot);
							    }
							    else
							    {
								    this.m_MIRotationControl.Move(0f, this.m_fEndRot, this.m_dwRotationTime / 2f);
							    }
						    }
					    }
					    else
					    {
						    this.m_bIncreasingRotDegree = true;
						    this.m_MIRotationControl.Move(0f, this.m_fStartRot, this.m_dwRotationTime / 2f);
					    }
				    }
			    }
			    else if (this.m_bLoopRotation)
			    {
				    // A looping plain rotation restarts from the start, snapping back on each
				    // cycle.
				    if (this.m_MIRotationControl.GetPctToDestination() >= 1f)
				    {
					    this.Rotate(this.m_fStartRot, this.m_fEndRot, this.m_dwRotationTime);
				    }
			    }
			    else if (this.m_MIRotationControl.GetPctToDestination() >= 1f)
			    {
				    // Counted plain rotation: each completed sweep uses up one pass, and a fresh
				    // sweep begins until none remain; the final sweep leaves the rotation at the
				    // target.
				    this.m_nTimesToRotate--;
				    if (this.m_nTimesToRotate == 0)
				    {
					    this.m_bRotating = false;
				    }
				    else
				    {
					    this.Rotate(this.m_fStartRot, this.m_fEndRot, this.m_dwRotationTime, this.m_nTimesToRotate);
				    }
			    }
		    }
		    // Fade in-and-out cycle. Arriving at the end of the in-leg starts the rest, and after
		    // the rest the out-leg fades from the current value back to the in-leg's origin. Fade
		    // snaps to its start value, so the out-leg's origin is the in-leg's end value, and
		    // fading toward m_pOrigin again reverses direction once more. Tracing FadeInAndOut(0,
		    // 1, ...): 0 to 1, rest, 1 to 0, then, if looping, 0 to 1 again.
		    if (this.m_bDoingFadeInAndOutAction)
		    {
			    if (this.m_bPausingFadeInAndOutAction)
			    {
				    // The strict comparison means that even a zero rest waits for a later frame.
				    if (PhantomUtil.PhantomGetTimeMS() - this.m_dwFadeInAndOutPauseStartTime > this.m_dwPauseAtEndFadeTime)
				    {
					    this.m_bPausingFadeInAndOutAction = false;
					    this.m_bFadingIn = false;
					    this.Fade(this.m_MIFader.m_pPosition.y, this.m_MIFader.m_pOrigin.y, this.m_dwFadeOutTime);
				    }
			    }
			    else if (this.m_MIFader.m_pPosition.y == this.m_MIFader.m_pDestination.y)
			    {
				    if (this.m_bFadingIn)
				    {
					    this.m_bPausingFadeInAndOutAction = true;
					    this.m_dwFadeInAndOutPauseStartTime = PhantomUtil.PhantomGetTimeMS();
				    }
				    else if (this.m_bFadinInAndOutLoops)
				    {
					    // With a cycle limit, each completed out-leg counts once, so with nTimes 3
					    // the third out-leg ends the action. A limit of 0 loops until
					    // StopFadeInFadeOutAction.
					    if (this.m_iTimesToFadeInAndOut != 0)
					    {
						    this.m_iCurrentFadeInAndOutActionCount++;
						    if (this.m_iCurrentFadeInAndOutActionCount >= this.m_iTimesToFadeInAndOut)
						    {
							    this.m_bDoingFadeInAndOutAction = false;
						    }
						    else
						    {
							    this.m_bFadingIn = true;
							    // Repeated in-legs use m_dwFadeTime, not the fade-in time
							    // originally passed to FadeInAndOut.
							    this.Fade(this.m_MIFader.m_pPosition.y, this.m_MIFader.m_pOrigin.y, this.m_dwFadeTime);
						    }
					    }
					    else
					    {
						    this.m_bFadingIn = true;
						    this.Fade(this.m_MIFader.m_pPosition.y, this.m_MIFader.m_pOrigin.y, this.m_dwFadeTime);
					    }
				    }
				    else
				    {
					    this.m_bDoingFadeInAndOutAction = false;
				    }
			    }
		    }
		    // Scale in and out follows the same rest-and-reverse cycle as the fade, but with no
		    // cycle limit; repeated in-legs use m_dwScaleTime.
		    if (this.m_bDoingScaleInAndOutAction)
		    {
			    if (this.m_bPausingScaleInAndOutAction)
			    {
				    if (PhantomUtil.PhantomGetTimeMS() - this.m_dwScaleInAndOutPauseStartTime > this.m_dwPauseAtEndScaleTime)
				    {
					    this.m_bPausingScaleInAndOutAction = false;
					    this.m_bScalingIn = false;
					    this.Scale(this.m_MIScaler.m_pPosition.y, this.m_MIScaler.m_pOrigin.y, this.m_dwScaleOutTime);
					    return;
				    }
			    }
			    else if (this.m_MIScaler.m_pPosition.y == this.m_MIScaler.m_pDestination.y)
			    {
				    if (this.m_bScalingIn)
				    {
					    this.m_bPausingScaleInAndOutAction = true;
					    this.m_dwScaleInAndOutPauseStartTime = PhantomUtil.PhantomGetTimeMS();
					    return;
				    }
				    if (this.m_bScaleInAndOutLoops)
				    {
					    this.m_bScalingIn = true;
					    this.Scale(this.m_MIScaler.m_pPosition.y, this.m_MIScaler.m_pOrigin.y, this.m_dwScaleTime);
					    return;
				    }
				    this.m_bDoingScaleInAndOutAction = false;
			    }
		    }
	    }

	    /// <summary>
	    /// Draws centred at the item's position, on the default layer -1 and with no offset.
	    /// </summary>
	    public void Draw()
	    {
		    this.Draw(-1, 0f, 0f);
	    }

	    public void Draw(int layer)
	    {
		    this.Draw(layer, 0f, 0f);
	    }

	    public void Draw(int layer, float fYoffset)
	    {
		    this.Draw(layer, fYoffset, 0f);
	    }

	    /// <summary>
	    /// Copies the tweened alpha, scale and rotation, plus the flip flags and axis scales, into
	    /// a fresh RenderTransform, then draws one content source, checked in the order movie, text
	    /// area, texture. Alpha is clamped to the range 0 to 1 even if a tween overshoots it. Fully
	    /// transparent content is skipped except during a crossfade, where alpha 0 still shows the
	    /// old texture fully; zero scale is always skipped.
	    /// </summary>
	    public void Draw(int layer, float fYoffset, float fXOffset)
	    {
		    RenderTransform renderTransform = new RenderTransform();
		    renderTransform.color.a = Mathf.Max(0f, Mathf.Min(1f, this.m_MIFader.m_pPosition.y));
		    renderTransform.globalScale = this.m_MIScaler.m_pPosition.y;
		    renderTransform.rotate = this.m_MIRotationControl.m_pPosition.y;
		    renderTransform.horizFlip = this.m_bFlipHorizontally;
		    renderTransform.vertFlip = this.m_bFlipVertically;
		    renderTransform.xScale = this.m_fXScale;
		    renderTransform.yScale = this.m_fYScale;
		    if (renderTransform.color.a == 0f && !this.m_bFadingToNewTexture)
		    {
			    return;
		    }
		    if (renderTransform.globalScale == 0f)
		    {
			    return;
		    }
		    // Movie mode draws m_pPVMovie directly, so InitForMovie must have supplied a movie
		    // first.
		    if (this.m_bUseMovie)
		    {
			    this.m_pPVMovie.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYoffset, renderTransform, layer);
			    return;
		    }
		    if (this.m_bUseTextArea && this.m_pTextArea != null)
		    {
			    this.m_pTextArea.SetMidPosition(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYoffset);
			    // A text area is drawn through DrawRotated whenever the rotation is non-zero.
			    if (renderTransform.rotate != 0f)
			    {
				    this.m_pTextArea.DrawRotated(renderTransform, layer);
				    return;
			    }
			    this.m_pTextArea.Draw(renderTransform, layer);
			    return;
		    }
		    else if (this.m_strTextureName != null)
		    {
			    // Crossfade: the incoming texture is drawn at the fader's alpha, then the outgoing
			    // one at 1 minus that alpha, so halfway through a 0-to-1 crossfade both are drawn
			    // at 0.5.
			    if (this.m_bFadingToNewTexture)
			    {
				    if (this.m_strNewTextureName != null)
				    {
					    this.m_strNewTextureName.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYoffset, renderTransform);
				    }
				    renderTransform.color.a = 1f - renderTransform.color.a;
				    this.m_strTextureName.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYoffset, renderTransform);
				    return;
			    }
			    this.m_strTextureName.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYoffset, renderTransform);
		    }
	    }

	    public void DrawInRect(PhantomRect rDrawRect)
	    {
		    this.DrawInRect(rDrawRect, -1);
	    }

	    /// <summary>
	    /// Like Draw, but textures and movies are placed by the rectangle; a movie goes through
	    /// PhantomBinkVideo.Draw, which uses only the rectangle's centre. A text area ignores the
	    /// rectangle and is centred at the item's position.
	    /// </summary>
	    public void DrawInRect(PhantomRect rDrawRect, int layer)
	    {
		    RenderTransform renderTransform = new RenderTransform();
		    renderTransform.color.a = Mathf.Max(0f, Mathf.Min(1f, this.m_MIFader.m_pPosition.y));
		    renderTransform.globalScale = this.m_MIScaler.m_pPosition.y;
		    renderTransform.rotate = this.m_MIRotationControl.m_pPosition.y;
		    renderTransform.horizFlip = this.m_bFlipHorizontally;
		    renderTransform.vertFlip = this.m_bFlipVertically;
		    renderTransform.xScale = this.m_fXScale;
		    renderTransform.yScale = this.m_fYScale;
		    if (renderTransform.color.a == 0f && !this.m_bFadingToNewTexture)
		    {
			    return;
		    }
		    if (renderTransform.globalScale == 0f)
		    {
			    return;
		    }
		    if (this.m_bUseMovie)
		    {
			    this.m_pPVMovie.Draw(rDrawRect, renderTransform, layer);
			    return;
		    }
		    if (this.m_bUseTextArea && this.m_pTextArea != null)
		    {
			    this.m_pTextArea.SetMidPosition(this.m_pPosition.x, this.m_pPosition.y);
			    if (renderTransform.rotate != 0f)
			    {
				    this.m_pTextArea.DrawRotated(renderTransform, layer);
				    return;
			    }
			    this.m_pTextArea.Draw(renderTransform, layer);
			    return;
		    }
		    else if (this.m_strTextureName != null)
		    {
			    if (this.m_bFadingToNewTexture)
			    {
				    if (this.m_strNewTextureName != null)
				    {
					    this.m_strNewTextureName.Draw(rDrawRect, renderTransform);
				    }
				    renderTransform.color.a = 1f - renderTransform.color.a;
				    this.m_strTextureName.Draw(rDrawRect, renderTransform);
				    return;
			    }
			    this.m_strTextureName.Draw(rDrawRect, renderTransform);
		    }
	    }

	    public void DrawMidClipped(PhantomRect rClipRect)
	    {
		    this.DrawMidClipped(rClipRect, -1, 0f, 0f);
	    }

	    public void DrawMidClipped(PhantomRect rClipRect, int layer)
	    {
		    this.DrawMidClipped(rClipRect, layer, 0f, 0f);
	    }

	    public void DrawMidClipped(PhantomRect rClipRect, int layer, float fYOffset)
	    {
		    this.DrawMidClipped(rClipRect, layer, fYOffset, 0f);
	    }

	    /// <summary>
	    /// Like Draw, but with the clip rectangle set around the drawing and cleared afterwards; no
	    /// path returns between the two calls, so clipping is always cleared. Unlike Draw, the
	    /// text-area branch tests only m_bUseTextArea and uses DrawClipped even when the text is
	    /// rotated.
	    /// </summary>
	    public void DrawMidClipped(PhantomRect rClipRect, int layer, float fYOffset, float fXOffset)
	    {
		    RenderTransform renderTransform = new RenderTransform();
		    renderTransform.color.a = Mathf.Max(0f, Mathf.Min(1f, this.m_MIFader.m_pPosition.y));
		    renderTransform.globalScale = this.m_MIScaler.m_pPosition.y;
		    renderTransform.rotate = this.m_MIRotationControl.m_pPosition.y;
		    renderTransform.horizFlip = this.m_bFlipHorizontally;
		    renderTransform.vertFlip = this.m_bFlipVertically;
		    renderTransform.xScale = this.m_fXScale;
		    renderTransform.yScale = this.m_fYScale;
		    if (renderTransform.color.a == 0f && !this.m_bFadingToNewTexture)
		    {
			    return;
		    }
		    if (renderTransform.globalScale == 0f)
		    {
			    return;
		    }
		    DrawUtils.SetClipRect(rClipRect);
		    if (this.m_bUseMovie)
		    {
			    this.m_pPVMovie.DrawMidClipped(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYOffset, renderTransform, rClipRect, layer);
		    }
		    else if (this.m_bUseTextArea)
		    {
			    this.m_pTextArea.SetMidPosition(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYOffset);
			    this.m_pTextArea.DrawClipped(renderTransform, rClipRect, layer);
		    }
		    else if (this.m_strTextureName != null)
		    {
			    if (this.m_bFadingToNewTexture)
			    {
				    if (this.m_strNewTextureName != null)
				    {
					    this.m_strNewTextureName.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYOffset, renderTransform);
				    }
				    renderTransform.color.a = 1f - renderTransform.color.a;
				    this.m_strTextureName.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYOffset, renderTransform);
			    }
			    else
			    {
				    this.m_strTextureName.DrawMid(this.m_pPosition.x + fXOffset, this.m_pPosition.y + fYOffset, renderTransform);
			    }
		    }
		    DrawUtils.UnSetClipRect();
	    }

	    /// <summary>
	    /// Each InitFor call picks the content source that the draw methods use. The movie and
	    /// text-area flags are reset, and references already set for the other kinds are kept but
	    /// ignored. InitForTextArea with null leaves the texture as the source.
	    /// </summary>
	    public void InitForTexture(PhantomTexture strTextureName)
	    {
		    this.m_bUseTextArea = false;
		    this.m_bUseMovie = false;
		    this.m_strTextureName = strTextureName;
	    }

	    public void InitForMovie(PhantomFiveReelConvertedSlotGame.PhantomBinkVideo pMovie)
	    {
		    this.m_bUseTextArea = false;
		    this.m_bUseMovie = true;
		    this.m_pPVMovie = pMovie;
	    }

	    public void InitForTextArea(PhantomFiveReelConvertedSlotGame.PhantomTextArea pTextArea)
	    {
		    this.m_bUseMovie = false;
		    this.m_bUseTextArea = (pTextArea != null);
		    this.m_pTextArea = pTextArea;
	    }

	    /// <summary>
	    /// True while anything would still change on screen: a move, a rotation, an unfinished fade
	    /// or scale leg, or an active in-and-out cycle, including its rests.
	    /// </summary>
	    public bool IsMovingRotatingScalingOrFading()
	    {
		    return this.m_bRotating || this.m_bMoving || this.m_MIFader.m_pPosition.y != this.m_MIFader.m_pDestination.y || this.m_MIScaler.m_pPosition.y != this.m_MIScaler.m_pDestination.y || this.m_bDoingFadeInAndOutAction || this.m_bDoingScaleInAndOutAction;
	    }

	    public bool IsDoingFadeInFadeOut()
	    {
		    return this.m_bDoingFadeInAndOutAction;
	    }

	    public bool IsDoingScaleInScaleOut()
	    {
		    return this.m_bDoingScaleInAndOutAction;
	    }

	    /// <summary>
	    /// The flip flags are copied into every RenderTransform that the draw methods build.
	    /// </summary>
	    public void SetFlipHorizontally(bool bFlip)
	    {
		    this.m_bFlipHorizontally = bFlip;
	    }

	    public bool GetFlipHorizontally()
	    {
		    return this.m_bFlipHorizontally;
	    }

	    public void SetFlipVertically(bool bFlip)
	    {
		    this.m_bFlipVertically = bFlip;
	    }

	    public bool GetFlipVertically()
	    {
		    return this.m_bFlipVertically;
	    }

	    public void StopScaleInAndScaleOutAction()
	    {
		    this.m_bDoingScaleInAndOutAction = false;
	    }

	    public void StopFadeInFadeOutAction()
	    {
		    this.m_bDoingFadeInAndOutAction = false;
	    }

	    public void StopOscillatingRotation()
	    {
		    this.m_bDoingOscillationRotation = false;
		    this.m_bRotating = false;
	    }

	    public void StopRotation()
	    {
		    this.m_bRotating = false;
	    }

	    /// <summary>
	    /// Ends the repeat logic for rotation, fade and scale cycles, and finishes any crossfade at
	    /// once by adopting the new texture. Legs already under way on the tweens, rotation
	    /// included, still run to their destinations on later Updates; only the follow-up legs
	    /// stop.
	    /// </summary>
	    public void StopAll()
	    {
		    this.StopScaleInAndScaleOutAction();
		    this.StopFadeInFadeOutAction();
		    this.StopOscillatingRotation();
		    this.StopRotation();
		    if (this.m_bFadingToNewTexture)
		    {
			    this.m_strTextureName = this.m_strNewTextureName;
			    this.m_strNewTextureName = null;
		    }
		    this.m_bFadingToNewTexture = false;
	    }

	    public PhantomTexture GetCurrentTextureName()
	    {
		    return this.m_strTextureName;
	    }

	    public PhantomFiveReelConvertedSlotGame.PhantomTextArea GetCurrentTextArea()
	    {
		    return this.m_pTextArea;
	    }

	    /// <summary>
	    /// Returns null unless movie mode is active, whereas GetCurrentTextArea returns its
	    /// reference whatever the mode.
	    /// </summary>
	    public PhantomFiveReelConvertedSlotGame.PhantomBinkVideo GetCurrentMovie()
	    {
		    if (!this.m_bUseMovie)
		    {
			    return null;
		    }
		    return this.m_pPVMovie;
	    }
    }

    /// <summary>
    /// Vector-style view (size and at) over the game's current winning lines. It holds the game
    /// rather than the list, so each call reads the list as it is at that moment.
    /// </summary>
    protected class WinningLinesVector
    {
	    private PhantomFiveReelConvertedSlotGame myGame;

	    public WinningLinesVector(PhantomFiveReelConvertedSlotGame game)
	    {
		    this.myGame = game;
	    }

	    public int size()
	    {
		    return this.myGame.GetCurrentWinningLinesVector().Size();
	    }

	    public WinningLineInfo at(int index)
	    {
		    return this.myGame.GetCurrentWinningLinesVector()[index];
	    }
    }

    /// <summary>
    /// Plays frame animations from a tile map. LoadTileMap, optionally followed by AddTexture, must
    /// run before MakeATM, and MakeATM must run before any play, update or draw call, because those
    /// methods use tm and atm without checks.
    /// </summary>
    protected class PhantomBinkVideo
    {
	    protected PhantomTileMap tm;

	    protected AnimatingTileMap atm;

	    private int iTimesToLoop;

	    private int iNumFrames = 1;

	    public void LoadTileMap(Texture2D tex2D, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int tilesPerLine, int numLines, int borderSize, float textureWidth, float textureHeight)
	    {
		    this.tm = new PhantomTileMap(tex2D, drawWidth, drawHeight, tileWidth, tileHeight, tilesPerLine, numLines, borderSize, textureWidth, textureHeight);
	    }

	    public void AddTexture(Texture2D tex2D, int tilesPerLine, int numLines, float width, float height)
	    {
		    this.tm.AddTexture(tex2D, tilesPerLine, numLines, width, height);
	    }

	    /// <summary>
	    /// Builds the animator over frames startFrameIn to endFrameIn; iNumFrames is their
	    /// difference, so frames 0 to 24 report 24. The shorter overloads pass no loop delay, hold
	    /// frame 0 and -1 for loopBackToFrame, and the three-argument form also turns looping on.
	    /// </summary>
	    public void MakeATM(int startFrameIn, int endFrameIn, float fpsIn, bool loops, float fLoopDelay, int holdFrameIn, int loopBackToFrame)
	    {
		    this.iNumFrames = endFrameIn - startFrameIn;
		    this.atm = new AnimatingTileMap(this.tm, startFrameIn, endFrameIn, fpsIn, loops, fLoopDelay, holdFrameIn, loopBackToFrame);
	    }

	    public void MakeATM(int startFrameIn, int endFrameIn, float fpsIn, bool loops)
	    {
		    this.MakeATM(startFrameIn, endFrameIn, fpsIn, loops, 0f, 0, -1);
	    }

	    public void MakeATM(int startFrameIn, int endFrameIn, float fpsIn)
	    {
		    this.MakeATM(startFrameIn, endFrameIn, fpsIn, true, 0f, 0, -1);
	    }

	    /// <summary>
	    /// Stopping before starting makes the call restart the animation rather than continue it.
	    /// </summary>
	    public void Play(bool bLoop)
	    {
		    this.atm.SetLoopFlag(bLoop);
		    this.atm.StopAnimating();
		    this.atm.StartAnimating();
	    }

	    /// <summary>
	    /// A count of 0 loops indefinitely through the animator's own loop flag. A positive count
	    /// plays once without looping, and Update then restarts the animation while iTimesToLoop is
	    /// above zero, decrementing it each time, so timesToLoop 2 plays three times in all.
	    /// </summary>
	    public void PlayWithLoopCount(int timesToLoop)
	    {
		    if (timesToLoop == 0)
		    {
			    this.Play(true);
			    return;
		    }
		    this.iTimesToLoop = timesToLoop;
		    this.Play(false);
	    }

	    public void Stop()
	    {
		    this.iTimesToLoop = 0;
		    this.atm.StopAnimating();
	    }

	    /// <summary>
	    /// Also counts as playing between restarts, while repeats remain.
	    /// </summary>
	    public bool IsPlaying()
	    {
		    return this.atm.IsAnimating() || this.iTimesToLoop > 0;
	    }

	    public void SetCurrentFrame()
	    {
		    this.SetCurrentFrame(0);
	    }

	    public void SetCurrentFrame(int frame)
	    {
		    this.atm.SetCurrentFrame(frame);
	    }

	    /// <summary>
	    /// Must be called every frame, because it both advances the animator and performs the
	    /// counted restarts.
	    /// </summary>
	    public void Update()
	    {
		    this.atm.Update();
		    if (!this.atm.IsAnimating() && this.iTimesToLoop > 0)
		    {
			    this.iTimesToLoop--;
			    this.atm.StartAnimating();
		    }
	    }

	    public int GetNumberOfFrames()
	    {
		    return this.iNumFrames;
	    }

	    public int GetCurrentFrame()
	    {
		    return this.atm.GetCurrentFrame();
	    }

	    public void DrawMid(double xMid, double yMid, RenderTransform transform)
	    {
		    this.DrawMid((float)xMid, (float)yMid, transform);
	    }

	    public void DrawMid(double xMid, double yMid, RenderTransform transform, int layer)
	    {
		    this.DrawMid((float)xMid, (float)yMid, transform, layer);
	    }

	    public void DrawMid(float xMid, float yMid, RenderTransform transform)
	    {
		    this.DrawMid(xMid, yMid, transform, -1);
	    }

	    public void DrawMid(float xMid, float yMid, RenderTransform transform, int layer)
	    {
		    this.atm.DrawMid(xMid, yMid, transform);
	    }

	    public void DrawMid(PhantomPoint p, RenderTransform transform)
	    {
		    this.DrawMid(p, transform, -1);
	    }

	    public void DrawMid(PhantomPoint p, RenderTransform pTransform, int layer)
	    {
		    this.atm.DrawMid(p, pTransform);
	    }

	    public void DrawMidClipped(double xMid, double yMid, RenderTransform pTransform, PhantomRect rClipRect)
	    {
		    this.DrawMidClipped((float)xMid, (float)yMid, pTransform, rClipRect);
	    }

	    public void DrawMidClipped(double xMid, double yMid, RenderTransform pTransform, PhantomRect rClipRect, int layer)
	    {
		    this.DrawMidClipped((float)xMid, (float)yMid, pTransform, rClipRect, layer);
	    }

	    public void Draw(double x, double y, double w, double h, RenderTransform pTransform, int layer)
	    {
		    this.Draw((float)x, (float)y, (float)w, (float)h, pTransform, layer);
	    }

	    public void DrawMidClipped(float xMid, float yMid, RenderTransform pTransform, PhantomRect rClipRect)
	    {
		    this.DrawMidClipped(xMid, yMid, pTransform, rClipRect, -1);
	    }

	    public void DrawMidClipped(float xMid, float yMid, RenderTransform pTransform, PhantomRect rClipRect, int layer)
	    {
		    DrawUtils.SetClipRect(rClipRect);
		    this.atm.DrawMid(xMid, yMid, pTransform);
		    DrawUtils.UnSetClipRect();
	    }

	    /// <summary>
	    /// Only the rectangle's centre, (x + w/2, y + h/2), is used as the drawing position.
	    /// </summary>
	    public void Draw(float x, float y, float w, float h, RenderTransform pTransform, int layer)
	    {
		    this.atm.DrawMid(x + w / 2f, y + h / 2f, pTransform);
	    }

	    public void Draw(PhantomRect r, RenderTransform pTransform, int layer)
	    {
		    this.atm.DrawMid(r.x + r.w / 2f, r.y + r.h / 2f, pTransform);
	    }

	    public float GetWidth()
	    {
		    return this.atm.GetWidth();
	    }

	    public float GetHeight()
	    {
		    return this.atm.GetHeight();
	    }
    }

    /// <summary>
    /// RGBA colour with components defaulting to 1; the three-component constructor makes it
    /// opaque.
    /// </summary>
    protected class ColourValue
    {
	    public float red = 1f;

	    public float green = 1f;

	    public float blue = 1f;

	    public float alpha = 1f;

	    public ColourValue(float r, float g, float b)
	    {
		    this.red = r;
		    this.green = g;
		    this.blue = b;
		    this.alpha = 1f;
	    }

	    public ColourValue(float r, float g, float b, float a)
	    {
		    this.red = r;
		    this.green = g;
		    this.blue = b;
		    this.alpha = a;
	    }

	    public PhantomColor GetColor()
	    {
		    return new PhantomColor(this.red, this.green, this.blue, this.alpha);
	    }
    }

    /// <summary>
    /// Positions and draws a PhantomText. SetFont creates the text object and must come first,
    /// because SetText, SetColor, SetTransparency, the colour getters and the draw methods
    /// dereference it without checks. The position and justification setters tolerate a missing
    /// text object.
    /// </summary>
    protected class PhantomTextArea
    {
	    protected PhantomText pText;

	    protected PhantomPoint pLoc;

	    protected string currentText;

	    /// <summary>
	    /// Stores only the rectangle's centre; it is not applied to the text until SetPosition or
	    /// SetMidPosition runs.
	    /// </summary>
	    public void Create(PhantomRect locRect)
	    {
		    this.pLoc = locRect.Center();
	    }

	    public void Update()
	    {
		    this.pText.Update();
	    }

	    public void Draw(RenderTransform pTransform, int layer)
	    {
		    this.pText.Draw(pTransform);
	    }

	    public void Draw(RenderTransform pTransform)
	    {
		    this.Draw(pTransform, -1);
	    }

	    public void Draw()
	    {
		    this.Draw(null, -1);
	    }

	    public void DrawClipped(RenderTransform pTransform, PhantomRect clipRect, int layer)
	    {
		    DrawUtils.SetClipRect(clipRect);
		    this.pText.Draw(pTransform);
		    DrawUtils.UnSetClipRect();
	    }

	    public void DrawClipped(RenderTransform pTransform, PhantomRect clipRect)
	    {
		    this.DrawClipped(pTransform, clipRect, -1);
	    }

	    public void DrawRotated(RenderTransform pTransform, int layer)
	    {
		    this.pText.Draw(pTransform);
	    }

	    public void DrawRotated(RenderTransform pTransform)
	    {
		    this.DrawRotated(pTransform, -1);
	    }

	    public void DrawRotated()
	    {
		    this.DrawRotated(null, -1);
	    }

	    /// <summary>
	    /// Applies every alignment bit set in dwFlags, in the order left, centre, right, then top,
	    /// middle, bottom, so when two bits for one axis are set, the later one in that order is
	    /// applied last. It does nothing before SetFont.
	    /// </summary>
	    public void SetJustification(int dwFlags)
	    {
		    if (this.pText != null)
		    {
			    if ((dwFlags & PhantomText.PHANTOM_TEXT_ALIGN_LEFT) != 0)
			    {
				    this.pText.SetLeftAligned();
			    }
			    if ((dwFlags & PhantomText.PHANTOM_TEXT_ALIGN_CENTER) != 0)
			    {
				    this.pText.SetCenterAligned();
			    }
			    if ((dwFlags & PhantomText.PHANTOM_TEXT_ALIGN_RIGHT) != 0)
			    {
				    this.pText.SetRightAligned();
			    }
			    if ((dwFlags & PhantomText.PHANTOM_TEXT_ALIGN_TOP) != 0)
			    {
				    this.pText.SetTopAligned();
			    }
			    if ((dwFlags & PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE) != 0)
			    {
				    this.pText.SetMiddleAligned();
			    }
			    if ((dwFlags & PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM) != 0)
			    {
				    this.pText.SetBottomAligned();
			    }
		    }
	    }

	    /// <summary>
	    /// Creates a new text object, so earlier text is discarded and currentText resets to empty;
	    /// colour, justification and the anchor position have to be applied again afterwards.
	    /// </summary>
	    public void SetFont(PhantomFont pBitmapFont)
	    {
		    this.pText = new PhantomText(pBitmapFont);
		    this.currentText = string.Empty;
	    }

	    public void SetText(string text)
	    {
		    this.currentText = text;
		    this.pText.SetText(text);
	    }

	    public void SetColor(PhantomFiveReelConvertedSlotGame.ColourValue cv)
	    {
		    this.pText.SetColor(cv.GetColor());
	    }

	    public void SetColor(PhantomColor color)
	    {
		    this.pText.SetColor(color);
	    }

	    /// <summary>
	    /// Replaces only the alpha, keeping the current red, green and blue.
	    /// </summary>
	    public void SetTransparency(float transLevel)
	    {
		    PhantomColor color = this.pText.GetColor();
		    this.pText.SetColor(new PhantomColor(color.r, color.g, color.b, transLevel));
	    }

	    /// <summary>
	    /// SetPosition and SetMidPosition behave identically: both store the point and, once a text
	    /// object exists, make it the text's anchor.
	    /// </summary>
	    public void SetPosition(float x, float y)
	    {
		    this.pLoc = new PhantomPoint(x, y);
		    if (this.pText != null)
		    {
			    this.pText.SetAnchorPosition(this.pLoc);
		    }
	    }

	    public void SetMidPosition(float x, float y)
	    {
		    this.pLoc = new PhantomPoint(x, y);
		    if (this.pText != null)
		    {
			    this.pText.SetAnchorPosition(this.pLoc);
		    }
	    }

	    public PhantomPoint GetMidPosition()
	    {
		    return this.pLoc;
	    }

	    public string GetText()
	    {
		    return this.currentText;
	    }

	    /// <summary>
	    /// Returns a new ColourValue copied from the text's colour, so changing it does not affect
	    /// the text until it is passed back to SetColor.
	    /// </summary>
	    public PhantomFiveReelConvertedSlotGame.ColourValue GetColorValue()
	    {
		    PhantomColor color = this.pText.GetColor();
		    return new PhantomFiveReelConvertedSlotGame.ColourValue(color.r, color.g, color.b, color.a);
	    }

	    public float GetTransparencyLevel()
	    {
		    return this.pText.GetColor().a;
	    }
    }

    /// <summary>
    /// Minimal input event passed to HandleBonusRoundInputEvent: an event code such as
    /// PHANTOM_LB_RELEASED and the name of the control it targets.
    /// </summary>
    public class PhantomGUIEvent
    {
	    public int eventType;

	    public string controlName;
    }

    /// <summary>
    /// Reel and row of one symbol cell; the parameterless constructor gives reel 0 and row 0.
    /// </summary>
    protected class SSymbolSpot
    {
	    public int reel;

	    public int row;

	    public SSymbolSpot(int reel, int row)
	    {
		    this.reel = reel;
		    this.row = row;
	    }

	    public SSymbolSpot()
	    {
		    this.reel = 0;
		    this.row = 0;
	    }
    }

    /// <summary>
    /// Holds the prompt-flashing flags and the time of the last child mouse-over, which the flash
    /// methods update.
    /// </summary>
    protected class PhantomButtonPalette
    {
	    public bool m_bFlashesForPrompt;

	    public bool m_bFlashingMouseOversForPrompt;

	    public float m_dwPromptFadeInOutTime;

	    public float m_dwLastChildMouseOverTime;

	    public PhantomButtonPalette()
	    {
		    this.m_bFlashesForPrompt = false;
		    this.m_bFlashingMouseOversForPrompt = false;
		    this.m_dwPromptFadeInOutTime = 500f;
		    this.m_dwLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();
	    }

	    public void AddButton(PhantomButton pChild, bool bAddToFront)
	    {
	    }

	    public void RemoveButton(PhantomButton pChild)
	    {
	    }

	    public void Draw(RenderTransform transform)
	    {
	    }

	    public void Update()
	    {
	    }

	    /// <summary>
	    /// Enabling flashing restarts the mouse-over clock; disabling it also ends any flashing in
	    /// progress.
	    /// </summary>
	    public void SetFlashesForPrompt(bool bFlashes, float dwFadeInOutTime)
	    {
		    this.m_bFlashesForPrompt = bFlashes;
		    this.m_dwPromptFadeInOutTime = dwFadeInOutTime;
		    if (bFlashes)
		    {
			    this.m_dwLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();
			    return;
		    }
		    this.m_bFlashingMouseOversForPrompt = false;
	    }

	    public void StartFlashing()
	    {
		    this.m_bFlashingMouseOversForPrompt = true;
	    }

	    /// <summary>
	    /// Stopping the flashing restarts the mouse-over clock as well.
	    /// </summary>
	    public void StopFlashing()
	    {
		    this.m_bFlashingMouseOversForPrompt = false;
		    this.m_dwLastChildMouseOverTime = PhantomUtil.PhantomGetTimeMS();
	    }

	    public bool IsAChildMousedOver()
	    {
		    bool result = false;
		    return result;
	    }
    }

    /// <summary>
    /// Settings and state for the credit-counter loop. eState takes the VIDEO_SLOT_CREDIT_COUNTER
    /// values, and the times are PhantomGetTimeMS milliseconds.
    /// </summary>
    protected struct SVideoSlotCreditCounterLoop
    {
        public int eState;

        public bool bHasStinger;

        public string strStingerSoundFilename;

        public string strCounterLoopFilename;

        /// <summary>
        /// Start time of the current loop; beats are measured from it.
        /// </summary>
        public float dwEnderTimer;

        public float dwFadeLoopTimer;

        /// <summary>
        /// First argument given to the loop sample's fade-out when the loop ends.
        /// </summary>
        public float dFadeLoopDelay;

        /// <summary>
        /// Beat length in milliseconds; stopping waits for the end of the current beat.
        /// </summary>
        public float dBeatTime;

        /// <summary>
        /// Number of whole beats elapsed when the stop was requested.
        /// </summary>
        public int iEnderBeatPoint;
    }
}
