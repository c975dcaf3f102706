/// <summary>
/// Data-free event typed HAND_PAY; listeners receive only the type.
/// </summary>
public class SlotEventHandPay : SlotEvent
{
	public SlotEventHandPay()
	{
		this.eventType = SlotEventTypes.HAND_PAY;
	}
}
