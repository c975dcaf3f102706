/// <summary>
/// Plays a looping sound and, once stopped, waits for the next beat boundary before playing an
/// optional stinger and fading the loop out. Start loads both samples and begins the loop, Stop
/// only switches to the stinger state, and Update, called repeatedly, fires the ending once that
/// boundary passes.
/// </summary>
public class SlotCounterLoop
{
	protected SlotCreditCounterStates eState;

	protected float fEnderTimer;

	protected float fFadeLoopDelay;

	protected float fBeatTime;

	protected int iEnderBeatPoint;

	protected PhantomSample pLoop;

	protected PhantomSample pStinger;

	public SlotCounterLoop()
	{
		this.pLoop = null;
		this.pStinger = null;
		this.eState = SlotCreditCounterStates.IDLE;
		this.fEnderTimer = PhantomUtil.PhantomGetTimeMS();
		this.fBeatTime = 125f;
		this.fFadeLoopDelay = 100f;
		this.iEnderBeatPoint = 0;
	}

	public void Update()
	{
		switch (this.eState)
		{
		case SlotCreditCounterStates.LOOPING:
			break;
		case SlotCreditCounterStates.PLAYING_STINGER:
			// Example: a 125 ms beat and Stop at 380 ms after Start give beat point 3, so the
			// ending fires once 500 ms have passed since Start.
			if (PhantomUtil.PhantomGetTimeMS() - this.fEnderTimer >= (float)(this.iEnderBeatPoint + 1) * this.fBeatTime)
			{
				this.eState = SlotCreditCounterStates.IDLE;
				if (this.pStinger != null)
				{
					this.pStinger.Play();
				}
				this.pLoop.SetFadeOut(this.fFadeLoopDelay);
			}
			break;
		}
	}

	public void Start(string strLoopSFXFilename, string strStingerSFXFilename, float loopBeatTime)
	{
		this.pLoop = null;
		this.pStinger = null;
		this.eState = SlotCreditCounterStates.IDLE;
		// An empty loop name leaves both samples null and the state idle, so a later Stop returns
		// at once.
		if (strLoopSFXFilename.Length == 0)
		{
			return;
		}
		this.pLoop = new PhantomSample();
		this.pLoop.LoadSound(strLoopSFXFilename);
		if (strStingerSFXFilename.Length > 0)
		{
			this.pStinger = new PhantomSample();
			this.pStinger.LoadSound(strStingerSFXFilename);
		}
		this.pLoop.Loop();
		this.eState = SlotCreditCounterStates.LOOPING;
		this.fBeatTime = loopBeatTime;
		this.fEnderTimer = PhantomUtil.PhantomGetTimeMS();
	}

	public void Stop()
	{
		if (this.pLoop == null)
		{
			return;
		}
		if (this.eState == SlotCreditCounterStates.LOOPING)
		{
			this.eState = SlotCreditCounterStates.PLAYING_STINGER;
			this.iEnderBeatPoint = (int)((PhantomUtil.PhantomGetTimeMS() - this.fEnderTimer) / this.fBeatTime);
		}
	}
}
