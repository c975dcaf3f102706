using UnityEngine;

public class ReelObject : SlotReel {
	
	public float[] bounceHeights = new float[]{0.008333334f, -0.004166667f, 0.0f};
	
	public ReelObject(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame, float symbolHeight) : base(reelIdx, reelStopCount, parentGame)
	{
		m_pParentGame = parentGame;
		
		m_eSlotType = m_pParentGame.GetSlotType();
		
		// variables that just get assigned and don't calculate any other variables:	
			// symbol height
			// state
			// spin direction
		fSlotSymbolHeight = symbolHeight;
		iState = ReelStates.STOPPED;
		iSpinDirection = ReelSpinDirections.FORWARDS;
		iReelIdx = reelIdx;
		
		// symbol types is a set width array with member variables that indicate the slot image positions on the
		// reel at any given time will need to move array over by one spot when each new image is 'placed' into position
		// for the slide effect
		slotSymbolTypes = new int[6];
		
		// sets up values for which symbol types (by id) are currently residing in which position of the reel
		for(int i = 0; i < 6; i++)
		{
			slotSymbolTypes[i] = i;
		}
			
		// 'symbolRuntimeProperties' handles animation playing on symbols
		// assigns initial animations states for each position on the reel
		slotSymbolAnimStates = new SymbolAnimStates[6];
			for(int i = 0; i < 6; i++)
				slotSymbolAnimStates[i] = SymbolAnimStates.STOPPED;
		
		// sets last update time to current time
		// this member variable is used to track how many milliseconds the reel controller has been in the same state
		lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
		
		fStandardReelSpinSpeed = 0.00355f;
		fSpinPixelsPerSecond = fStandardReelSpinSpeed;
		fBouncePixelsPerSecond = 0.00015f;
		
		iBounceCount = 3;
		iMaxReelStop = reelStopCount;
		bOKToStopSpinning = true;
		bHasMadeReelAdjustment = false;
		bAlwaysAdjustWhenStopping = false;
		iCurrentBounce = 0;
		
		fCurrentYOffset = 0.0f;
		iReelStrip = null;
		lastUpdateTimeMS = 0.0f;
		iNextReelStop = 0;
		iFinalReelStop = 0;
		fReelSpinStartTime = 0.0f;
		fReelSpinEndTime = 0.0f;
		iFadeState = ReelFadeStates.VISIBLE;
		
		bDoingReelSlowDown = false;
		fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSlowDownDuration = 3000.0f;
		fSlowDownAmount = 0.00275f;
		
		iStopsToShift = 0;
		iShiftedCount = 0;
		bMovedOneStop = false;
	}
	
	public override void SetReelPosition(int idx)
	{
		for(int i = 0; i < 6; i++)
		{
			slotSymbolTypes[i] = iReelStrip[(idx+i) % iMaxReelStop];
		}
		
		iNextReelStop = idx % iMaxReelStop;
	}
	
	public override int GetReelPosition()
	{
		return GetReelPosition(0);
	}
	
	public override int GetReelPosition(int offset)
	{
		int idx = iNextReelStop + offset;
        while (idx < 0) idx += iMaxReelStop;
		for (; idx >= iMaxReelStop; idx -= iMaxReelStop);
		return idx;
	}
	
	public override void InitReelStrip(int[] reelStrip, int reelStripSize)
	{	
		// need to ensure that any previously allocated memory is cleared
		if(iReelStrip != null)
		{
			iReelStrip = null;
		}
		
		iReelStrip = new int[reelStripSize];
		
		// iterate over the array reelStrip and assigns values to corresponding positions in iReelStrip (our main reel strip storage)
		for(int i = 0; i < reelStripSize; i++)
		{			
			iReelStrip[i] = reelStrip[i];
		}
		
		// set initial slot type pointer to be 0 and max to size of the reel strip
		iNextReelStop = 0;
		iMaxReelStop = reelStripSize;
	}
	
	public override int GetNumberOfStops()
	{
		return iMaxReelStop;
	}
	
	public override void Update()
	{
		float fCurrentTimeMS;
		float fTimeElapsed;	
		int i;
		int numBounceHeights = 4;
		int bounceHeightIdx = 0;
		bool bStayedOnCurrent = false;
		
		fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
		fTimeElapsed = Mathf.Min(Mathf.Max(0.0f, (fCurrentTimeMS - lastUpdateTimeMS)), 1000); // ensure frame neither has 0 elapsed, nor more than 1 second
		
		bounceHeightIdx = (numBounceHeights - 1) - iCurrentBounce;
		
        switch (iState) {
			
			case ReelStates.STOPPED:
				
			break; // END OF REELSTATES.STOPPED
			
			case ReelStates.WAITING_TO_START_SPIN:
				if(fCurrentTimeMS > fReelSpinStartTime)
				{
					iState = ReelStates.WINDING_UP;
				}
			break; // END OF REELSTATES.WAITING_TO_START_SPIN
			
			case ReelStates.WINDING_UP:
            
                 if (iSpinDirection == ReelSpinDirections.FORWARDS) {
                     fCurrentYOffset -= fTimeElapsed*(fSpinPixelsPerSecond/3);
        
				 	if (fCurrentYOffset < (-fSlotSymbolHeight/2)) {
                         iState = ReelStates.SPINNING;
                        if (--iNextReelStop < 0)
                            iNextReelStop = iMaxReelStop - 1;
                     }
                     
                 }else if (iSpinDirection == ReelSpinDirections.BACKWARDS) {
                     fCurrentYOffset += fTimeElapsed*(fSpinPixelsPerSecond/3);
        
				 	if (fCurrentYOffset > (fSlotSymbolHeight/2)) {
                         iState = ReelStates.SPINNING;
                        if (++iNextReelStop >= iMaxReelStop)
                            iNextReelStop = 0;
                     }
                     
                 }
                 
			break; // END OF REELSTATES.WINDING_UP
			
			case ReelStates.SPINNING:
            
                if (iSpinDirection == ReelSpinDirections.FORWARDS) {

					fCurrentYOffset += fTimeElapsed*fSpinPixelsPerSecond;
					fAmountMoved += fTimeElapsed * fSpinPixelsPerSecond;
					
					if(bDoingReelSlowDown)
					{
						float timeSinceStart = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
						
						float amountSlowedDown = Mathf.Min(Mathf.Max(0.0f, timeSinceStart/(fReelSlowDownDuration/2)), 1.0f);
		
						fSpinPixelsPerSecond = fStandardReelSpinSpeed - (fSlowDownAmount * amountSlowedDown);						
					}
		
		            while (fCurrentYOffset >= fSlotSymbolHeight)
		            {
                        bStayedOnCurrent = false;
		                fCurrentYOffset -= fSlotSymbolHeight;
		                
		                for (i=5; i>0; i--) {
		                    slotSymbolTypes[i] = slotSymbolTypes[i-1];
		                }
		                slotSymbolTypes[0] = iReelStrip[iNextReelStop];
		
					
						// check if we can stop spinning ... 
		                if ((fCurrentTimeMS > fReelSpinEndTime) && bOKToStopSpinning && bMovedOneStop)
				        {
		                     // if we are on the right reel position and ok to bounce and decelerate
		                        if ((iNextReelStop == iFinalReelStop) && (bHasMadeReelAdjustment || !bAlwaysAdjustWhenStopping))
		                        {
		
									// stop the reels
									bDoingReelSlowDown = false;
									
		                            iState = ReelStates.BOUNCING;
		                            
		                            m_pParentGame.HandleReelLandedEvent(iReelIdx, 0);
		                            iCurrentBounce = 0;
		                            fCurrentYOffset = 0.0f;
		                            break;        
		                        }
		
		                        else if (!bHasMadeReelAdjustment)
		                        {
		                            iNextReelStop = (iFinalReelStop + SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)) % iMaxReelStop;
		                            bHasMadeReelAdjustment = true;
		                            bStayedOnCurrent = true;
		                        }
				        }
		                
		                if (!bStayedOnCurrent) {
		                    if (--iNextReelStop < 0) iNextReelStop = iMaxReelStop - 1;
		                    bMovedOneStop = true;
		                 } 
		            }
					
					
				}else if (iSpinDirection == ReelSpinDirections.BACKWARDS) {
                     
                     fCurrentYOffset -= fTimeElapsed*fSpinPixelsPerSecond;
					fAmountMoved -= fTimeElapsed * fSpinPixelsPerSecond;
					
					if(bDoingReelSlowDown)
					{
						float timeSinceStart = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
						
						float amountSlowedDown = Mathf.Min(Mathf.Max(0.0f, timeSinceStart/(fReelSlowDownDuration/2)), 1.0f);
		
						fSpinPixelsPerSecond = fStandardReelSpinSpeed - (fSlowDownAmount * amountSlowedDown);						
					}
					
					while (fCurrentYOffset < -fSlotSymbolHeight) {
                        bStayedOnCurrent = false;
                        fCurrentYOffset += fSlotSymbolHeight;
                        
                        for (i=0; i<5; i++) {
                            slotSymbolTypes[i] = slotSymbolTypes[i+1];
                        }

                            slotSymbolTypes[SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)+1] = iReelStrip[iNextReelStop];
		
					
				  if ((fCurrentTimeMS > fReelSpinEndTime) && bOKToStopSpinning && bMovedOneStop)
				  {
			            // if we are on the right reel position and ok to bounce and decelerate
			            if ((iNextReelStop == iFinalReelStop) && (bHasMadeReelAdjustment  || !bAlwaysAdjustWhenStopping))
			            {
							// stop the reels
							bDoingReelSlowDown = false;
							
			                iState = ReelStates.BOUNCING;
			                m_pParentGame.HandleReelLandedEvent(iReelIdx, 0);
			                iCurrentBounce = 0;
			                fCurrentYOffset = 0.0f;
			                break;        
			            }
			
			            if (!bHasMadeReelAdjustment)
			            {
			                // this little calculation checks to see how far away the current position
			                // is from the final reel position, so the subtracting checks against
			                // the iFinalReelStop - this little equation ensures the roll over at 0 is
			                // accounted for
			                if (iNextReelStop != iFinalReelStop) {
			                    // calculate new next reel stop
			                    int tempNext = 0;
			                    
			                    if (iFinalReelStop > SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType)-1) {
			                        tempNext = iFinalReelStop - SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType);
			                    } else {
			                        tempNext = iMaxReelStop + (iFinalReelStop - SlotUtilityFunctions.GetSlotAdjustCount(m_eSlotType));
			                    }
								
			                    iNextReelStop = tempNext;
			                }
			
                            bHasMadeReelAdjustment = true;
			                bStayedOnCurrent = true;
			            }
				  }
			
			            if (!bStayedOnCurrent) {
			                if (++iNextReelStop >= iMaxReelStop) iNextReelStop = 0;
						    bMovedOneStop = true;
			                }
						}
					}
                	
				break; // END OF REELSTATES.SPINNING
				
				case ReelStates.BOUNCING:
				
            if (iSpinDirection == ReelSpinDirections.FORWARDS) {
                if (iCurrentBounce == 0) {
                    fCurrentYOffset += fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));

                    if (fCurrentYOffset > bounceHeights[iCurrentBounce]) {
                        fCurrentYOffset = bounceHeights[iCurrentBounce];
                        iCurrentBounce++;
                    }
                } else if (iCurrentBounce == 1) {
                    fCurrentYOffset -= fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));
                    if (fCurrentYOffset < bounceHeights[iCurrentBounce]) {
                        fCurrentYOffset = bounceHeights[iCurrentBounce];
                        iCurrentBounce++;
                    }
                } else if (iCurrentBounce == 2) {
                    fCurrentYOffset += fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));
                    if (fCurrentYOffset > bounceHeights[iCurrentBounce]) {
                        fCurrentYOffset = bounceHeights[iCurrentBounce];
                        iCurrentBounce++;
                    }
                } else if (iCurrentBounce == 3) {
                        fCurrentYOffset -= fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));

                    if (fCurrentYOffset < 0.0f) {
                        fCurrentYOffset = 0.0f;
                        iState = ReelStates.STOPPED;
                    }
                }
            } else if (iSpinDirection == ReelSpinDirections.BACKWARDS) {
                if (iCurrentBounce == 0) {
                    fCurrentYOffset -= fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));
		   
                    if (fCurrentYOffset < -bounceHeights[iCurrentBounce]) {
                        fCurrentYOffset = -bounceHeights[iCurrentBounce];
                        iCurrentBounce++;
                    }
                } else if (iCurrentBounce == 1) {
                    fCurrentYOffset += fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));
                    if (fCurrentYOffset > -bounceHeights[iCurrentBounce]) {
                        fCurrentYOffset = -bounceHeights[iCurrentBounce];
                        iCurrentBounce++;
                    }
                } else if (iCurrentBounce == 2) {
                    fCurrentYOffset -= fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));
                    if (fCurrentYOffset < -bounceHeights[iCurrentBounce]) {
                        fCurrentYOffset = -bounceHeights[iCurrentBounce];
                        iCurrentBounce++;
                    }
                } else if (iCurrentBounce == 3) {
                        fCurrentYOffset += fTimeElapsed*(fBouncePixelsPerSecond*(bounceHeightIdx+1));
                    
                    if (fCurrentYOffset > 0.0f) {
                        fCurrentYOffset = 0.0f;
                        iState = ReelStates.STOPPED;
                    }
                }
			}
			
			break; // END OF REELSTATES.BOUNCING
			
			case ReelStates.SHIFTING:
				if(iSpinDirection == ReelSpinDirections.FORWARDS)
				{
					fCurrentYOffset += fTimeElapsed * fSpinPixelsPerSecond;
				
					if(fCurrentYOffset > fSlotSymbolHeight)
					{
						for (i=5; i>0; i--) {
                            slotSymbolTypes[i] = slotSymbolTypes[i-1];
                        }
                        slotSymbolTypes[0] = iReelStrip[iNextReelStop];
						
						if (--iNextReelStop < 0)
                            iNextReelStop = iMaxReelStop - 1;
						
						fCurrentYOffset -= fSlotSymbolHeight;
						
						if(fCurrentYOffset < 0.0f)
						{
							fCurrentYOffset = 0.0f;
						}
						
						if(++iShiftedCount == iStopsToShift)
						{
							iState = ReelStates.STOPPED;	
						}
					}
				}
				else if(iSpinDirection == ReelSpinDirections.BACKWARDS)
				{
					fCurrentYOffset -= fTimeElapsed * fSpinPixelsPerSecond;
					
					if(fCurrentYOffset < -fSlotSymbolHeight)
					{
						for (i=0; i<5; i++) {
                            slotSymbolTypes[i] = slotSymbolTypes[i+1];
                        }
                        slotSymbolTypes[SlotUtilityFunctions.GetSlotRowCount(m_eSlotType)+1] = iReelStrip[iNextReelStop];
						
						if (++iNextReelStop >= iMaxReelStop)
                            iNextReelStop = 0;
						
						fCurrentYOffset += fSlotSymbolHeight;
						
						if(++iShiftedCount == iStopsToShift)
						{
							iState = ReelStates.STOPPED;	
						}
					}
				}
			break; // END OF REELSTATES.SHIFTING
			
			}
			
			// Fades our symbols into position if they need to fade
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
				default:
				break;
			}
			
			
			
			lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
			
	}
	
	public override int GetReelSymbol(int pos)
	{
		return slotSymbolTypes[pos];
	}
	
	public override void SpinReel(float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction)
	{
		// sets SINGLE reel controller's state to indicate that it is waiting to start its spin
		iState = ReelStates.WAITING_TO_START_SPIN;

		// 'direction' adjusts the sign of the offset for reel motion up or down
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
	
	public override void SetOKToStopSpinning(bool bVal)
	{
		// only calculates based off the parent game duration, no input as to how long
		if(!bOKToStopSpinning && bVal)
		{
			fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + m_pParentGame.GetReelSpinDuration(iReelIdx);
		}
		
		bOKToStopSpinning = bVal;
	}
	
	public override void Stop(float delay)
	{	
		fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSpinEndTime = fReelSpinStartTime + delay;
		
		bHasMadeReelAdjustment = false;
	}
	
	public override bool IsSpinning()
	{
		if(iState == ReelStates.STOPPED)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public override bool IsDoneSpinning()
	{
		if(iState == ReelStates.STOPPED || iState == ReelStates.BOUNCING)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public override bool IsShifting()
	{
		if(iState != ReelStates.SHIFTING)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	
	public override void SetSymbolToAnimate(int pos)
	{
		slotSymbolAnimStates[pos] = SymbolAnimStates.ANIMATING;
	}
	
	public override void SetSymbolInvisible(int pos)
	{
		slotSymbolAnimStates[pos] = SymbolAnimStates.INVISIBLE;
	}
	
	public override bool IsAnimating(int pos)
	{
		if(slotSymbolAnimStates[pos] == SymbolAnimStates.ANIMATING)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public override void StopSymbolAnimation(int pos)
	{
		slotSymbolAnimStates[pos] = SymbolAnimStates.STOPPED;
	}
	
	public override void StopAllSymbolAnimations()
	{
		for(int i = 0; i < 6; i++)
		{
			slotSymbolAnimStates[i] = SymbolAnimStates.STOPPED;
		}
	}
	
	public override void SetToFadeIn(float fDuration)
	{
		fFadeLength = fDuration;
		fFadeTimer = PhantomUtil.PhantomGetTimeMS();
		iFadeState = ReelFadeStates.FADE_IN;
	}
	
	public override void SetToFadeOut(float fDuration)
	{
		fFadeLength = fDuration;
		fFadeTimer = PhantomUtil.PhantomGetTimeMS();
		iFadeState = ReelFadeStates.FADE_OUT;
	}
	
	public override void SetVisible()
	{
		iFadeState = ReelFadeStates.VISIBLE;
	}
	
	public override void SetInvisible()
	{
		iFadeState = ReelFadeStates.INVISIBLE;
	}
	
	// needed in order to update the on-reel slot types during adjustment spinning, where the reel needs to give the
	// illusion that it is shifting backwards or forwards to reload the reel the proper way
	public override void SetSymbolType(int pos, int type)
	{
		slotSymbolTypes[pos] = type;
	}
	
	// counts how many times a symbol type shows in the visible rows of the reel
	public override int GetSymbolCountOnReel(int symbolType)
	{
		int symbolCount = 0;
		for(int i = 1; i <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType); i++)
		{
			if(slotSymbolTypes[i] == symbolType)
			{
				symbolCount++;
			}
		}
        return symbolCount;
	}
	
	public override void StartSlowDown(float duration)
	{
		bDoingReelSlowDown = true;
		fReelSlowDownDuration = duration;
		fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
	}
	
	public override void StartSlowDown()
	{
		bDoingReelSlowDown = true;
		fReelSlowDownDuration = 3000.0f;
		fReelSlowDownStartTime = PhantomUtil.PhantomGetTimeMS();
		fReelSpinEndTime = PhantomUtil.PhantomGetTimeMS() + fReelSlowDownDuration;
	}
	
	// shifts a reel by a set number of stops
	public override void StartShift(int numStopsToShift, ReelSpinDirections direction)
	{
		// set up our state variable
		iState = ReelStates.SHIFTING;
		
		// set up our parameters (direction, time, etc...)
		iSpinDirection = direction;
		iStopsToShift = numStopsToShift;
		iShiftedCount = 0;
		fReelSpinStartTime = PhantomUtil.PhantomGetTimeMS();
		
		if(iSpinDirection == ReelSpinDirections.BACKWARDS)
		{
			iFinalReelStop = (iNextReelStop - numStopsToShift) % iMaxReelStop;
		}
		else
		{
			iFinalReelStop = (iNextReelStop + numStopsToShift) % iMaxReelStop;
		}
		
		
		// let it shift at some speed...
		fSpinPixelsPerSecond = fStandardReelSpinSpeed / 5.0f;
	}
	
	public override bool IsSymbolInvisible(int pos)
	{
		if(slotSymbolAnimStates[pos] == SymbolAnimStates.INVISIBLE)
		{
			return true;
		}
		
		return false;
	}
	
}
