/// <summary>
/// Data-free event typed SPIN_ENDED; listeners receive only the type.
/// </summary>
public class SlotEventSpinEnded : SlotEvent
{
	public SlotEventSpinEnded()
	{
		this.eventType = SlotEventTypes.SPIN_ENDED;
	}
}
