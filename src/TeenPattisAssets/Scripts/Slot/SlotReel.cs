using UnityEngine;

public class SlotReel
{
	// Current reel virtual strip information
	// Virtual strip represents the whole reel strip
	// If there are 11 symbols on reel 0 (BAR, BAR, ENGLISH, CHERRY, PIGGY, GRAPES, WATERMELON, GRAPES, WATERMELON, 3X, JACK)
	// Then the first 6 symbols shown on the reel will be [ BAR, BAR, ENGLISH, CHERRY, PIGGY, GRAPES]
	// We then push symbols on from the virtual strip
	// To show the rest of the symbols we push symbols from the virtual strip of each reel 
	public int iBounceCount; //Number of y-axis bounces (oscillations) that the reel makes
	public float fSlotSymbolHeight; // Height of each symbol in the reel, based on the slot type
	public int[] iReelStrip;   
	//Which symbols are currently on the reel. This may be fewer than the reel actually holds to speed up the time it takes to update the reel, 
	//as we only update the y position of the symbols (if we actually updated MAX_REEL_STOPS symbols, we would lag behind too heavily.
	//We section off slotSymbolTypes off virtualTape and continuously update the symbols as the reel spins
	public int[] slotSymbolTypes;
	
	public SymbolAnimStates[] slotSymbolAnimStates;// Each symbol has an animation state to hold various animations that can play when a reel is stopped
	public ReelStates iState;						//Reel State Enumeration: Stopped, WaitingToStartSpin, WindingUp, Spinning, Bouncing, or Shifting
	public float fSpinPixelsPerSecond;				//fSpinPixelsPerSecond = # pixels moved in one second (used in calculating pixel distance moved for
	// the current frame based on time elapsed between last frame)
	public float fBouncePixelsPerSecond;			//fBouncePixelsPerSecond = # pixels moved in one second while bouncing (ibid.)
	public float lastUpdateTimeMS;					//Last time in milliseconds of update for the reel (used to calculate time elapsed since last update)
	public ReelSpinDirections iSpinDirection;		//Spin direction enumeration: Forwards, Backwards 
	public float fCurrentYOffset; 					//Sum of pixel distances moved from fSpinPixelsPerSecond and fBouncePixelsPerSecond
	public float fAmountMoved;						//Total pixels that the reel has moved (approximation) 
	public int iReelIdx;							//Index of the reel (left to right)
	public int iNextReelStop;						//Next stop the reel will display 
	public int iFinalReelStop;
	public float fReelSpinStartTime;				//Starting time in milliseconds of when the reel will start spinning
	public float fReelSpinEndTime;					//End time in milliseconds of when the reel may stop spinning (calculated at fReelSpinStartTime + duration)
	public int iMaxReelStop;						//Total number of stops on the reel
	public bool bAlwaysAdjustWhenStopping;			//Forces the reel adjustment before stopping, no matter the distance
	public bool bOKToStopSpinning;					//Setting to FALSE keeps the reel spinning until it is set to TRUE
	public bool bHasMadeReelAdjustment;				//Flag to indicate whether or not the adjustment has been made (used when finalizng reelstop for the spin)
	public int iCurrentBounce;						//Bounce number for the elastic stop effect
	public float fFadeTimer;						//Fade timer for when to start fadein/fadeout
	public float fFadeLength;						//Fade Duration
	public ReelFadeStates iFadeState;				//Reel fade state enumeration: Visible, Invisible, FadeOut, and FadeIn
	public FiveReelSlotGame m_pParentGame;			//Reference to parent game
	public SlotTypes m_eSlotType;					//Enumeration for slot type to assist with Adjust Count and other similar values
  	public bool bDoingReelSlowDown;					//Flag for reel slowdown (functionality to slow reel in the middle of spinning)
  	public float fReelSlowDownStartTime;			//Starting time of Reel Slow Down, in milliseconds
  	public float fReelSlowDownDuration;				//Slow down duration, in milliseconds
  	public float fSlowDownAmount;					//Pixels per second the reel will slow down from fStandardReelSpinSpeed (baseline speed)
  	public float fStandardReelSpinSpeed;			//Baseline reel spin speed
	public int iStopsToShift;						
	public int iShiftedCount;
	public bool bMovedOneStop;						//Flag to indicate whether or not the reel has made it's initial movement
	
	public SlotReel(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame)
	{
		m_pParentGame = parentGame;
		m_eSlotType = m_pParentGame.GetSlotType();
		fSlotSymbolHeight = SlotUtilityFunctions.GetSymbolHeight(m_eSlotType);
		
		iState = ReelStates.STOPPED; //Initialize reels as STOPPED
		iSpinDirection = ReelSpinDirections.FORWARDS; //Initialize reels as FORWARDS
		iReelIdx = reelIdx; //Reel index is left to right order
		
		///Initialize
		//Initialize number of virtual symbol types
		slotSymbolTypes = new int[6] {0, 1, 2, 3, 4, 5};
		
		//Initilize each slot symbol animation to STOPPED
		slotSymbolAnimStates = new SymbolAnimStates[6] {SymbolAnimStates.STOPPED, 
												SymbolAnimStates.STOPPED,
												SymbolAnimStates.STOPPED, 
												SymbolAnimStates.STOPPED,
												SymbolAnimStates.STOPPED, 
												SymbolAnimStates.STOPPED, };
		
		lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();

		// Spin Speeds
		fStandardReelSpinSpeed = 0.00355f; //Used to adjust how fast the symbols scroll by on each reel
		fSpinPixelsPerSecond = fStandardReelSpinSpeed; // Can be manually altered here
		fBouncePixelsPerSecond = 0.00015f;


		iBounceCount = 3; //Number of bounces that occur at the end of reel spin
		iMaxReelStop = reelStopCount; 
		
		bOKToStopSpinning = true; //Initialize True: Default is that we CAN stop spinning when we want to
		bHasMadeReelAdjustment = false; //Current reel has not made a reel adjustment (for the final ending step)
		bAlwaysAdjustWhenStopping = false; //By default, the reel only adjusts when needed
		iCurrentBounce = 0; //Tallies current bounce that has been performed on the reel
		
		fCurrentYOffset = 0.0f;
		iReelStrip = null;
		lastUpdateTimeMS = 0.0f;
		iNextReelStop = 0;
		iFinalReelStop = 0;
		fReelSpinStartTime = 0.0f;
		fReelSpinEndTime = 0.0f;
		
		iFadeState = ReelFadeStates.VISIBLE; //By default, the reels are visible
	
		bDoingReelSlowDown = false; //By default, the slowdown is not occuring
		fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS(); //Set first slow down time as the beginning
		fReelSlowDownDuration = 3000; //Fixed duration for reel slow down
		fSlowDownAmount = 0.00275f; //Amount fSpinPixelsPerSecond will be reduced from fStandardReelSpinSpeed to slow down the reel
		
	
		iStopsToShift = 0;
		iShiftedCount = 0;
		bMovedOneStop = false; //Reel has not moved even one stop as of yet.
	}

	//Used to set the reel to a different position 
	// Sets the shown symbols to those of the strip starting at the given index
	public virtual void SetReelPosition(int idx)
	{

		
		for ( int i = 0; i < 6; ++i )
		{
			slotSymbolTypes[i] = iReelStrip[ (idx + i) % iMaxReelStop ];
		}
		
		iNextReelStop = idx % iMaxReelStop; //Last reel stop index, used to push next symbol
	}
	
	//Gets reel position
	public virtual int GetReelPosition()
	{
		return ( GetReelPosition( 0 ) );
	}
	
	//Gets reel position, based off of offset
	public virtual int GetReelPosition( int offset )
	{
		int idx = iNextReelStop + offset;
		while ( idx < 0 )
		{
			idx += iMaxReelStop;
		}
		while ( idx >= iMaxReelStop )
		{
			idx -= iMaxReelStop;
		}
		
		return ( idx );
	}
	
	//Initializes the reel strip
	public virtual void InitReelStrip(int[] reelStrip, int reelStripSize)
	{
		if (iReelStrip != null)
		{
			iReelStrip = null;
		}
		iReelStrip = new int[reelStripSize];
		
		for (int i = 0; i < reelStripSize; ++i)
		{
			iReelStrip[i] = reelStrip[i];
		}
		iNextReelStop = 0;
		iMaxReelStop = reelStripSize;
	}
	
	//Gets the number of stops on the reel
	public virtual int GetNumberOfStops()
	{
		return iMaxReelStop;
	}
	
	//Updates the reel state
	public virtual void Update()
	{
		int idx;
		// Get the time since the last frame
		float elapsedTimeMS = Mathf.Min( Mathf.Max( 0.0f, PhantomUtil.PhantomGetTimeMS() - lastUpdateTimeMS ), 1000.0f );
		int bouncePosition = 0;
		bool didAdjustReels = false;
		
		switch( iState )
		{
		case ReelStates.STOPPED:
			break;
		case ReelStates.WAITING_TO_START_SPIN:
			if ( PhantomUtil.PhantomGetTimeMS() > fReelSpinStartTime )
			{
				iState = ReelStates.WINDING_UP;
			}
			break;
		case ReelStates.WINDING_UP:
			if ( iSpinDirection == ReelSpinDirections.FORWARDS )
			{
				fCurrentYOffset -= elapsedTimeMS * ( fSpinPixelsPerSecond / (float) ( 3 ) );
				if ( fCurrentYOffset < fSlotSymbolHeight / -2 )
				{
					iState = ReelStates.SPINNING;
					if ( --iNextReelStop < 0 )
					{
						iNextReelStop = iMaxReelStop - 1;
					}
				}
			}
			else if ( iSpinDirection == ReelSpinDirections.BACKWARDS )
			{
				fCurrentYOffset += elapsedTimeMS * ( fSpinPixelsPerSecond / (float) ( 3 ) );
				if ( fCurrentYOffset > fSlotSymbolHeight / 2 )
				{
					iState = ReelStates.SPINNING;
					if ( ++iNextReelStop >= iMaxReelStop )
					{
						iNextReelStop = 0;
					}
				}
			}
			break;
		case ReelStates.SPINNING:
			if ( iSpinDirection == ReelSpinDirections.FORWARDS )
			{
				//Move our current y position by spinPixelsPerSecond and the time that has passed since last frame
				fCurrentYOffset += elapsedTimeMS * fSpinPixelsPerSecond;
				//Track amount we've moved
				fAmountMoved += elapsedTimeMS * fSpinPixelsPerSecond;
				//If we're slowing down the reel, we'll decrease the fSpinPixelsPerSecond trigged off of our delta time from slow down start (so on and so forth)
				if ( bDoingReelSlowDown )
				{
					float currentTime = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
					float percentComplete = Mathf.Min( Mathf.Max( 0.0f, currentTime / fReelSlowDownDuration ), 1.0f );
					fSpinPixelsPerSecond = fStandardReelSpinSpeed - ( fSlowDownAmount * percentComplete );
				}
				//Push a new symbol for each full symbol height moved
				while ( fCurrentYOffset >= fSlotSymbolHeight )
				{
					didAdjustReels = false;
					fCurrentYOffset -= fSlotSymbolHeight;
					for (idx = 5; idx > 0; --idx)
					{
						slotSymbolTypes[idx] = slotSymbolTypes[idx - 1];
					}				
					slotSymbolTypes[0] = iReelStrip[iNextReelStop];

					// Check here to see if it is safe to end animation, - after calculating how many spins remaining
					if ( ((PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTime) && bOKToStopSpinning && bMovedOneStop))
					{
						//Checks to see if our current stop is the final reel stop
						if (iNextReelStop == iFinalReelStop)	
						{
							//Stop unless the adjustment is still required
							if ( bHasMadeReelAdjustment || ( !bAlwaysAdjustWhenStopping ) )
							{
								bDoingReelSlowDown = false;
								iState = ReelStates.BOUNCING;
								m_pParentGame.HandleReelLandedEvent( iReelIdx, 0 );
								iCurrentBounce = 0;
								fCurrentYOffset = 0.0f;
								break;
							}
						}
						
						if ( !bHasMadeReelAdjustment )
						{
							iNextReelStop = (iFinalReelStop + SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)) % iMaxReelStop;	
							bHasMadeReelAdjustment = true;
							didAdjustReels = true;
						}
					}
					if ( !didAdjustReels )
					{
						// Move on to the next reel stop
						if ( --iNextReelStop < 0 )
						{
							iNextReelStop = iMaxReelStop - 1;
						}
						bMovedOneStop = true;
					}
				}
			}
			else if ( iSpinDirection == ReelSpinDirections.BACKWARDS )
			{
				//Move our current y position by spinPixelsPerSecond and the time that has passed since last frame
				fCurrentYOffset -= elapsedTimeMS * fSpinPixelsPerSecond;
				//Track amount we've moved
				fAmountMoved -= elapsedTimeMS * fSpinPixelsPerSecond;
				//If we're slowing down the reel, we'll decrease the fSpinPixelsPerSecond trigged off of our delta time from slow down start (so on and so forth)
				if ( bDoingReelSlowDown )
				{
					float currentTime = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
					float percentComplete = Mathf.Min( Mathf.Max( 0.0f, currentTime / fReelSlowDownDuration ), 1.0f );
					fSpinPixelsPerSecond = fStandardReelSpinSpeed - ( fSlowDownAmount * percentComplete );
				}

				while ( fCurrentYOffset < -fSlotSymbolHeight )
				{
					didAdjustReels = false;
					fCurrentYOffset += fSlotSymbolHeight;
          
          			// update symbols because we changed the virtual symbols now
					for (idx = 0; idx < 5; ++idx)
					{
						slotSymbolTypes[idx] = slotSymbolTypes[idx + 1];
					}
          			slotSymbolTypes[SlotUtilityFunctions.GetSlotAdjustCount( m_eSlotType ) + 1] = iReelStrip[iNextReelStop];
          
					// Check here to see if it is safe to end animation, - after calculating how many spins remaining
					if ( ((PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTime) && bOKToStopSpinning && bMovedOneStop))  
					{
						//Checks to see if our current stop is the final reel stop
						if (iNextReelStop == iFinalReelStop)	
						{
							//Stop unless the adjustment is still required
							if ( bHasMadeReelAdjustment || ( !bAlwaysAdjustWhenStopping ) )
							{
								bDoingReelSlowDown = false;
								iState = ReelStates.BOUNCING;
								m_pParentGame.HandleReelLandedEvent( iReelIdx, 0 );
								iCurrentBounce = 0;
								fCurrentYOffset = 0.0f;
								break;
							}
						}

						if ( !bHasMadeReelAdjustment )
						{
							if ( iNextReelStop != iFinalReelStop )
							{
								int newStop = 0;
								if ( iFinalReelStop > (SlotUtilityFunctions.GetSlotAdjustCount( m_eSlotType ) - 1) )
								{
									newStop = iFinalReelStop - SlotUtilityFunctions.GetSlotAdjustCount( m_eSlotType );
								}
								else
								{
									newStop = iMaxReelStop  + (iFinalReelStop - SlotUtilityFunctions.GetSlotAdjustCount( m_eSlotType ));
								}
								iNextReelStop = newStop;
							}
							bHasMadeReelAdjustment = true;
							didAdjustReels = true;
						}
					}
					if ( !didAdjustReels )
					{
						// Move on to the next reel stop
						if ( ++iNextReelStop >= iMaxReelStop )
						{
							iNextReelStop = 0;
						}
						bMovedOneStop = true;
					}
				}
			}
			break;
		case ReelStates.BOUNCING:
			bouncePosition = 4 - iCurrentBounce;
			
			// This is a hacky way to make a bounce around a fixed length...
			if ( iSpinDirection == ReelSpinDirections.FORWARDS )
			{
				if ( iCurrentBounce == 0 )
				{
					fCurrentYOffset += elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset > SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType ) )
					{
						fCurrentYOffset = SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType );
						iCurrentBounce++;
					}
				}
				else if ( iCurrentBounce == 1 )
				{
					fCurrentYOffset -= elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset < SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType ) )
					{
						fCurrentYOffset = SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType );
						iCurrentBounce++;
					}
				}
				else if ( iCurrentBounce == 2 )
				{
					fCurrentYOffset += elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset > SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType ) )
					{
						fCurrentYOffset = SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType );
						iCurrentBounce++;
					}
				}
				else if ( iCurrentBounce == 3 )
				{
					fCurrentYOffset -= elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset < 0.0f )
					{
						fCurrentYOffset = 0.0f;
						iState = ReelStates.STOPPED;
					}
				}
			}
			else if ( iSpinDirection == ReelSpinDirections.BACKWARDS )
			{
				if ( iCurrentBounce == 0 )
				{
					fCurrentYOffset -= elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset < -SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType ) )
					{
						fCurrentYOffset = -SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType );
						iCurrentBounce++;
					}
				}
				else if ( iCurrentBounce == 1 )
				{
					fCurrentYOffset += elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset > -SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType ) )
					{
						fCurrentYOffset = -SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType );
						iCurrentBounce++;
					}
				}
				else if ( iCurrentBounce == 2 )
				{
					fCurrentYOffset -= elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset < -SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType ) )
					{
						fCurrentYOffset = -SlotUtilityFunctions.GetReelBounceHeight( iCurrentBounce, m_eSlotType );
						iCurrentBounce++;
					}
				}
				else if ( iCurrentBounce == 3 )
				{
					fCurrentYOffset += elapsedTimeMS * ( fBouncePixelsPerSecond * bouncePosition );
					if ( fCurrentYOffset > 0.0f )
					{
						fCurrentYOffset = 0.0f;
						iState = ReelStates.STOPPED;
					}
				}
			}
			
			break;
		case ReelStates.SHIFTING:
			if ( iSpinDirection == ReelSpinDirections.FORWARDS )
			{
				fCurrentYOffset += elapsedTimeMS * fSpinPixelsPerSecond;
				fSlotSymbolHeight = SlotUtilityFunctions.GetSymbolHeight( m_eSlotType );
				if ( fCurrentYOffset > fSlotSymbolHeight )
				{
					for (idx = 5; idx > 0; --idx)
					{
						slotSymbolTypes[idx] = slotSymbolTypes[idx-1];
					}				
					slotSymbolTypes[0] = iReelStrip[iNextReelStop];     	
					
					if ( --iNextReelStop < 0 )
					{
						iNextReelStop = iMaxReelStop - 1;
					}
					
					fCurrentYOffset -= fSlotSymbolHeight;
					if ( fCurrentYOffset < 0.0f )
					{
						fCurrentYOffset = 0.0f;
					}
					
					++iShiftedCount;
					if ( iShiftedCount == iStopsToShift )
					{
						fCurrentYOffset = 0.0f;
						iState = ReelStates.STOPPED;
					}
				}
			}
			else if ( iSpinDirection == ReelSpinDirections.BACKWARDS )
			{
				fCurrentYOffset -= elapsedTimeMS * fSpinPixelsPerSecond;
				if ( fCurrentYOffset < -fSlotSymbolHeight )
				{
					for (idx = 0; idx < 5; ++idx)
					{
						slotSymbolTypes[idx] = slotSymbolTypes[idx+1];
					}				
					slotSymbolTypes[SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) + 1] = iReelStrip[iNextReelStop];
					
					if ( ++iNextReelStop >= iMaxReelStop )
					{
						iNextReelStop = 0;			
					}
					
					fCurrentYOffset += fSlotSymbolHeight;
					
					++iShiftedCount;
					if ( iShiftedCount == iStopsToShift )
					{
						iState = ReelStates.STOPPED;
					}
				}
			}
			break;	
			
		default:
			break;
		}//Switch
		
		switch(iFadeState)
		{
			case ReelFadeStates.FADE_OUT:
				if((PhantomUtil.PhantomGetTimeMS() - fFadeTimer) >= fFadeLength)
				{ 
					iFadeState = ReelFadeStates.INVISIBLE;
				}
				break;
			case ReelFadeStates.FADE_IN:
				if((PhantomUtil.PhantomGetTimeMS() - fFadeTimer) >= fFadeLength)
				{
					iFadeState = ReelFadeStates.VISIBLE;
				}
				break;
		}//Fade
		
		lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
	}
	
	//Gets symbol type of a given position on the reel
	public virtual int GetReelSymbol(int pos)
	{
		return slotSymbolTypes[pos];
	}
	
	//Start up the reel, set last reel stop governing final position of reel, governs spin direction
	public virtual void SpinReel( float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction)
	{
		iState = ReelStates.WAITING_TO_START_SPIN;
		iSpinDirection = direction;
		fReelSpinStartTime = startTime;
		fReelSpinEndTime = startTime + spinDuration;
		bMovedOneStop = false;
		iFinalReelStop = reelStopIdx;
		bHasMadeReelAdjustment = false;
		bOKToStopSpinning = false;
		bDoingReelSlowDown = false;
		fSpinPixelsPerSecond = fStandardReelSpinSpeed;
	}
	
	//Allowing the reel to stop extends the spin by the reel's spin duration from now
	public virtual void SetOKToStopSpinning(bool bVal)
	{

		if( !bOKToStopSpinning && bVal )		
		{
			fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + m_pParentGame.GetReelSpinDuration(iReelIdx);
		}
		
		bOKToStopSpinning = bVal;
	}
	
	//Stops reel, governs delay 
	public virtual void Stop( float delay )
	{
		fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSpinEndTime = fReelSpinStartTime + delay;
		bHasMadeReelAdjustment = false;
	}
	
	//Inspects whether or not reel is spinning
	public virtual bool IsSpinning()
	{
		return iState != ReelStates.STOPPED;
	}
	
	//Inspects whether or not reel is done spinning (stopped or bouncing)
	public virtual bool IsDoneSpinning()
	{
		return iState == ReelStates.STOPPED || iState == ReelStates.BOUNCING;
	}
	
	//Inspects whether or not reel is shifting 
	public virtual bool IsShifting()
	{
		return iState == ReelStates.SHIFTING;
	}
	
	//Triggers symbol animation on a singular symbol position
	public virtual void SetSymbolToAnimate( int pos )
	{
		slotSymbolAnimStates[pos] = SymbolAnimStates.ANIMATING;
	}

	//Sets a symbol position invisible
	public virtual void SetSymbolInvisible( int pos )
	{
		slotSymbolAnimStates[pos] = SymbolAnimStates.INVISIBLE;
	}

	
	//Inspects whether or not this symbol position is animating
	public virtual bool IsAnimating(int pos)
	{
		return slotSymbolAnimStates[pos] == SymbolAnimStates.ANIMATING;
	}
	
	//Stops animation on a singular symbol position
	public virtual void StopSymbolAnimation(int pos)
	{
		slotSymbolAnimStates[pos] = SymbolAnimStates.STOPPED;
	}
	
	//Stops animation on all symbot positions
	public virtual void StopAllSymbolAnimations()
	{
		slotSymbolAnimStates[0] = SymbolAnimStates.STOPPED;
		slotSymbolAnimStates[1] = SymbolAnimStates.STOPPED;
		slotSymbolAnimStates[2] = SymbolAnimStates.STOPPED;
		slotSymbolAnimStates[3] = SymbolAnimStates.STOPPED;
		slotSymbolAnimStates[4] = SymbolAnimStates.STOPPED;
		slotSymbolAnimStates[5] = SymbolAnimStates.STOPPED;
	}
	
	//Sets reel fade to fade in state; governs duration of fade
	public virtual void SetToFadeIn(float fDuration)
	{
		fFadeLength = fDuration;
		fFadeTimer = PhantomUtil.PhantomGetTimeMS();
		iFadeState = ReelFadeStates.FADE_IN;
	}

	//Sets reel fade to fade out state; governs duration of fade
	public virtual void SetToFadeOut(float fDuration)
	{
		fFadeLength = fDuration;
		fFadeTimer = PhantomUtil.PhantomGetTimeMS();
		iFadeState = ReelFadeStates.FADE_OUT;
	}
	
	//Sets this reel visible
	public virtual void SetVisible()
	{
		iFadeState = ReelFadeStates.VISIBLE;
	}

	//Sets this reel invisible
	public virtual void SetInvisible()
	{
		iFadeState = ReelFadeStates.INVISIBLE;
	}
	
	//Sets symbol type at a given position
	public virtual void SetSymbolType(int pos, int type)
	{
		slotSymbolTypes[pos] = type;
	}
	
	//Iterates through the reel, checking symbol count and returning a number
	public virtual int GetSymbolCountOnReel(int symbolType)
	{
		int count = 0;

		for ( int i = 1; i < SlotUtilityFunctions.GetSlotRowCount( m_eSlotType ) + 1; i++ )
	    {
	        if (slotSymbolTypes[i] == symbolType)
	        {
	        	++count;
	        }//if
	    }//for
		
		return count;
	}

	//Start Slow Down
	public virtual void StartSlowDown( float duration )
	{
		bDoingReelSlowDown = true;
		fReelSlowDownDuration = duration;
		fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
	}

	//Start Slow Down (overload)
	public virtual void StartSlowDown()
	{
		bDoingReelSlowDown = true;
		fReelSlowDownDuration = 3000;
		fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
	}
	
	//Code for starting the shift process
	public virtual void StartShift(int numStopsToShift, ReelSpinDirections direction)
	{	
		iState = ReelStates.SHIFTING;
		iSpinDirection = direction;
		iStopsToShift = numStopsToShift;
		iShiftedCount = 0;
		fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
		
		if ( iSpinDirection == ReelSpinDirections.BACKWARDS )
		{
			iFinalReelStop = (iNextReelStop - numStopsToShift) % iMaxReelStop;
		}
		else
		{
			iFinalReelStop = (iNextReelStop + numStopsToShift) % iMaxReelStop;
		}
		fSpinPixelsPerSecond = fStandardReelSpinSpeed / 5;
		
	}

	//Inspect Symbol to see if it's invisible
	public virtual bool IsSymbolInvisible( int pos )
	{
		return slotSymbolAnimStates[pos] == SymbolAnimStates.INVISIBLE;
	}

}
