/// <summary>
/// Carries the new denomination for a denomination change.
/// </summary>
public class SlotEventChangeDenom : SlotEvent
{
	public int denom;

	public SlotEventChangeDenom(int denom)
	{
		this.eventType = SlotEventTypes.CHANGE_DENOM;
		this.denom = denom;
	}
}
