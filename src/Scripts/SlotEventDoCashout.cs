/// <summary>
/// Data-free event typed DO_CASHOUT; listeners receive only the type.
/// </summary>
public class SlotEventDoCashout : SlotEvent
{
	public SlotEventDoCashout()
	{
		this.eventType = SlotEventTypes.DO_CASHOUT;
	}
}
