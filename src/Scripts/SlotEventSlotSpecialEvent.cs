public class SlotEventSlotSpecialEvent : SlotEvent
{
	public int specialEventID;

	public int eventData;

	public SlotEventSlotSpecialEvent(int specialEventID, int eventData)
	{
		this.specialEventID = specialEventID;
		this.eventData = eventData;
	}
}
