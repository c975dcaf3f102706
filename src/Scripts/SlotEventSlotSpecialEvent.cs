/// <summary>
/// Carries a game-specific special event ID with one integer of data.
/// </summary>
public class SlotEventSlotSpecialEvent : SlotEvent
{
	public int specialEventID;

	public int eventData;

	public SlotEventSlotSpecialEvent(int specialEventID, int eventData)
	{
		this.eventType = SlotEventTypes.SLOT_SPECIAL_EVENT;
		this.specialEventID = specialEventID;
		this.eventData = eventData;
	}
}
