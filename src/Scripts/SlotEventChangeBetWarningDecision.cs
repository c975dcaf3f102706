/// <summary>
/// Carries the yes or no answer to a bet-change warning, plus which kind of bet change it concerns.
/// </summary>
public class SlotEventChangeBetWarningDecision : SlotEvent
{
	public bool bChange;

	public SlotBetChangeTypes betChangeType;

	public SlotEventChangeBetWarningDecision(bool bChange, SlotBetChangeTypes type)
	{
		this.eventType = SlotEventTypes.WARNING_DECISION;
		this.bChange = bChange;
		this.betChangeType = type;
	}
}
