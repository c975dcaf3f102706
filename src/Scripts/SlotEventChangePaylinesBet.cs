/// <summary>
/// Carries the number of paylines to bet on.
/// </summary>
public class SlotEventChangePaylinesBet : SlotEvent
{
	public int paylinesBet;

	public SlotEventChangePaylinesBet(int paylinesBetCount)
	{
		this.eventType = SlotEventTypes.CHANGE_PAYLINES_BET;
		this.paylinesBet = paylinesBetCount;
	}
}
