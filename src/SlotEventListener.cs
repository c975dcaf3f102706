/// <summary>
/// Implemented by any class that receives SlotEvent objects through HandleSlotEvent.
/// </summary>
public interface SlotEventListener
{
	void HandleSlotEvent(SlotEvent e);
}
