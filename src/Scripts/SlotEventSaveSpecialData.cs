/// <summary>
/// Carries a byte array for SAVE_SPECIAL_DATA; the reference is stored, not copied.
/// </summary>
public class SlotEventSaveSpecialData : SlotEvent
{
	public byte[] byteArray;

	public SlotEventSaveSpecialData(byte[] byteArray)
	{
		this.eventType = SlotEventTypes.SAVE_SPECIAL_DATA;
		this.byteArray = byteArray;
	}
}
