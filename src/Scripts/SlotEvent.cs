/// <summary>
/// Base event carrying only its type; subclasses set eventType in their constructors.
/// </summary>
public class SlotEvent
{
	public SlotEventTypes eventType;

	public SlotEvent()
	{
		this.eventType = SlotEventTypes.NONE;
	}
}
