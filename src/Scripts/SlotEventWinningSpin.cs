/// <summary>
/// Data-free event typed WINNING_SPIN; listeners receive only the type.
/// </summary>
public class SlotEventWinningSpin : SlotEvent
{
	public SlotEventWinningSpin()
	{
		this.eventType = SlotEventTypes.WINNING_SPIN;
	}
}
