/// <summary>
/// Data-free event typed FINISHED_LOADING; listeners receive only the type.
/// </summary>
public class SlotEventFinishedLoading : SlotEvent
{
	public SlotEventFinishedLoading()
	{
		this.eventType = SlotEventTypes.FINISHED_LOADING;
	}
}
