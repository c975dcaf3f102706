/*
 * Builds and draws the dashboard for a five-reel slot game on top of FiveReelSlotGame's state.
 * Init creates the payline renderer, a tile-map font, eight status texts and six case buttons
 * wired to base-class handlers, and it places the side graphics and logo by the slot's row count.
 * Init must run before any Render or paychart method, because those use the objects it creates.
 * Each Render method reads the shared base fields (credits, bets, game state, free-spin counters)
 * on every call and sets text before drawing. Opening the paycharts moves four texts to paychart
 * anchors, and closing them moves those texts back.
 */
using UnityEngine;

public class PhantomFiveReelSlotGame : FiveReelSlotGame {
	
	/// <summary>
	/// Init slices this texture as a grid of 32 by 32 pixel cells, 16 per row, on a 512 by 512
	/// texture, so it must be assigned before Init runs.
	/// </summary>
	public Texture2D dashboardFontTexture;
	
	/// <summary>
	/// Created once in Init and shared by all eight PhantomText fields below.
	/// </summary>
	protected PhantomFont dashboardFont;
	
	// Static Status Texts
	protected PhantomText creditsText;
	protected PhantomText winText;
	protected PhantomText linesText;
	protected PhantomText betPerLineText;
	protected PhantomText totalBetText;
	
	// Dynamic Status Text
	protected PhantomText leftStatusText;
	/// <summary>
	/// RenderDashboardInformationText picks these strings each frame from the game state; Init
	/// makes the left text left-aligned and the right text right-aligned.
	/// </summary>
	protected PhantomText centerStatusText;
	protected PhantomText rightStatusText;
	
	// Case Button Rects
	protected PhantomRect cashOutButtonRect;
	/// <summary>
	/// Each button gets three rects for the current slot type from SlotUtilityFunctions; the first
	/// is passed as both of PhantomButton's first two arguments.
	/// </summary>
	protected PhantomRect payTablesButtonRect;
	protected PhantomRect selectLinesButtonRect;
	protected PhantomRect betPerLineButtonRect;
	protected PhantomRect maxBetButtonRect;
	protected PhantomRect spinButtonRect;
	
	// Case Button MOUV Rects
	protected PhantomRect cashOutButtonMOUVRect;
	protected PhantomRect payTablesButtonMOUVRect;
	protected PhantomRect selectLinesButtonMOUVRect;
	protected PhantomRect betPerLineButtonMOUVRect;
	protected PhantomRect maxBetButtonMOUVRect;
	protected PhantomRect spinButtonMOUVRect;
	
	// Case Button OCUV Rects
	protected PhantomRect cashOutButtonOCUVRect;
	protected PhantomRect payTablesButtonOCUVRect;
	protected PhantomRect selectLinesButtonOCUVRect;
	protected PhantomRect betPerLineButtonOCUVRect;
	protected PhantomRect maxBetButtonOCUVRect;
	protected PhantomRect spinButtonOCUVRect;
	
	// Case Buttons
	protected PhantomButton cashOutButton;
	protected PhantomButton payTablesButton;
	protected PhantomButton selectLinesButton;
	protected PhantomButton betPerLineButton;
	protected PhantomButton maxBetButton;
	protected PhantomButton spinButton;
	
	/// <summary>
	/// Init reads the width and height of both textures to build the payline renderer, so they must
	/// be assigned first.
	/// </summary>
	public Texture2D paylineTexture;
	public Texture2D payboxTexture;
	
	// Skittles
	protected PhantomTexture pLeftSkittles;
	/// <summary>
	/// RenderSkittles draws each of these only while it is non-null.
	/// </summary>
	protected PhantomTexture pRightSkittles;
	
	// Skittles + Logo Screen Coords
	protected PhantomPoint leftSkittlesCoord = new PhantomPoint();
	/// <summary>
	/// Screen fractions set in Init from the row count; for row counts other than 3 or 4 they keep
	/// their PhantomPoint defaults.
	/// </summary>
	protected PhantomPoint rightSkittlesCoord = new PhantomPoint();
	protected PhantomPoint gameLogoCoord = new PhantomPoint();
	
	/// <summary>
	/// Default constructor
	/// </summary>
	public PhantomFiveReelSlotGame() {
		
	}
	
	public override void Awake() {
		base.Awake ();		
	}
	
	public override void Start () {
		base.Start ();
		PlaySlotSoundEffect(SoundTypes.INTRO);
	}
		
	/// <summary>
	/// Every drawable, text and button used by the Render and paychart methods is assigned here
	/// from the public textures and m_eSlotType.
	/// </summary>
	public override void Init() {
		
		// Create payline and paybox textures
		PhantomTexture payline = new PhantomTexture(paylineTexture, paylineTexture.width, paylineTexture.height);
		PhantomTexture paybox = new PhantomTexture(payboxTexture, payboxTexture.width, payboxTexture.height);
		
		// Create payline renderer
		paylineRenderer = new PhantomPaylineRenderer(payline, paybox, m_eSlotType);
		
		// Setup dashboard font
		int[] widths = { 11, 22, 11, 11, 11, 11, 11, 11, 11, 0, 0, 11, 11, 0, 11, 11, 11, 11, 
			11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 0, 0, 0, 0, 7, 8, 9, 13, 13, 21, 16, 5, 
			8, 8, 9, 14, 7, 8, 7, 7, 13, 13, 13, 13, 13, 13, 13, 13, 13, 13, 7, 7, 14, 14, 
			14, 13, 24, 15, 16, 17, 17, 16, 15, 19, 17, 6, 12, 16, 13, 19, 17, 19, 16, 19, 
			17, 16, 14, 17, 15, 23, 15, 16, 15, 7, 7, 7, 12, 13, 8, 13, 14, 12, 14, 13, 7, 
			14, 14, 5, 6, 12, 6, 20, 14, 13, 14, 14, 8, 12, 7, 14, 11, 17, 11, 12, 12, 8, 
			6, 8, 14, 6, 13, 0, 5, 13, 8, 24, 13, 13, 8, 26, 16, 8, 24, 0, 15, 0, 0, 5, 5, 
			8, 8, 8, 13, 24, 8, 24, 12, 8, 23, 0, 12, 16, 7, 8, 13, 13, 13, 13, 6, 13, 8, 
			18, 9, 13, 14, 8, 18, 13, 10, 13, 8, 8, 8, 14, 13, 8, 8, 8, 9, 13, 20, 20, 20, 
			15, 15, 15, 15, 15, 15, 15, 24, 17, 16, 16, 16, 16, 6, 6, 6, 6, 17, 17, 19, 
			19, 19, 19, 19, 14, 19, 17, 17, 17, 17, 16, 16, 15, 13, 13, 13, 13, 13, 13, 
			21, 12, 13, 13, 13, 13, 6, 6, 6, 6, 13, 14, 13, 13, 13, 13, 13, 13, 15, 14, 
			14, 14, 14, 12, 13, 12 };
		// Tile-map constructor with 32-pixel cells, 16 per row, on a 512 by 512 texture, so the
		// character at index i sits in column i % 16 and row i / 16; for example 'A' (65) is
		// column 1, row 4, giving UV x = 32/512 and y = 4 * 32/512 = 0.25.
		dashboardFont = new PhantomFont(dashboardFontTexture, 32, 32, 16, 512, 512);
		// Adds character codes 0 to 255 in order to an empty list, so list index equals character
		// code; widths must hold at least 256 values, and a zero width yields a zero-width UV
		// rect.
		dashboardFont.AddStandardAsciiCharacters(widths, 256);
		
		// Setup static text for credits, wins, lines, bet per line, and total bet
		creditsText = new PhantomText(dashboardFont);
		// Each text gets its anchor from the getter for its role and this slot type;
		// RenderCreditAndBetInformation sets new text on the five bet and credit texts before
		// every draw.
		creditsText.SetAnchorPosition(SlotUtilityFunctions.GetCreditsTextAnchorPoint(m_eSlotType));
		creditsText.SetText(m_iCredits.ToString());
		
		winText = new PhantomText(dashboardFont);
		winText.SetAnchorPosition(SlotUtilityFunctions.GetWinTextAnchorPoint(m_eSlotType));
		winText.SetText(m_iCredits.ToString());
		
		linesText = new PhantomText(dashboardFont);
		linesText.SetAnchorPosition(SlotUtilityFunctions.GetLinesBetTextAnchorPoint(m_eSlotType));
		linesText.SetText(m_iCredits.ToString());
		
		betPerLineText = new PhantomText(dashboardFont);
		betPerLineText.SetAnchorPosition(SlotUtilityFunctions.GetBetPerLineTextAnchorPoint(m_eSlotType));
		betPerLineText.SetText(m_iCredits.ToString());
		
		totalBetText = new PhantomText(dashboardFont);
		totalBetText.SetAnchorPosition(SlotUtilityFunctions.GetTotalBetTextAnchorPoint(m_eSlotType));
		totalBetText.SetText(m_iCredits.ToString());
		
		leftStatusText = new PhantomText(dashboardFont);
		leftStatusText.SetLeftAligned();
		leftStatusText.SetAnchorPosition(SlotUtilityFunctions.GetLeftStatusTextAnchorPoint(m_eSlotType));
		leftStatusText.SetText(m_iCredits.ToString());

		centerStatusText = new PhantomText(dashboardFont);
		centerStatusText.SetAnchorPosition(SlotUtilityFunctions.GetCenterStatusTextAnchorPoint(m_eSlotType));
		centerStatusText.SetText(m_iCredits.ToString());

		rightStatusText = new PhantomText(dashboardFont);
		rightStatusText.SetRightAligned();
		rightStatusText.SetAnchorPosition(SlotUtilityFunctions.GetRightStatusTextAnchorPoint(m_eSlotType));
		rightStatusText.SetText(m_iCredits.ToString());
		
		//LOAD THE CASE BUTTONS
		SlotUtilityFunctions.GetCashOutButtonRects(out cashOutButtonRect, out cashOutButtonMOUVRect, out cashOutButtonOCUVRect, m_eSlotType);
		// Each getter fills the three out rects of one button for this slot type; they must be
		// filled before the PhantomButton constructors below read them.
		SlotUtilityFunctions.GetPayTablesButtonRects(out payTablesButtonRect, out payTablesButtonMOUVRect, out payTablesButtonOCUVRect, m_eSlotType);
		SlotUtilityFunctions.GetSelectLinesButtonRects(out selectLinesButtonRect, out selectLinesButtonMOUVRect, out selectLinesButtonOCUVRect, m_eSlotType);
		SlotUtilityFunctions.GetBetPerLineButtonRects(out betPerLineButtonRect, out betPerLineButtonMOUVRect, out betPerLineButtonOCUVRect, m_eSlotType);
		SlotUtilityFunctions.GetMaxBetButtonRects(out maxBetButtonRect, out maxBetButtonMOUVRect, out maxBetButtonOCUVRect, m_eSlotType);
		SlotUtilityFunctions.GetSpinButtonRects(out spinButtonRect, out spinButtonMOUVRect, out spinButtonOCUVRect, m_eSlotType);
		// All six buttons share this one drawable over caseButtonsTexture and pick their own
		// regions through their two extra rects.
		caseButtonsDrawable = new PhantomTexture(caseButtonsTexture, caseButtonsTexture.width, caseButtonsTexture.height);
		cashOutButton = new PhantomButton(cashOutButtonRect, cashOutButtonRect, caseButtonsDrawable, cashOutButtonMOUVRect, cashOutButtonOCUVRect);
		// All six buttons are given the same three sound names.
		cashOutButton.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		maxBetButton = new PhantomButton(maxBetButtonRect, maxBetButtonRect, caseButtonsDrawable, maxBetButtonMOUVRect, maxBetButtonOCUVRect);
		maxBetButton.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		payTablesButton = new PhantomButton(payTablesButtonRect, payTablesButtonRect, caseButtonsDrawable, payTablesButtonMOUVRect, payTablesButtonOCUVRect);
		payTablesButton.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		selectLinesButton = new PhantomButton(selectLinesButtonRect, selectLinesButtonRect, caseButtonsDrawable, selectLinesButtonMOUVRect, selectLinesButtonOCUVRect);
		selectLinesButton.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		betPerLineButton = new PhantomButton(betPerLineButtonRect, betPerLineButtonRect, caseButtonsDrawable, betPerLineButtonMOUVRect, betPerLineButtonOCUVRect);
		betPerLineButton.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		spinButton = new PhantomButton(spinButtonRect, spinButtonRect, caseButtonsDrawable, spinButtonMOUVRect, spinButtonOCUVRect);
		spinButton.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		
		//HOOK UP THE CASE BUTTONS TO THEIR RESPECTIVE FUNCTIONS
		cashOutButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleCashOutButtonEvent);
		// Each button calls the base-class handler of the matching name through
		// buttonEventHandler; cash-out is wired the same way above.
		maxBetButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleMaxBetButtonEvent);
		payTablesButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandlePayTablesButtonEvent);
		selectLinesButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleSelectLinesButtonEvent);
		betPerLineButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleBetPerLineButtonEvent);
		spinButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleSpinButtonEvent);
		
		//SET SKITTLES + LOGO COORDS
		if (SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) == 3) {
			// Three-row layout: the side graphics sit 4% and 96% across and 39.5% down; the logo
			// is centred across and 25 pixels down a 768-pixel height.
			leftSkittlesCoord.Init(0.04f, 0.395f);
			rightSkittlesCoord.Init(0.96f, 0.395f);
			gameLogoCoord.Init(0.5f, 25.0f / 768.0f);
		}
		else if (SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) == 4) {
			leftSkittlesCoord.Init(177.0f / 1024.0f, 230.0f / 768.0f);
			rightSkittlesCoord.Init(848.0f / 1024.0f, 230.0f / 768.0f);
			gameLogoCoord.Init(105.0f / 1024.0f, 256.0f / 768.0f);
		}
	}

	/// <summary>
	/// SetEnabled runs before Update on each button, so a button is updated and drawn in the
	/// enabled state set from bInputDisabled this frame.
	/// </summary>
	public override void RenderSlotCaseButtons() {
		// Cash Out
		cashOutButton.SetEnabled(!bInputDisabled);
		
		cashOutButton.Update();
		cashOutButton.Draw();

		// Pay Tables
		payTablesButton.SetEnabled(!bInputDisabled);
		
		payTablesButton.Update();
		payTablesButton.Draw();
		
		// Select Lines
		selectLinesButton.SetEnabled(!bInputDisabled);
		
		selectLinesButton.Update();
		selectLinesButton.Draw();

		// Bet Per Line
		betPerLineButton.SetEnabled(!bInputDisabled);
		
		betPerLineButton.Update();
		betPerLineButton.Draw();
		
		// Max Bet
		maxBetButton.SetEnabled(!bInputDisabled);
		
		maxBetButton.Update();
		maxBetButton.Draw();
		
		// Spin
		spinButton.SetEnabled(!bInputDisabled);
		
		spinButton.Update();
		spinButton.Draw();

	}
	
	/// <summary>
	/// Positions are the screen fractions set in Init.
	/// </summary>
	public override void RenderSkittles () {
		if (pLeftSkittles != null) {
			pLeftSkittles.DrawMid(leftSkittlesCoord.x, leftSkittlesCoord.y);
		}
		if (pRightSkittles != null) {
			pRightSkittles.DrawMid(rightSkittlesCoord.x, rightSkittlesCoord.y);
		}
	}
	
	/// <summary>
	/// Total bet is lines times bet per line; for example, 20 lines at 5 per line shows 100.
	/// </summary>
	public override void RenderCreditAndBetInformation () {
		creditsText.SetText(m_iCredits.ToString());
		creditsText.Draw();
		
		winText.SetText(m_iWinAmount.ToString());
		winText.Draw();
		
		linesText.SetText(m_iPaylinesBetCount.ToString());
		linesText.Draw();
		
		betPerLineText.SetText(m_iBetPerLine.ToString());
		betPerLineText.Draw();
		
		totalBetText.SetText((m_iPaylinesBetCount * m_iBetPerLine).ToString());
		totalBetText.Draw();
	}
	
	/// <summary>
	/// Takes the first matching case: awaiting input or unable to cover the bet, spinning, bonus or
	/// free-spin trigger, no winning lines, or a valid payout line. It then draws the centre text,
	/// except during payouts or active free spins, and last it fades the right free-spin total in
	/// or out.
	/// </summary>
	public override void RenderDashboardInformationText () {
		// Figure out what to say
		string strCenterSubtext = string.Empty;
		RenderTransform transform1 = new RenderTransform();
		RenderTransform transform2 = new RenderTransform();
		
		// PLACING_BETS matches only when credits are below the total bet, for example 90 credits
		// against 20 lines at 5 each (100).
		if (GameStates.READY_FOR_PLAYER_INPUT == m_eGameState || (GameStates.PLACING_BETS == m_eGameState && m_iCredits < (m_iBetPerLine * m_iPaylinesBetCount))) {
			// In tournament mode strCenterSubtext stays empty, so the shared draw below shows an
			// empty string.
			if (!m_bTournamentMode) {
				strCenterSubtext = "Insert Money";
				centerStatusText.SetText(strCenterSubtext);
				centerStatusText.SetColor(new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
		} else if (GameStates.SPINNING_REELS == m_eGameState && !m_bDoingFreeSpins) {
			// During free spins this branch is skipped and the spin falls through to the later
			// branches.
			strCenterSubtext = m_strEncouragementText;
			centerStatusText.SetText(strCenterSubtext);
			centerStatusText.SetColor(new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
		} else if (GameStates.SHOWING_BONUS_TRIGGERED == m_eGameState) {
			// Only the colour is set here; the shared SetText after the chain applies the string.
			strCenterSubtext = GetTriggeredBonusText();
			centerStatusText.SetColor(SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
		} else if (GameStates.SHOWING_FREE_SPINS_TRIGGERED == m_eGameState) {
			strCenterSubtext = GetTriggeredFreeSpinsText();
			centerStatusText.SetColor(SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
		} else if (currentWinningLines.Size () < 1) {
			// This draws the remaining count itself, and the same condition skips the shared draw
			// after the chain, so the text is not drawn twice.
			if (m_bDoingFreeSpins && GameStates.SHOWING_BONUS_TRIGGERED != m_eGameState) {
				transform1.color.a = 1.0f;
				if (GameStates.TRANSITION_OUT_OF_FREE_SPINS == m_eGameState) {
					// Alpha = 1 - clamp(GetLastStateUpdateTimeMS() / 2000, 0, 1); a value of 500
					// gives 0.75, and 2000 or more gives 0.
					transform1.color.a = Mathf.Min(Mathf.Max(0.0f, GetLastStateUpdateTimeMS() / 2000.0f), 1.0f);
					transform1.color.a = 1.0f - transform1.color.a;
				}
				
				centerStatusText.SetColor(SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
				centerStatusText.SetText("Free Spins Remaining: " + m_iNumberOfFreeSpins);
				centerStatusText.Draw(transform1);
			}
		} else if (GameStates.SHOWING_PAYOUTS == m_eGameState && m_iCurrentWinningLineIndex >= 0 && m_iCurrentWinningLineIndex < currentWinningLines.Size()) {
			// The bounds check in the condition keeps this index within currentWinningLines.
			WinningLineInfo data = currentWinningLines[m_iCurrentWinningLineIndex];
			leftStatusText.SetColor(data.payboxColor);
			leftStatusText.SetText(data.text);
			leftStatusText.Draw();
			
			// The total is shown in green, and only when it is positive.
			if (GetTotalWinAmount() > 0) {
				strCenterSubtext = "Total Paid:" + GetTotalWinAmount();
				centerStatusText.SetColor(new PhantomColor(0.0f, 1.0f, 0.0f, 1.0f));
				centerStatusText.SetText(strCenterSubtext);
				centerStatusText.Draw();
			}
		}
		// Shared draw for every case except payouts and active free spins outside the bonus
		// trigger.
		if (GameStates.SHOWING_PAYOUTS != m_eGameState) {
			if (!(m_bDoingFreeSpins && GameStates.SHOWING_BONUS_TRIGGERED != m_eGameState)) {
				centerStatusText.SetText(strCenterSubtext);
				centerStatusText.Draw();
			}
		}

		// Text is set every frame but drawn only on the free-spin trigger, on the transition out,
		// or while free spins run.
		rightStatusText.SetColor(SlotUtilityFunctions.GetBonusPayboxColor(m_eSlotType));
		rightStatusText.SetText("Free Spins Win:" + m_i64FreeSpinWinAmount);
		if (GameStates.SHOWING_FREE_SPINS_TRIGGERED == m_eGameState) {
			// Fade in: transform2's alpha is the clamped ratio, so a value of 1000 gives 0.5.
			transform2.color.a = transform1.color.a = Mathf.Min(Mathf.Max(0.0f, GetLastStateUpdateTimeMS() / 2000.0f), 1.0f);
			transform1.color.a = 1.0f - transform1.color.a;
			rightStatusText.Draw(transform2);
		} else if (GameStates.TRANSITION_OUT_OF_FREE_SPINS == m_eGameState) {
			// Fade out: drawn with transform1, whose alpha is 1 minus the same ratio, so 1000
			// gives 0.5 and 2000 or more gives 0.
			transform2.color.a = transform1.color.a = Mathf.Min(Mathf.Max(0.0f, GetLastStateUpdateTimeMS() / 2000.0f), 1.0f);
			transform1.color.a = 1.0f - transform1.color.a;
			rightStatusText.Draw(transform1);
		} else if (true == m_bDoingFreeSpins) {
			rightStatusText.Draw();
		}
	}
	
	/// <summary>
	/// Indices 0 to 3 each draw one chart centred on screen; any other index draws no chart but
	/// still draws the four texts, which sit at their paychart anchors. linesText is not drawn
	/// here.
	/// </summary>
	public override void RenderPaycharts () {
		if (m_iCurrentPaychartIndex == 0) {
			payglass1Drawable.DrawMid(0.5f, 0.5f);
		}
		else if (m_iCurrentPaychartIndex == 1) {
			payglass2Drawable.DrawMid(0.5f, 0.5f);
		}
		else if (m_iCurrentPaychartIndex == 2) {
			payglass3Drawable.DrawMid(0.5f, 0.5f);
		}
		else if (m_iCurrentPaychartIndex == 3) {
			payglass4Drawable.DrawMid(0.5f, 0.5f);
		}

		creditsText.Draw();
		winText.Draw();
		betPerLineText.Draw();
		totalBetText.Draw();
	}
	
	/// <summary>
	/// With m_iNumberOfPaycharts of 3, successive calls give indices 0, 1, 2, 2 and so on.
	/// </summary>
	public override void DoShowNextPaychart() {
		//If we're not currently showing the paycharts, then show the first paychart, and switch
		//render state to showing paychart
		if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS) {
			SlotEventDispatcher.Broadcast(new SlotEventShowPaycharts());
			m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
			m_iCurrentPaychartIndex = 0;
			
			// linesText keeps its dashboard anchor because RenderPaycharts does not draw it.
			creditsText.SetAnchorPosition(SlotUtilityFunctions.GetCreditsTextPaychartAnchorPoint(m_eSlotType));
			winText.SetAnchorPosition(SlotUtilityFunctions.GetWinTextPaychartAnchorPoint(m_eSlotType));
			betPerLineText.SetAnchorPosition(SlotUtilityFunctions.GetBetPerLineTextPaychartAnchorPoint(m_eSlotType));
			totalBetText.SetAnchorPosition(SlotUtilityFunctions.GetTotalBetTextPaychartAnchorPoint(m_eSlotType));
		}
		//Else, it's time to see the next paychart.  If there aren't any more, then just keep showing the last one
		else {
			++m_iCurrentPaychartIndex;
			if (m_iCurrentPaychartIndex >= m_iNumberOfPaycharts) {
				m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
			}
		}
	}
	
	//Close all the paycharts and get outta here
	public override void DoClosePaycharts() {
		// After the base closes the paycharts, the four texts moved by DoShowNextPaychart return
		// to their dashboard anchors.
		base.DoClosePaycharts();
		
		creditsText.SetAnchorPosition(SlotUtilityFunctions.GetCreditsTextAnchorPoint(m_eSlotType));
		winText.SetAnchorPosition(SlotUtilityFunctions.GetWinTextAnchorPoint(m_eSlotType));
		betPerLineText.SetAnchorPosition(SlotUtilityFunctions.GetBetPerLineTextAnchorPoint(m_eSlotType));
		totalBetText.SetAnchorPosition(SlotUtilityFunctions.GetTotalBetTextAnchorPoint(m_eSlotType));
	}
}
