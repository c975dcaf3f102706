/// <summary>
/// Data-free event typed FREE_SPINS_STARTED; listeners receive only the type.
/// </summary>
public class SlotEventFreeSpinsStarted : SlotEvent
{
	public SlotEventFreeSpinsStarted()
	{
		this.eventType = SlotEventTypes.FREE_SPINS_STARTED;
	}
}
