/// <summary>
/// Carries the next game type for the LEAVE_MACHINE event.
/// </summary>
public class SlotEventLeaveMachine : SlotEvent
{
	public int nextGameType;

	public SlotEventLeaveMachine(int nextGameType)
	{
		this.eventType = SlotEventTypes.LEAVE_MACHINE;
		this.nextGameType = nextGameType;
	}
}
