/// <summary>
/// Carries the chosen odds mode as the bDreamWorld flag.
/// </summary>
public class SlotEventChangePaybackOdds : SlotEvent
{
	public bool bDreamWorld;

	public SlotEventChangePaybackOdds(bool bDreamWorld)
	{
		this.eventType = SlotEventTypes.CHANGE_PAYBACK_ODDS;
		this.bDreamWorld = bDreamWorld;
	}
}
