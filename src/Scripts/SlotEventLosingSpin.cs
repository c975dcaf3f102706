/// <summary>
/// Data-free event typed LOSING_SPIN; listeners receive only the type.
/// </summary>
public class SlotEventLosingSpin : SlotEvent
{
	public SlotEventLosingSpin()
	{
		this.eventType = SlotEventTypes.LOSING_SPIN;
	}
}
