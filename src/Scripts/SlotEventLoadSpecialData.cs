/// <summary>
/// Carries a byte array for LOAD_SPECIAL_DATA; the reference is stored, not copied.
/// </summary>
public class SlotEventLoadSpecialData : SlotEvent
{
	public byte[] byteArray;

	public SlotEventLoadSpecialData(byte[] byteArray)
	{
		this.eventType = SlotEventTypes.LOAD_SPECIAL_DATA;
		this.byteArray = byteArray;
	}
}
