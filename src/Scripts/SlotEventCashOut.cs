/// <summary>
/// Carries a cash-out: credits (widened from int to long), denomination, odds mode, and whether to
/// leave the machine afterwards.
/// </summary>
public class SlotEventCashOut : SlotEvent
{
	public long credits;

	public int denom;

	public bool bDreamWorld;

	public bool bLeaveMachine;

	public SlotEventCashOut(int creditsIn, int currentDenom, bool bDreamWorld, bool bLeaveMachine)
	{
		this.eventType = SlotEventTypes.CASH_OUT;
		this.credits = creditsIn;
		this.denom = currentDenom;
		this.bDreamWorld = bDreamWorld;
		this.bLeaveMachine = bLeaveMachine;
	}
}
