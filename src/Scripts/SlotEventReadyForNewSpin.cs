/// <summary>
/// Signals readiness for a new spin, carrying credits in and the denomination.
/// </summary>
public class SlotEventReadyForNewSpin : SlotEvent
{
	public int creditsIn;

	public int denom;

	public SlotEventReadyForNewSpin(int creditsIn, int denom)
	{
		this.eventType = SlotEventTypes.READY_FOR_NEW_SPIN;
		this.creditsIn = creditsIn;
		this.denom = denom;
	}
}
