/// <summary>
/// Data-free event typed CLOSE_PAYCHARTS; listeners receive only the type.
/// </summary>
public class SlotEventClosePaycharts : SlotEvent
{
	public SlotEventClosePaycharts()
	{
		this.eventType = SlotEventTypes.CLOSE_PAYCHARTS;
	}
}
