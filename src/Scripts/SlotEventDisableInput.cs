/// <summary>
/// Data-free event typed DISABLE_INPUT; listeners receive only the type.
/// </summary>
public class SlotEventDisableInput : SlotEvent
{
	public SlotEventDisableInput()
	{
		this.eventType = SlotEventTypes.DISABLE_INPUT;
	}
}
