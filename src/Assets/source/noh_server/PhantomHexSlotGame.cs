/*
 * Runs a five-reel slot machine whose symbols sit on a hexagonal grid: the reels hold 3, 4, 5, 4
 * and 3 visible rows. Init must run before any rendering, because it builds every text, button,
 * skittle and texture the render methods use. Draw then calls the render layers in a fixed
 * back-to-front order each frame. Each layer reads the shared state inherited from
 * FiveReelSlotGame (game state, render state, credits and bets, winning lines, free-spin flags),
 * so what appears depends on the game state at draw time. DoShowNextPaychart and DoClosePaycharts
 * move the dashboard numbers between the reel view and the paychart view.
 */
using UnityEngine;


/// <summary>
/// Sets up this hex layout's dashboard, case buttons, skittles and overlays on top of the shared
/// slot logic, and overrides the render and symbol-count steps that depend on the hex row layout.
/// </summary>
public class PhantomHexSlotGame : FiveReelSlotGame
{	
	public PhantomHexSlotGame()
	{
	}
	
	/// <summary>
	/// Shared by every dashboard text and sprite built in Init, so it must be created before any of
	/// them.
	/// </summary>
	protected PhantomFont dashboardFont;
	
    /// <summary>
    /// A sprite, unlike the win, lines and bet texts; it is positioned by SetMidPosition rather
    /// than by an anchor.
    /// </summary>
    protected PhantomSprite creditsText;    
    protected PhantomText winText;        
    protected PhantomText linesText;     
    protected PhantomText betPerLineText;      
    protected PhantomText totalBetText;       
       
    /// <summary>
    /// The three status sprites at the top of the dashboard. The left one shows the current winning
    /// line, the center one game messages, and the right one free-spin winnings.
    /// </summary>
    protected PhantomSprite leftStatusText; 
    protected PhantomSprite centerStatusText;    
    protected PhantomSprite rightStatusText;    

    /// <summary>
    /// Three dashboard slots; only the centers of entries 1 and 2 are read, by the payout total and
    /// the right status sprite.
    /// </summary>
    protected PhantomRect[] dashboardInfoTextRect = new PhantomRect[3];       

    /// <summary>
    /// Screen rectangles filled by the SlotUtilityFunctions calls in Init, one set per case button
    /// and per slot type.
    /// </summary>
    protected PhantomRect cashOutButtonRect;      
    protected PhantomRect payTablesButtonRect;      
    protected PhantomRect selectLinesButtonRect;    
    protected PhantomRect betPerLineButtonRect;     
    protected PhantomRect maxBetButtonRect;    
    protected PhantomRect spinButtonRect;     
    
    /// <summary>
    /// Filled by the same calls and passed to PhantomButton together with the caseButtonsDrawable
    /// texture.
    /// </summary>
    protected PhantomRect cashOutButtonMOUVRect; 
    protected PhantomRect payTablesButtonMOUVRect; 
    protected PhantomRect selectLinesButtonMOUVRect;  
    protected PhantomRect betPerLineButtonMOUVRect; 
    protected PhantomRect maxBetButtonMOUVRect;   
    protected PhantomRect spinButtonMOUVRect;   
    
    protected PhantomRect cashOutButtonOCUVRect;  
    protected PhantomRect payTablesButtonOCUVRect;  
    protected PhantomRect selectLinesButtonOCUVRect;  
    protected PhantomRect betPerLineButtonOCUVRect;  
    protected PhantomRect maxBetButtonOCUVRect;   
    protected PhantomRect spinButtonOCUVRect;    
 
 
    /// <summary>
    /// Each button is wired in Init to its Handle...ButtonEvent callback; RenderSlotCaseButtons
    /// updates and draws them every frame.
    /// </summary>
    protected PhantomButton cashOutButton;        
    protected PhantomButton payTablesButton;
    protected PhantomButton selectLinesButton;
    protected PhantomButton betPerLineButton;
    protected PhantomButton maxBetButton;
    protected PhantomButton spinButton;  
    
    /// <summary>
    /// One sprite per skittle, each showing the tile with its own index. RenderSkittles reads
    /// entries 0 to m_iPaylinesBetCount - 1, so the bet line count must stay within these 36.
    /// </summary>
    protected PhantomSprite[] m_pSkittleSprite = new PhantomSprite[36];    
    
    /// <summary>
    /// Set in Init by visible row count; read by RenderSkittles to draw pLeftSkittles and
    /// pRightSkittles.
    /// </summary>
    protected PhantomPoint leftSkittlesCoord = new PhantomPoint();
    protected PhantomPoint rightSkittlesCoord = new PhantomPoint();
    protected PhantomPoint gameLogoCoord = new PhantomPoint();
    
    /// <summary>
    /// First and last visible row of each reel (inclusive). RenderPaylineLayer walks these ranges,
    /// and they match the per-reel counts in GetNumberOfSymbolsOnReel.
    /// </summary>
    protected int[] m_iReelStartsOnRowIndex = new int[5];
    protected int[] m_iReelEndsOnRowIndex = new int[5];
    
    /// <summary>
    /// Filled by InitSkittleCoords; each skittle is placed at its point every frame.
    /// </summary>
    protected PhantomPoint[] pSkittleCoords = new PhantomPoint[36];

    public Texture2D paylineTexture;		// a payline template texture that will never be drawn, just used for everyone elses states
    public Texture2D payboxTexture;			// a paybox template texture that will never be drawn, just used for everyone elses states
    
	/// <summary>
	/// Wrapped in reelPlateBackgroundTexture and drawn first in Draw, so everything else covers it.
	/// </summary>
	public Texture2D reelPlateBackground;	// only drawn before symbols, we can draw this down to the back
	
	public Texture2D reelPlateFrames; // drawn on top of the symbols
	
    public Texture2D dashInfoBar;		// the texture used to draw the free games stuff
    /// <summary>
    /// Built from the public Texture2D fields in Init; null until Init has run.
    /// </summary>
    protected PhantomTexture reelPlateBackgroundTexture;	// just for drawing the case
    protected PhantomTexture reelPlateFramesTexture;		// just for drawing the case
    protected PhantomTexture dashInfoBarTexture;			// the texture used to draw the free games stuff
	protected PhantomPoint pDashInfoOverlayCoord;			// position to draw the overlay information
	
    /// <summary>
    /// RenderSkittles draws these only when they are not null.
    /// </summary>
    protected PhantomTexture pLeftSkittles;
    protected PhantomTexture pRightSkittles;

    public Texture2D dimHexOverlay;
    /// <summary>
    /// Sized to one symbol cell in Init so that it covers exactly one hex when drawn at a symbol's
    /// mid position.
    /// </summary>
    protected PhantomTexture dimHexOverlayTexture;				// the texture we use to 'erase' a winning tile for a second pass (draws in normal blend mode)

    public Texture2D dashboardFontTexture;
    public Texture2D skittleTilemap;
    /// <summary>
    /// Built in Init from skittleTilemap; the source of every skittle sprite's tile.
    /// </summary>
    protected PhantomTileMap m_pSkittleTilemap;

    /// <summary>
    /// Both points are set in Init.
    /// </summary>
    protected PhantomPoint[] gameInfoBannerCoord = new PhantomPoint[2];
    
    public override void Awake()
    {
        base.Awake();
    }
    
    // Use this for initialization
    public override void Start()
    {
        // The intro sound plays only after the base start-up has run.
        base.Start();
        
        PlaySlotSoundEffect(SoundTypes.INTRO);
    }
     
    /// <summary>
    /// Builds all drawing objects for this slot type. The row ranges come first, then the payline
    /// renderer, font, texts, buttons, skittles and textures. Order matters in places: the font
    /// before any text, caseButtonsDrawable before the buttons, and InitSkittleCoords before the
    /// skittle loop. Reel 2 runs from row 1 to 5 (five cells); reels 1 and 3 from row 2 to 5 (four
    /// cells); reels 0 and 4 from row 2 to 4 (three cells).
    /// </summary>
    public override void Init()
    {
    	// symbol positions
        m_iReelStartsOnRowIndex[0] = 2;
        m_iReelStartsOnRowIndex[1] = 2;
        m_iReelStartsOnRowIndex[2] = 1;
        m_iReelStartsOnRowIndex[3] = 2;
        m_iReelStartsOnRowIndex[4] = 2;
       
        m_iReelEndsOnRowIndex[0] = 4;
        m_iReelEndsOnRowIndex[1] = 5;
        m_iReelEndsOnRowIndex[2] = 5;
        m_iReelEndsOnRowIndex[3] = 5;
        m_iReelEndsOnRowIndex[4] = 4;
        
    	
        // Loop index used by the skittle setup loop further down.
        int counter;

        // payline renderer

        PhantomTexture pPaylineMask = new PhantomTexture( paylineTexture, paylineTexture.width, paylineTexture.height );
        // Both mask textures use their source pixel size; the renderer gets them together with the
        // slot type.
        PhantomTexture pPayboxMask = new PhantomTexture( payboxTexture, payboxTexture.width, payboxTexture.height );

        paylineRenderer = new PhantomPaylineRenderer( pPaylineMask, pPayboxMask, m_eSlotType );
 
        // dashboard font
        int[] spaceSizes = new int[] {
            11, 22, 11, 11,
            11, 11, 11, 11,
            11, 0, 0, 11,
            11, 0, 11, 11,
            11, 11, 11, 11,
            11, 11, 11, 11,
            11, 11, 11, 11,
            11, 11, 11, 11,
            11, 11, 0, 0,
            0, 0, 7, 8,
            9, 13, 13, 21,
            16, 5, 8, 8,
            9, 14, 7, 8,
            7, 7, 13, 13,
            13, 13, 13, 13,
            13, 13, 7, 7,
            14, 14, 14, 13,
            24, 15, 16, 17,
            17, 16, 15, 19,
            17, 6, 12, 16,
            13, 19, 17, 19,
            16, 19, 17, 16,
            14, 17, 15, 23,
            15, 16, 15, 7,
            7, 7, 12, 13,
            8, 13, 14, 12,
            14, 13, 7, 14,
            14, 5, 6, 12,
            6, 20, 14, 13,
            14, 14, 8, 12,
            7, 14, 11, 17,
            11, 12, 12, 8,
            6, 8, 14, 6,
            13, 0, 5, 13,
            8, 24, 13, 13,
            8, 26, 16, 8,
            24, 0, 15, 0,
            0, 5, 5, 8,
            8, 8, 13, 24,
            8, 24, 12, 8,
            23, 0, 12, 16,
            7, 8, 13, 13,
            13, 13, 6, 13,
            8, 18, 9, 13,
            14, 8, 18, 13,
            10, 13, 8, 8,
            8, 14, 13, 8,
            8, 8, 9, 13,
            20, 20, 20, 15,
            15, 15, 15, 15,
            15, 15, 24, 17,
            16, 16, 16, 16,
            6, 6, 6, 6,
            17, 17, 19, 19,
            19, 19, 19, 14,
            19, 17, 17, 17,
            17, 16, 16, 15,
            13, 13, 13, 13,
            13, 13, 21, 12,
            13, 13, 13, 13,
            6, 6, 6, 6,
            13, 14, 13, 13,
            13, 13, 13, 13,
            15, 14, 14, 14,
            14, 12, 13, 12
        };
        
        // The glyph width table above is handed, with the count 256, to AddStandardAsciiCharacters
        // so that each character gets its own advance.
        dashboardFont = new PhantomFont( dashboardFontTexture, 32, 32, 16, 512f, 512f );
        dashboardFont.AddStandardAsciiCharacters(spaceSizes, 256 );

        // regular dashboard font objects
        creditsText = new PhantomSprite(m_iCredits.ToString(), dashboardFont );
   	    // Every dashboard text starts with the credits string. The render methods replace it each
   	    // frame with the real credits, win, lines and bet values.
   	    creditsText.SetMidPosition( SlotUtilityFunctions.GetCreditsTextAnchorPoint( m_eSlotType ) );  
   	         
        // These PhantomText objects are placed by anchor points from SlotUtilityFunctions.
        // DoShowNextPaychart moves the same anchors and DoClosePaycharts puts them back.
        winText = new PhantomText( dashboardFont );       			// win
		winText.SetAnchorPosition( SlotUtilityFunctions.GetWinTextAnchorPoint( m_eSlotType ) );	
		winText.SetText( m_iCredits.ToString() );                    
                    
        linesText = new PhantomText( dashboardFont );				// lines
        linesText.SetAnchorPosition( SlotUtilityFunctions.GetLinesBetTextAnchorPoint( m_eSlotType ) );
        linesText.SetText( m_iCredits.ToString() );             
                         
        betPerLineText = new PhantomText( dashboardFont );		// bet per line    
        betPerLineText.SetAnchorPosition( SlotUtilityFunctions.GetBetPerLineTextAnchorPoint( m_eSlotType ) );
        betPerLineText.SetText( m_iCredits.ToString() );               
                    
        totalBetText = new PhantomText( dashboardFont );			// total bet
        totalBetText.SetAnchorPosition( SlotUtilityFunctions.GetTotalBetTextAnchorPoint( m_eSlotType ) );
        totalBetText.SetText( m_iCredits.ToString() );                    

        // set some positions
        dashboardInfoTextRect[0].Init(0.5127734f, 0.00911458f, 0.32226562f, 0.036458332f);
        // The three rects differ only in position: x steps by 0.15, and the third sits lower (y
        // 0.054 instead of 0.009).
        dashboardInfoTextRect[1].Init(0.6627734f, 0.00911458f, 0.32226562f, 0.036458332f);
        dashboardInfoTextRect[2].Init(0.8127734f, 0.05411458f, 0.32226562f, 0.036458332f);
        
		// Shared point for the center status text and the dash info bar, so the message is drawn
		// over the bar.
		pDashInfoOverlayCoord.Init( 0.75390625f, 0.027083334f );		// center position for the center text

		// init our textures...

		dashInfoBarTexture = new PhantomTexture( dashInfoBar, 0.5f, 0.041666668f ); 

        // Left-aligned, so winning-line text grows to the right from its mid position.
        leftStatusText = new PhantomSprite(m_iCredits.ToString(), dashboardFont);	// free game spins
        leftStatusText.SetTextOrientation( PhantomText.PHANTOM_TEXT_ALIGN_LEFT );
        leftStatusText.SetMidPosition( 0.5927734f, 0.027343746f );
        

        // Center-aligned and narrowed to 0.9 of its width. RenderDashboardInformationText moves it
        // between this overlay point and dashboardInfoTextRect[1].
        centerStatusText = new PhantomSprite(m_iCredits.ToString(), dashboardFont);			// status line for commands
        centerStatusText.SetTextOrientation( PhantomText.PHANTOM_TEXT_ALIGN_CENTER );
        centerStatusText.SetYScale(1.0f);
        centerStatusText.SetXScale(0.9f);
        centerStatusText.SetMidPosition( pDashInfoOverlayCoord );
         

        // Right-aligned at the center of the third dashboard rect.
        rightStatusText = new PhantomSprite(m_iCredits.ToString(), dashboardFont);			// free game wins
        rightStatusText.SetTextOrientation( PhantomText.PHANTOM_TEXT_ALIGN_RIGHT );
        rightStatusText.SetYScale(1.0f);
        rightStatusText.SetXScale(0.9f);
        rightStatusText.SetMidPosition(dashboardInfoTextRect[2].Center() );  
         
        // slot case buttons and their rectangles
        SlotUtilityFunctions.GetCashOutButtonRects( out cashOutButtonRect, out cashOutButtonMOUVRect, out cashOutButtonOCUVRect, m_eSlotType ); 
        // Each call fills three rects for one button through out parameters, chosen by
        // m_eSlotType.
        SlotUtilityFunctions.GetPayTablesButtonRects( out payTablesButtonRect, out payTablesButtonMOUVRect, out payTablesButtonOCUVRect, m_eSlotType );    
        SlotUtilityFunctions.GetSelectLinesButtonRects( out selectLinesButtonRect, out selectLinesButtonMOUVRect, out selectLinesButtonOCUVRect, m_eSlotType );    
        SlotUtilityFunctions.GetBetPerLineButtonRects( out betPerLineButtonRect, out betPerLineButtonMOUVRect, out betPerLineButtonOCUVRect, m_eSlotType );    
        SlotUtilityFunctions.GetMaxBetButtonRects( out maxBetButtonRect, out maxBetButtonMOUVRect, out maxBetButtonOCUVRect, m_eSlotType );   
        SlotUtilityFunctions.GetSpinButtonRects( out spinButtonRect, out spinButtonMOUVRect, out spinButtonOCUVRect, m_eSlotType ); 
 
        // set up textures based on the rects
        
        
        
        caseButtonsDrawable = new PhantomTexture( caseButtonsTexture, caseButtonsTexture.width, caseButtonsTexture.height );
 
        // set up buttons
        cashOutButton = new PhantomButton( cashOutButtonRect, cashOutButtonRect, caseButtonsDrawable, cashOutButtonMOUVRect, cashOutButtonOCUVRect );       
        // All six buttons share the same three event sounds.
        cashOutButton.SetEventSounds( "SlotButtonPress", "SlotButtonRelease", "MouseOver" );
        
        maxBetButton = new PhantomButton( maxBetButtonRect, maxBetButtonRect, caseButtonsDrawable, maxBetButtonMOUVRect, maxBetButtonOCUVRect );
        maxBetButton.SetEventSounds( "SlotButtonPress", "SlotButtonRelease", "MouseOver" );
        
        payTablesButton = new PhantomButton( payTablesButtonRect, payTablesButtonRect, caseButtonsDrawable, payTablesButtonMOUVRect, payTablesButtonOCUVRect );       
        payTablesButton.SetEventSounds( "SlotButtonPress", "SlotButtonRelease", "MouseOver" );
        
        selectLinesButton = new PhantomButton( selectLinesButtonRect, selectLinesButtonRect, caseButtonsDrawable, selectLinesButtonMOUVRect, selectLinesButtonOCUVRect );
        selectLinesButton.SetEventSounds( "SlotButtonPress", "SlotButtonRelease", "MouseOver" );
        
        betPerLineButton = new PhantomButton( betPerLineButtonRect, betPerLineButtonRect, caseButtonsDrawable, betPerLineButtonMOUVRect, betPerLineButtonOCUVRect );
        betPerLineButton.SetEventSounds( "SlotButtonPress", "SlotButtonRelease", "MouseOver" );
        
        spinButton = new PhantomButton( spinButtonRect, spinButtonRect, caseButtonsDrawable, spinButtonMOUVRect, spinButtonOCUVRect );     
        spinButton.SetEventSounds( "SlotButtonPress", "SlotButtonRelease", "MouseOver" );
 
        // set button callbacks 
        cashOutButton.buttonEventHandler = this.HandleCashOutButtonEvent;        
        // Each handler is a method of this game object, so button presses act on this instance's
        // state.
        maxBetButton.buttonEventHandler = this.HandleMaxBetButtonEvent;
        payTablesButton.buttonEventHandler = this.HandlePayTablesButtonEvent;   
        selectLinesButton.buttonEventHandler = this.HandleSelectLinesButtonEvent;   
        betPerLineButton.buttonEventHandler = this.HandleBetPerLineButtonEvent;
        spinButton.buttonEventHandler = this.HandleSpinButtonEvent;            

        // skittles
        InitSkittleCoords();
        
       	// Tile grid set-up for the skittle sheet; SetCurrentTile(counter) below picks one tile per
       	// skittle.
       	m_pSkittleTilemap = new PhantomTileMap( skittleTilemap, .04296875f, .03125f, 44f, 24f, 23, 2, 0, 1024f, 64f );
        
        // Every skittle starts fully faded out at its fixed point; RenderSkittles sets the fade
        // levels later.
        for ( counter = 0; counter < 36; counter++ ) 
        {
            m_pSkittleSprite[counter] = new PhantomSprite( m_pSkittleTilemap );
            m_pSkittleSprite[counter].SetCurrentTile( counter );
            m_pSkittleSprite[counter].SetFadeLevel( 0f );
          	m_pSkittleSprite[counter].SetMidPosition(pSkittleCoords[counter]);
        }
        
        // Only three and four visible rows have positions here; any other row count leaves these
        // points as constructed.
        if ( SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) == 3 )
        {
		    leftSkittlesCoord.Init( 0.040f, 0.395f );
		    rightSkittlesCoord.Init( 0.960f, 0.395f );
		    gameLogoCoord.Init( 0.500f, 0.032552082f );
        }
        else if ( SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) == 4 )
		{
            leftSkittlesCoord.Init( 0.17285156f, 0.299479166f );
		    rightSkittlesCoord.Init( 0.828125f, 0.299479166f );
		    gameLogoCoord.Init( 0.102539062f, 0.33333334f );
		}
        
        // Drawn at its own aspect. The frames texture gets explicit size fractions instead.
        reelPlateBackgroundTexture = new PhantomTexture( reelPlateBackground );			// aspect is correct
        reelPlateFramesTexture = new PhantomTexture( reelPlateFrames, 0.68359375f, 0.703125f );
        
        
        gameInfoBannerCoord[0].Init(0.17773438f, 0.6041667f);
        gameInfoBannerCoord[1].Init(0.859375f, 0.034505207f);
        
        // Sized to a single symbol so that RenderPaylineLayer can dim individual hex cells.
        dimHexOverlayTexture = new PhantomTexture( dimHexOverlay, SlotUtilityFunctions.GetSymbolWidth( m_eSlotType ), SlotUtilityFunctions.GetSymbolHeight( m_eSlotType )  );
    }
    
    
    /// <summary>
    /// Fixed positions for the 36 skittles. Entries 0–17 sit on the left (x about 0.10 to 0.15) and
    /// 18–35 on the right (x about 0.85 to 0.91), in pairs that share an x. Must run before the
    /// sprite loop in Init, which reads these points.
    /// </summary>
    public void InitSkittleCoords()
	{
		pSkittleCoords[ 0].Init(0.15429688f, 0.265625f);
		pSkittleCoords[ 1].Init( 0.15429688f, 0.44270834f);
		pSkittleCoords[ 2].Init( 0.15429688f, 0.16666667f);
		pSkittleCoords[ 3].Init(0.15429688f, 0.5442708f);
		pSkittleCoords[ 4].Init(0.15429688f, 0.3046875f);
		pSkittleCoords[ 5].Init(0.15429688f, 0.40364584f);
		pSkittleCoords[ 6].Init(0.14453125f, 0.23307292f);
		pSkittleCoords[ 7].Init(0.14453125f, 0.4752604f);
		pSkittleCoords[ 8].Init(0.14453125f, 0.19921875f);
		pSkittleCoords[ 9].Init( 0.14453125f, 0.50911456f);
		pSkittleCoords[10].Init(0.14453125f, 0.3372396f);
		pSkittleCoords[11].Init(0.14453125f, 0.37109375f);
		pSkittleCoords[12].Init(0.10449219f, 0.26302084f);
		pSkittleCoords[13].Init(0.10449219f, 0.4453125f);
		pSkittleCoords[14].Init(0.10449219f, 0.30729166f);
		pSkittleCoords[15].Init(0.10449219f, 0.40104166f);
		pSkittleCoords[16].Init(0.10449219f, 0.16927083f);
		pSkittleCoords[17].Init(0.10449219f, 0.5390625f);
		pSkittleCoords[18].Init(0.8457031f, 0.16666667f);
		pSkittleCoords[19].Init(0.8457031f, 0.5416667f);
		pSkittleCoords[20].Init(0.8457031f, 0.265625f);
		pSkittleCoords[21].Init(0.8457031f, 0.44270834f);
		pSkittleCoords[22].Init(0.8574219f, 0.19921875f);
		pSkittleCoords[23].Init(0.8574219f, 0.50911456f);
		pSkittleCoords[24].Init(0.8574219f, 0.3372396f);
		pSkittleCoords[25].Init(0.8574219f, 0.37109375f);
		pSkittleCoords[26].Init(0.8574219f, 0.23307292f);
		pSkittleCoords[27].Init(0.8574219f, 0.4752604f);
		pSkittleCoords[28].Init(0.8457031f, 0.3046875f);
		pSkittleCoords[29].Init(0.8457031f, 0.40364584f);
		pSkittleCoords[30].Init(0.8955078f, 0.16927083f);
		pSkittleCoords[31].Init(0.8955078f, 0.5390625f);
		pSkittleCoords[32].Init(0.8955078f, 0.30729166f);
		pSkittleCoords[33].Init(0.8955078f, 0.40104166f);
		pSkittleCoords[34].Init(0.91015625f, 0.21614583f);
		pSkittleCoords[35].Init(0.91015625f, 0.4921875f);
	}

    
    /// <summary>
    /// Each frame, each button is enabled unless input is disabled, then updated and drawn.
    /// Re-setting the enabled flag every frame lets the buttons follow bInputDisabled with no
    /// separate notification.
    /// </summary>
    public override void RenderSlotCaseButtons()
	{		  	   
        cashOutButton.SetEnabled( !bInputDisabled );
        cashOutButton.Update();
        cashOutButton.Draw();

        payTablesButton.SetEnabled( !bInputDisabled );
        payTablesButton.Update();
        payTablesButton.Draw();

        selectLinesButton.SetEnabled( !bInputDisabled );
        selectLinesButton.Update();
        selectLinesButton.Draw();

        betPerLineButton.SetEnabled( !bInputDisabled );
        betPerLineButton.Update();
        betPerLineButton.Draw();

        maxBetButton.SetEnabled( !bInputDisabled );
        maxBetButton.Update();
        maxBetButton.Draw();

        spinButton.SetEnabled( !bInputDisabled );
        spinButton.Update();
        spinButton.Draw();
    }
    
    
    /// <summary>
    /// Draws one skittle per bet line. While winning lines exist, the skittle of the current
    /// payline win is lit (fade 1.0) and the others dimmed to 0.35; with no wins all bet skittles
    /// are dimmed. Example: 20 lines bet and the current win on payline 7 lights skittle 7 and dims
    /// 0–6 and 8–19. Skittles past the bet count are not drawn.
    /// </summary>
    public override void RenderSkittles() 
    {
    	int counter;
    	
        if ( currentWinningLines.Size() > 0 )
        {
            for (counter = 0; counter < m_iPaylinesBetCount; counter++ ) 
            {
                // With a negative index no line is selected, so the fade levels are left as set in
                // the previous frame.
                if (m_iCurrentWinningLineIndex >= 0) 
                {   
                    // A win counts only when it is a PAYLINE win on this payline; symbol-group
                    // wins light no skittle.
                    if ( counter == currentWinningLines[m_iCurrentWinningLineIndex].paylineIndex  && currentWinningLines[m_iCurrentWinningLineIndex].winningLineType == WinningLineTypes.PAYLINE ) 
                    {
                        // we want to draw the skittles for this guy
                        m_pSkittleSprite[counter].SetFadeLevel(1.0f);
                    }
                    else 
                    {
                        m_pSkittleSprite[counter].SetFadeLevel(.35f);
                    }
                }
                // Position is re-applied every frame before Update and Draw.
                m_pSkittleSprite[counter].SetMidPosition(pSkittleCoords[counter]);
                m_pSkittleSprite[counter].Update();
                m_pSkittleSprite[counter].Draw();
            }
        }
        else 
        {
            for (counter = 0; counter < m_iPaylinesBetCount; counter++ ) 
            {
                m_pSkittleSprite[counter].SetFadeLevel(.35f);
                m_pSkittleSprite[counter].SetMidPosition( pSkittleCoords[counter] );
                m_pSkittleSprite[counter].Update();
                m_pSkittleSprite[counter].Draw();
            }
        }
            
        // The side skittle textures are optional; each is drawn only when set.
        if (pLeftSkittles != null)
            pLeftSkittles.DrawMid( leftSkittlesCoord.x, leftSkittlesCoord.y, null );
        if (pRightSkittles != null)
            pRightSkittles.DrawMid( rightSkittlesCoord.x, rightSkittlesCoord.y, null );
    }
    
    /// <summary>
    /// Refreshes the dashboard numbers from the current state each frame. The total bet is lines
    /// times bet per line, for example 20 lines at 5 per line shows 100.
    /// </summary>
    public override void RenderCreditAndBetInformation()
    {
    	// dashboard information 
        creditsText.SetText( m_iCredits.ToString() );
        // creditsText is a sprite and needs Update before Draw; the PhantomText objects are drawn
        // directly.
        creditsText.Update();
        creditsText.Draw();
                  
        winText.SetText( m_iWinAmount.ToString() );
		winText.Draw( null );               
                    
        linesText.SetText( m_iPaylinesBetCount.ToString() );
        linesText.Draw( null );
                    
        betPerLineText.SetText( m_iBetPerLine.ToString() );
        betPerLineText.Draw( null );
                    
        totalBetText.SetText( ( m_iPaylinesBetCount * m_iBetPerLine ).ToString() );
        totalBetText.Draw( null );        
    }

	/// <summary>
	/// Picks the dashboard messages from the game state. The center line shows one of: insert
	/// money, the encouragement text, bonus or free-spin trigger text, free spins remaining, or the
	/// payout total. The left line shows the current winning line during payouts, and the right
	/// line shows free-spin winnings with time-based fades. Branch order decides which message wins
	/// when several conditions hold.
	/// </summary>
	public override void RenderDashboardInformationText()
    {
	    // Starts empty, so the shared draw further down shows an empty line when no branch sets
	    // text.
	    string szText = string.Empty;
		RenderTransform t1 = new RenderTransform();
        RenderTransform t2 = new RenderTransform();                
                    
        // Example: 5 per line on 20 lines needs 100 credits; with 80 credits while placing bets,
        // "Insert Money" is shown.
        if ( m_eGameState == GameStates.GAME_BROKE || ( m_eGameState == GameStates.PLACING_BETS && m_iCredits < ( m_iBetPerLine * m_iPaylinesBetCount ) ) )
        {
            // In tournament mode the text stays empty.
            if ( !m_bTournamentMode )
            {
                szText = "Insert Money";  
                centerStatusText.SetMidPosition( this.pDashInfoOverlayCoord );
                centerStatusText.SetText( szText );  
                centerStatusText.SetTextColor(new PhantomColor(1f, 1f, 1f, 1f));              
            }
        }
        else if ( m_eGameState == GameStates.SPINNING_REELS && ( !m_bDoingFreeSpins ) )
        {
            szText = m_strEncouragementText;      
            centerStatusText.SetMidPosition( this.pDashInfoOverlayCoord );
            centerStatusText.SetText( szText ); 
            centerStatusText.SetTextColor(new PhantomColor(1f, 1f, 1f, 1f)); 
        }
        else if ( m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
        {
            // Only the text and color are set here; the draw happens in the shared block below,
            // which runs because the state is SHOWING_BONUS_TRIGGERED.
            szText = GetTriggeredBonusText();                    
            centerStatusText.SetMidPosition( this.pDashInfoOverlayCoord );
            centerStatusText.SetTextColor( SlotUtilityFunctions.GetBonusPayboxColor( m_eSlotType ) ); 
        }
        else if ( m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED )
        {
            // Text and color only; the shared block below draws it only when free spins are not
            // active.
            szText = GetTriggeredFreeSpinsText();
            centerStatusText.SetMidPosition( this.pDashInfoOverlayCoord );
            centerStatusText.SetTextColor( SlotUtilityFunctions.GetBonusPayboxColor( m_eSlotType ) ); 
        }
        else if ( currentWinningLines.Size() < 1 )
        {
            // During free spins with no current wins, this branch draws the remaining count
            // itself. The shared block below then skips, because m_bDoingFreeSpins is set.
            if ( m_bDoingFreeSpins && ( m_eGameState != GameStates.SHOWING_BONUS_TRIGGERED  )  )
            {
                // Full opacity unless the game is leaving free spins.
                t1.color.a = 1f; 
                centerStatusText.SetFadeLevel( 1f );  
                          
                if ( m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS )
                {
                    // Fades out over 2000 ms of the current state. Example: 500 ms gives 0.25, so
                    // the fade level is 0.75; at 2000 ms or more it is 0.
                    t1.color.a = Mathf.Min( Mathf.Max(0, GetLastStateUpdateTimeMS() / 2000f),  1f);
                    t1.color.a = 1f - t1.color.a;
                    centerStatusText.SetFadeLevel( t1.color.a ); 
                }
       
                centerStatusText.SetMidPosition( this.pDashInfoOverlayCoord );
                centerStatusText.SetTextColor( SlotUtilityFunctions.GetBonusPayboxColor( m_eSlotType ) );  
                centerStatusText.SetText( "Free Spins Remaining: " + m_iNumberOfFreeSpins.ToString() );   
                centerStatusText.Update();
                centerStatusText.Draw();                   
            }
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
        {
			// The index is range-checked here before it is used to read the winning line.
			if ( ( m_iCurrentWinningLineIndex >= 0 ) && ( m_iCurrentWinningLineIndex < currentWinningLines.Size() ) )
			{
				leftStatusText.SetTextColor( currentWinningLines[m_iCurrentWinningLineIndex].payboxColor );
				leftStatusText.SetText( currentWinningLines[m_iCurrentWinningLineIndex].text );
                
        leftStatusText.SetYScale(1.0f);
        leftStatusText.SetXScale(0.9f);
                leftStatusText.Update();
                leftStatusText.Draw();

                // The center sprite moves to the second dashboard rect and turns green to show the
                // running total.
                if ( GetTotalWinAmount() > 0 )
                {
                    string szFormat = "Total Paid:";

					int ss = GetTotalWinAmount();
					 
                    szText = szFormat + ss.ToString();

                    
                    centerStatusText.SetMidPosition( dashboardInfoTextRect[1].Center() );
                    centerStatusText.SetTextColor( new PhantomColor( 0f, 1f, 0f, 1f )  );  
                    centerStatusText.SetText( szText );  
                    centerStatusText.Update();
                    centerStatusText.Draw();
                }
			}
        }
        
        // During payouts the text above has already been drawn where needed, so this shared draw
        // is skipped.
        if (m_eGameState != GameStates.SHOWING_PAYOUTS)
        {
	        // Draws the text chosen above, except during free spins when the free-spin branch has
	        // drawn it, or when a free-spin trigger leaves it undrawn. Bonus-trigger text is
	        // always drawn here.
	        if ( !m_bDoingFreeSpins || m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED )
	        {
		        centerStatusText.SetText( szText ); 
	            centerStatusText.Update();
	            centerStatusText.Draw();
			}
		}
                 
                       
		// Text and color are refreshed every frame even when the right line is not drawn.
		rightStatusText.SetTextColor( SlotUtilityFunctions.GetBonusPayboxColor( m_eSlotType ) );
   
		rightStatusText.SetText("Free Spins Win:" + m_i64FreeSpinWinAmount.ToString() );
        rightStatusText.SetFadeLevel( 1.0f );
                    
        // Trigger state: t2 rises from 0 to 1 over 2000 ms, so the free-spin win line fades in.
        if ( m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED )   
        {
           	t2.color.a = t1.color.a = Mathf.Min( Mathf.Max(0f, GetLastStateUpdateTimeMS() / 2000f) ,  1f );
            t1.color.a = 1f - t1.color.a;
            rightStatusText.SetFadeLevel( t2.color.a );
            rightStatusText.Update();
            rightStatusText.Draw();
        }    
        else if ( m_eGameState == GameStates.TRANSITION_OUT_OF_FREE_SPINS )     
        {
            // Leaving free spins: t1 = 1 - t2 is used instead, so the line fades out over the same
            // 2000 ms.
            t2.color.a = t1.color.a = Mathf.Min( Mathf.Max(0f, GetLastStateUpdateTimeMS() / 2000f),  1f );
            t1.color.a = 1f - t1.color.a;
            rightStatusText.SetFadeLevel( t1.color.a );
            rightStatusText.Update();
            rightStatusText.Draw();
       
        }
        else if ( m_bDoingFreeSpins )
        {
	        // During ordinary free spins the line shows at the full fade level set above.
	        rightStatusText.Update();
	        rightStatusText.Draw();
        }
    }
    
    /// <summary>
    /// Draws the chart picked by m_iCurrentPaychartIndex, centered; an index outside 0–3 draws no
    /// chart. The credits, win and bet values are drawn at their paychart anchors, and the lines
    /// count is left out here.
    /// </summary>
    public override void RenderPaycharts()
    {
	    // Only four charts have drawables here, so m_iNumberOfPaycharts above 4 would show nothing
	    // for the extra indices.
	    if ( m_iCurrentPaychartIndex == 0 )
	    {
	    	payglass1Drawable.DrawMid( 0.5f, 0.5f, null );
	    }
		else if ( m_iCurrentPaychartIndex == 1 )
		{
			payglass2Drawable.DrawMid( 0.5f, 0.5f, null );
		}
		else if ( m_iCurrentPaychartIndex == 2 )
		{
			payglass3Drawable.DrawMid( 0.5f, 0.5f, null );
		}
		else if ( m_iCurrentPaychartIndex == 3 )
		{
			payglass4Drawable.DrawMid( 0.5f, 0.5f, null );
		}       
       
        // credits, win, bets	
		creditsText.Update();  	
        // The PhantomText objects draw without Update, as in RenderCreditAndBetInformation.
        creditsText.Draw();
        winText.Draw( null );
        betPerLineText.Draw( null );
        totalBetText.Draw( null );
    }
    
    /// <summary>
    /// The first call opens the paycharts at chart 0 and moves the dashboard numbers to their
    /// paychart anchors. Each later call advances one chart and stops at the last one. Example with
    /// 4 charts: 0, 1, 2, 3, then it stays at 3.
    /// </summary>
    public override void DoShowNextPaychart()
    {
        if ( m_eRenderState != RenderStates.SHOWING_PAYCHARTS )
        {
            // The broadcast happens only on opening, not on each page step.
            SlotEventDispatcher.Broadcast( new SlotEventShowPaycharts() );

            m_eRenderState = RenderStates.SHOWING_PAYCHARTS;
            m_iCurrentPaychartIndex = 0;
            
            creditsText.SetMidPosition( SlotUtilityFunctions.GetCreditsTextPaychartAnchorPoint( m_eSlotType ) );
            winText.SetAnchorPosition( SlotUtilityFunctions.GetWinTextPaychartAnchorPoint( m_eSlotType ) );
            betPerLineText.SetAnchorPosition( SlotUtilityFunctions.GetBetPerLineTextPaychartAnchorPoint( m_eSlotType ) );
            totalBetText.SetAnchorPosition( SlotUtilityFunctions.GetTotalBetTextPaychartAnchorPoint( m_eSlotType ) );            
        }
        else if ( ++m_iCurrentPaychartIndex >= m_iNumberOfPaycharts - 1 )
        {                    
            // Clamps the pre-incremented index to the last chart.
            m_iCurrentPaychartIndex = m_iNumberOfPaycharts - 1;
        }
    }
    
    /// <summary>
    /// Undoes the anchor moves made when the paycharts were opened, after the base close runs.
    /// </summary>
    public override void DoClosePaycharts()
    {
        base.DoClosePaycharts();
        
        creditsText.SetMidPosition( SlotUtilityFunctions.GetCreditsTextAnchorPoint( m_eSlotType ) );
        winText.SetAnchorPosition( SlotUtilityFunctions.GetWinTextAnchorPoint( m_eSlotType ) );
        betPerLineText.SetAnchorPosition( SlotUtilityFunctions.GetBetPerLineTextAnchorPoint( m_eSlotType ) );
        totalBetText.SetAnchorPosition( SlotUtilityFunctions.GetTotalBetTextAnchorPoint( m_eSlotType ) );        
    }
    
    /// <summary>
    /// Draws symbols in two passes over all reels, last reel first, and six row slots per reel. The
    /// first pass draws static symbols clipped to the reel window, plus animations that stay on the
    /// first layer. The second pass draws only second-layer animations, so they land above every
    /// first-pass symbol. Rows marked INVISIBLE, and reels whose fade state is NO_FADE, are skipped
    /// in both passes.
    /// </summary>
    public override void RenderSymbolsLayer()
    {
        int i = 0;
        int r = 0;
        
        float posx = 0f;
        float posy = 0f;
        RenderTransform t = new RenderTransform();
            
        // Reels are walked from right to left.
        for ( r = m_iNumberOfReels - 1; r >= 0; r-- )
        {
            // Six row slots per reel, covering every row index from 0 to 5, including those
            // outside the visible range.
            for (i = 0; i < 6; i++)
            {
                // The reel's fade state is checked before the row; either condition skips the
                // symbol.
                if (slotReels[r].iFadeState == ReelFadeStates.NO_FADE || slotReels[r].slotSymbolAnimStates[i] == SymbolAnimStates.INVISIBLE )
                continue;   
                
                if ( slotReels[r].iFadeState == ReelFadeStates.FADE_IN )
                {
                    // Fade-in alpha is elapsed time over fade length. Example: length 500 ms and
                    // 250 ms elapsed gives 0.5; fade-out gives 1 - 0.5 = 0.5.
                    t.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[r].fFadeTimer) / slotReels[r].fFadeLength;
                }
                else if ( slotReels[r].iFadeState == ReelFadeStates.FADE_OUT )
                {
                   t.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[r].fFadeTimer) / slotReels[r].fFadeLength;
                }
                else 
                {
                    t.color.a = 1f;
                }
                    
                // Clamped, since the elapsed time can pass the fade length or the timer can start
                // in the future.
                if ( t.color.a > 1f )
                    t.color.a = 1f;
                else if ( t.color.a < 0f )
                    t.color.a = 0f;
                
                // The reel's scroll offset shifts the symbol vertically while it spins.
                PhantomPoint p = SlotUtilityFunctions.GetSymbolMidPosition(r, i, m_eSlotType );
                posx = p.x;
                posy = p.y + slotReels[r].fCurrentYOffset;
                
                // Animations play only on rows 1 to the visible row count; other rows, and
                // non-animating symbols, take the static draw below.
                if ( slotReels[r].slotSymbolAnimStates[i] == SymbolAnimStates.ANIMATING && i >= 1  && i <= SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) )
                {
					// Second-layer animations are left for the second pass.
					if ( !SymbolAnimatesOnSecondLayer( slotReels[r].slotSymbolTypes[i] ) )
					{
	                	RenderSymbolAnimation( slotReels[r].slotSymbolTypes[i], r, i );
	            	}
	            }
	            else
	            {
			        // The clip rect limits static symbols to the reel window and is cleared right
			        // after each draw.
			        DrawUtils.SetClipRect( SlotUtilityFunctions.GetSlotReelsClipRect( m_eSlotType ) );
	            	animatingSymbols[ slotReels[r].slotSymbolTypes[i] ].DrawMid( posx, posy, false, t );
			        DrawUtils.UnSetClipRect();
			   	}
            }
        }
        
        // Second pass: the alpha and position work is repeated, but only second-layer animations
        // are rendered.
        for ( r = m_iNumberOfReels - 1; r >= 0; r-- )
        {
            for (i = 0; i < 6; i++)
            {
                if (slotReels[r].iFadeState == ReelFadeStates.NO_FADE || slotReels[r].slotSymbolAnimStates[i] == SymbolAnimStates.INVISIBLE )
                continue;   
                
                if ( slotReels[r].iFadeState == ReelFadeStates.FADE_IN )
                {
                    t.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[r].fFadeTimer) / slotReels[r].fFadeLength;
                }
                    
                else if ( slotReels[r].iFadeState == ReelFadeStates.FADE_OUT )
                {
                   t.color.a = 1f - (PhantomUtil.PhantomGetTimeMS() - slotReels[r].fFadeTimer) / slotReels[r].fFadeLength;
                }
                else 
                {
                    t.color.a = 1f;
                }
                    
                if ( t.color.a > 1f )
                    t.color.a = 1f;
                else if ( t.color.a < 0f )
                    t.color.a = 0f;
                    
                PhantomPoint p = SlotUtilityFunctions.GetSymbolMidPosition(r, i, m_eSlotType );
                posx = p.x;
                posy = p.y + slotReels[r].fCurrentYOffset;                
                
                // Same row and animation test as the first pass, now requiring the second layer.
                if ( slotReels[r].slotSymbolAnimStates[i] == SymbolAnimStates.ANIMATING && i >= 1  && i <= SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) && SymbolAnimatesOnSecondLayer( slotReels[r].slotSymbolTypes[i] ) )
                {
                	RenderSymbolAnimation( slotReels[r].slotSymbolTypes[i], r, i );
                }
            }
        }
    }

    /// <summary>
    /// Intentionally empty override: this slot draws nothing over the finished frame.
    /// </summary>
    public override void RenderGameOverlay()
    {
    }

	/// <summary>
	/// Uses HexSlotReel for every reel so that reel behaviour follows the hex layout.
	/// </summary>
	public override void InitReels()
	{
		for (int counter = 0; counter < m_iNumberOfReels; counter++)
        {
            slotReels[counter] = new HexSlotReel(counter, 0, this );
        }
	}  
	
	
    /// <summary>
    /// The info bar is drawn after the base reel plate at the same point as the center status text,
    /// so the text lands on it.
    /// </summary>
    public override void RenderReelPlateLayer()
    {            
        base.RenderReelPlateLayer();

        dashInfoBarTexture.DrawMid(pDashInfoOverlayCoord, null);
    }
    
    /// <summary>
    /// Called first in Draw so that the background sits behind the symbols.
    /// </summary>
    public void RenderPreReelPlateLayer()
    {
    	reelPlateBackgroundTexture.DrawMid( 0.5f, 0.5f, null );
    }
	
	/// <summary>
	/// Draws one frame for the current render state. The reel view layers are drawn back to front:
	/// background, symbols, plate, frames, case details, buttons, paylines, dashboard text and
	/// skittles. Moving a call changes what covers what; for example, the frames must come after
	/// the symbols to cover them.
	/// </summary>
	public override void Draw()
    {	
        switch ( m_eRenderState )
        {	
            case RenderStates.SHOWING_REELS:
            {
            	RenderPreReelPlateLayer();
                RenderPreSymbolLayer();                
                RenderSymbolsLayer();
                RenderSavedSymbolsLayer();
                RenderSymbolOverlayLayer();
                RenderReelPlateLayer();
                // The frames are drawn just after the reel plate layer and before the buttons and
                // paylines, so paylines are drawn over the frames.
                reelPlateFramesTexture.DrawMid( 0.5f, 0.3528646f, null );
                RenderCaseDenomination();
                RenderGameLogoAndInfoBanners();          
                RenderSlotCaseButtons();
                RenderPaylineLayer();
                RenderPaylineOverlayLayer();
                RenderCreditAndBetInformation();
                RenderDashboardInformationText();
                RenderSkittles();
                RenderGameOverlay();
                break;
            } 
            
            case RenderStates.SHOWING_PAYCHARTS:
            {
            	RenderPaycharts();       
                break;
            }                      
            
            case RenderStates.SHOWING_BONUS: 
            {
            	RenderBonusRound();
                break;            	
            }
        }
    }  
    
    /// <summary>
    /// Counts matching symbols in the visible rows of one reel, plus wilds when bCountWild is set.
    /// Reels 0–4 show 3, 4, 5, 4 and 3 cells, starting at row 2, except reel 2 which starts at row
    /// 1. Example: reel 1 checks rows 2–5. A reel outside 0–4 keeps a count of 0 and returns 0.
    /// </summary>
    public override int GetNumberOfSymbolsOnReel( int reel, int symbolType, bool bCountWild )
    {
        int i = 0;
        int iAnswer = 0;
        int nSymbolsPerReel = 0;

		switch (reel)
		{
		    case 0: nSymbolsPerReel = 3;
		    break;
		    
		    case 1: nSymbolsPerReel = 4;
		    break;
		    
		    case 2: nSymbolsPerReel = 5;
		    break;
		    
		    case 3: nSymbolsPerReel = 4;
		    break;
		    
		    case 4: nSymbolsPerReel = 3;
		    break;
		}
               
        // Matches m_iReelStartsOnRowIndex: every reel but the center one starts at row 2.
        int firstSymbol = 2;
        
        if (reel == 2)
		     firstSymbol = 1; 
        
        for (i = firstSymbol; i < firstSymbol + nSymbolsPerReel; i++)
        { 
            // Counts by image index, so a wild counts once even if it also equals symbolType.
            int iImage = GetSymbolImageIndex(reel, i );
            
            if ( iImage == symbolType || ( bCountWild && iImage == GetWildSymbol() ) ) 
                iAnswer++;
        }
        
        return iAnswer;    
	}
    
	/// <summary>
	/// Draws payline graphics for the state. While placing bets with solid paylines on, every bet
	/// line is drawn plainly. During payouts the cells not in the current win are dimmed, then its
	/// payline or symbol boxes are drawn. During free-spin or bonus triggers the boxes of the first
	/// winning entry are drawn.
	/// </summary>
	public override void RenderPaylineLayer()
	{
    	int i;
        WinningLineInfo winningLine;
    	SlotSymbolPosition s_symPos = null;

    	// Draws paylines 0 to m_iPaylinesBetCount - 1 with zero symbols and credits and the solid
    	// flag set.
    	if ( m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0 )
        {
            for (int counter = 0; counter < m_iPaylinesBetCount; counter++ ) 
            {	
                paylineRenderer.DrawPayline(counter, 0, 0, true );
            }
        }
        else if ( m_eGameState == GameStates.SHOWING_PAYOUTS )
        {
        	// The index must be valid for currentWinningLines, since it is used directly below.
        	if ( m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0 )
        	{
				winningLine = currentWinningLines[m_iCurrentWinningLineIndex];

				// dim the other symbols on this payline
                for ( int reel = 0; reel < 5; reel++ )
                {
	            	// Walks only the visible rows of each reel, using the ranges set in Init.
	            	for (int row = m_iReelStartsOnRowIndex[reel]; row <= m_iReelEndsOnRowIndex[reel] ; row++  ) // loop through all visible rows on this reel
	            	{
						// colour the winning symbol correctly
						if (winningLine.winningLineType == WinningLineTypes.PAYLINE)
						{
							// A payline cell stays bright only when its reel is among the first
							// winningSymbolCount reels and its row is the payline's row for that
							// reel. Example: a 3-symbol win leaves reels 0–2 bright on the line's
							// row; every other visible cell is dimmed.
							if ( ( reel < winningLine.winningSymbolCount ) && ( row == SlotUtilityFunctions.GetPaylineShape( winningLine.paylineIndex, m_eSlotType ).GetRowForReel( reel ) ) )
							{
									// draw nothing as it's a winning reel on this payline
							}
	        				else
	        				{
	        					dimHexOverlayTexture.DrawMid( SlotUtilityFunctions.GetSymbolMidPosition( reel, row, m_eSlotType ), null );
	        				}
						}				
						else
						{
	        				// For symbol-group wins, cells whose symbol is not a winning type are
	        				// dimmed, wherever they sit.
	        				if ( !winningLine.IsWinningSymbolType( slotReels[reel].GetReelSymbol( row ) ) )
	        				{
	        					dimHexOverlayTexture.DrawMid( SlotUtilityFunctions.GetSymbolMidPosition( reel, row, m_eSlotType ), null );
	        				}						
						}
	
	            	}         		          
                }
                            		
            	// Drawn after the dimming so the payline and its credit amount sit on top of the
            	// dimmed cells.
            	if ( winningLine.winningLineType == WinningLineTypes.PAYLINE )
	            {
	                paylineRenderer.DrawPayline( winningLine.paylineIndex, winningLine.winningSymbolCount, winningLine.creditsWon, false );
	            }
	            
				else if ( winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS )
				{
					// One box per winning symbol position, each showing the credits won in the
					// line's paybox color.
					for (i = 0; i < winningLine.symbolsOfInterest.Size(); i++ )
					{
						s_symPos = winningLine.symbolsOfInterest[i];					
						paylineRenderer.DrawPaybox( s_symPos.reel, s_symPos.row, winningLine.creditsWon, winningLine.payboxColor );
                    }				            
	            }
            }
    	}
    	else if ( m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED || m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED )
    	{
    		if ( currentWinningLines.Size() > 0 )
    		{
				// Only the first winning entry is checked while a trigger is shown.
				winningLine = currentWinningLines[0];// won't act on a payline, so it's hard to know which to check

				// Only symbol-group entries draw boxes here; a PAYLINE entry draws nothing in this
				// state.
				if ( winningLine.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS )
				{
					for (i = 0; i < winningLine.symbolsOfInterest.Size(); i++ )
					{
						s_symPos = winningLine.symbolsOfInterest[i];				
						paylineRenderer.DrawPaybox( s_symPos.reel, s_symPos.row, winningLine.creditsWon, winningLine.payboxColor );
                    }				            
	            }
    		}
    	}
	}
}
