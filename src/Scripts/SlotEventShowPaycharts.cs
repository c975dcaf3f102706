/// <summary>
/// Data-free event typed SHOW_PAYCHARTS; listeners receive only the type.
/// </summary>
public class SlotEventShowPaycharts : SlotEvent
{
	public SlotEventShowPaycharts()
	{
		this.eventType = SlotEventTypes.SHOW_PAYCHARTS;
	}
}
