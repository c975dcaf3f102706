/// <summary>
/// Data-free event typed ENABLE_INPUT; listeners receive only the type.
/// </summary>
public class SlotEventEnableInput : SlotEvent
{
	public SlotEventEnableInput()
	{
		this.eventType = SlotEventTypes.ENABLE_INPUT;
	}
}
