/*
 * Slot reel whose six symbol spots each keep their own spin state, stop index, animation frame and
 * frame rate, rather than moving as one strip. SpinReel schedules all six spots and SpinSymbolSpot
 * schedules one. Update, run once per frame, moves each spot from waiting to spinning once its
 * start time passes and cycles its animation frames. During the base-class slowdown it lowers the
 * spot's frame rate. After the end time, once bOKToStopSpinning is set, it lands the spot's symbol
 * and reports it through HandleReelLandedEvent. In SpinReel only spot 1 lands on the requested
 * strip index, and the other spots land randomly. The reel-level iState returns to STOPPED only
 * when every spot has stopped.
 */
using UnityEngine;

public class ModularSlotReel : SlotReel
{
    /// <summary>
    /// Inclusive upper bound for the animation frame. Frames run 0 to 14 before wrapping, which
    /// gives 15 frames.
    /// </summary>
    protected int iMaxAnimFrame = 0;
    /// <summary>
    /// Every per-spot array below is indexed 0 to 5, matching the six-iteration loops used
    /// throughout.
    /// </summary>
    protected ReelStates[] iStates = new ReelStates[6];
    protected int[] iFinalStops = new int[6];
    protected int[] iCurrentAnimFrame = new int[6];
    protected float[] fAnimTime = new float[6];
    protected float[] fReelSpinStartTimes = new float[6];
    protected float[] fReelSpinEndTimes = new float[6];
    protected float[] fFramesPerSecond = new float[6];

    public ModularSlotReel(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame) : base(reelIdx, reelStopCount, parentGame)
    {
        for (int i = 0; i < 6; i++)
        {
            iStates[i] = ReelStates.STOPPED;
            iFinalStops[i] = 0;
            // Unity's integer Random.Range excludes its maximum, so starting frames fall in 0 to
            // 13 and the spots do not animate in lockstep.
            iCurrentAnimFrame[i] = Random.Range(0, 14);
            fAnimTime[i] = PhantomUtil.PhantomGetTimeMS();
            fReelSpinStartTimes[i] = PhantomUtil.PhantomGetTimeMS();
            fReelSpinEndTimes[i] = PhantomUtil.PhantomGetTimeMS();
            fFramesPerSecond[i] = 15f;
        }

        iMaxAnimFrame = 14;
    }

    /// <summary>
    /// Fills all six spots with random strip symbols, then overwrites spot 1 with idx, so only spot
    /// 1 shows the requested position. idx must be a valid strip index.
    /// </summary>
    public override void SetReelPosition(int idx)
    {
        for (int i = 0; i < 6; i++)
        {
            slotSymbolTypes[i] = iReelStrip[Random.Range(0, iMaxReelStop)];
        }

        slotSymbolTypes[1] = iReelStrip[idx];
    }
    public override void SpinReel(float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction)
    {
        // The reel-level state changes immediately, so the reel counts as busy even before
        // startTime is reached.
        iState = ReelStates.WAITING_TO_START_SPIN;

        for (int i = 0; i < 6; i++)
        {
            iStates[i] = ReelStates.WAITING_TO_START_SPIN;
            fReelSpinStartTimes[i] = startTime;
            fReelSpinEndTimes[i] = startTime + spinDuration;

            if (i == 1)
            {
                iFinalStops[i] = reelStopIdx;
            }
            else
            {
                //Random Landing.
                iFinalStops[i] = Random.Range(0, iMaxReelStop);
            }

            fFramesPerSecond[i] = 15f;
            iCurrentAnimFrame[i] = Random.Range(0, 14);
            fAnimTime[i] = PhantomUtil.PhantomGetTimeMS();
        }
    }

    /// <summary>
    /// Reschedules a single spot, where pos must be 0 to 5. Unlike SpinReel it does not reset the
    /// frame rate to 15, so a spot keeps any rate lowered by an earlier slowdown.
    /// </summary>
    public void SpinSymbolSpot(float startTime, float spinDuration, int reelStopIdx, ReelSpinDirections direction, int pos)
    {
        iState = ReelStates.WAITING_TO_START_SPIN;
        iStates[pos] = ReelStates.WAITING_TO_START_SPIN;
        fReelSpinStartTimes[pos] = startTime;
        fReelSpinEndTimes[pos] = startTime + spinDuration;
        iFinalStops[pos] = reelStopIdx;

        iCurrentAnimFrame[pos] = Random.Range(0, iMaxAnimFrame);
        fAnimTime[pos] = PhantomUtil.PhantomGetTimeMS();
    }

    public override void Update()
    {
        float tempFrameTime = 0f;
        float tempTime = PhantomUtil.PhantomGetTimeMS() - lastUpdateTimeMS;

        for (int i = 0; i < 6; i++)
        {
            switch (iStates[i])
            {
                case ReelStates.STOPPED:
                    {
                        break;
                    }
                case ReelStates.WAITING_TO_START_SPIN:
                    {
                        // The comparison is strict, so a spot starts on the first Update that runs
                        // after its start time.
                        if (PhantomUtil.PhantomGetTimeMS() > fReelSpinStartTimes[i])
                        {
                            iState = ReelStates.SPINNING;
                            iStates[i] = ReelStates.SPINNING;
                        }
                        break;
                    }
                case ReelStates.SPINNING:
                    {
                        tempFrameTime = fAnimTime[i] + (1000f / fFramesPerSecond[i]);

                        // A frame advances only when both more than 1000/fps ms and more than 55.5
                        // ms have passed. The rates this class sets range from 5 to 15 fps, an
                        // interval of at least 66.7 ms, so the first test is the one that decides.
                        if (PhantomUtil.PhantomGetTimeMS() > tempFrameTime && fAnimTime[i] + 55.5f < PhantomUtil.PhantomGetTimeMS())
                        {
                            fAnimTime[i] = PhantomUtil.PhantomGetTimeMS();

                            iCurrentAnimFrame[i]++;
                            // Wraps from 15 back to 0, so frame 14 is the last one shown.
                            if (iCurrentAnimFrame[i] > iMaxAnimFrame)
                            {
                                iCurrentAnimFrame[i] = 0;
                            }
                        }

                        if (bDoingReelSlowDown)
                        {
                            float tempTime2 = PhantomUtil.PhantomGetTimeMS() - fReelSlowDownStartTime;
                            // For example, with a 1000 ms slowdown, 250 ms in gives 250/500 = 0.5
                            // and a rate of 10 fps. From 500 ms on the value is clamped to 1,
                            // giving 5 fps, or one frame every 200 ms.
                            float tempLerp = Mathf.Min(Mathf.Max(0f, tempTime2 / (fReelSlowDownDuration / 2f)), 1f);
                            fFramesPerSecond[i] = 15f - (tempLerp * 10f);
                        }

                        // A spot keeps spinning past its end time until bOKToStopSpinning is true.
                        // Setting the state to STOPPED makes the landing and the parent
                        // notification happen once per spin for each spot.
                        if (PhantomUtil.PhantomGetTimeMS() > fReelSpinEndTimes[i] && bOKToStopSpinning)
                        {
                            slotSymbolTypes[i] = iReelStrip[iFinalStops[i]];
                            iStates[i] = ReelStates.STOPPED;
                            m_pParentGame.HandleReelLandedEvent(iReelIdx, i);
                        }
                        break;
                    }
            }
        }

        // Fades only switch state after fFadeLength ms have passed since fFadeTimer. No alpha is
        // computed here.
        switch (iFadeState)
        {
            case ReelFadeStates.FADE_OUT:
                {
                    if (PhantomUtil.PhantomGetTimeMS() - fFadeTimer >= fFadeLength)
                    {
                        iFadeState = ReelFadeStates.INVISIBLE;
                    }
                    break;
                }
            case ReelFadeStates.FADE_IN:
                {
                    if (PhantomUtil.PhantomGetTimeMS() - fFadeTimer >= fFadeLength)
                    {
                        iFadeState = ReelFadeStates.VISIBLE;
                    }
                    break;
                }
        }

        // The reel-level state is lowered only from SPINNING and only once IsSpinning finds no
        // active spot.
        if (!IsSpinning() && iState == ReelStates.SPINNING)
        {
            iState = ReelStates.STOPPED;
        }

        lastUpdateTimeMS = PhantomUtil.PhantomGetTimeMS();
    }

    /// <summary>
    /// Returns true if any spot is either waiting to start or spinning, not only spinning.
    /// </summary>
    public override bool IsSpinning()
    {
        bool spinning = false;

        for (int i = 0; i < 6; i++)
        {
            if (iStates[i] != ReelStates.STOPPED)
            {
                spinning = true;
            }
        }

        return spinning;
    }

    public int GetAnimFrame(int pos)
    {
        return iCurrentAnimFrame[pos];
    }

    public ReelStates GetSymbolSpotState(int pos)
    {
        return iStates[pos];
    }
}
