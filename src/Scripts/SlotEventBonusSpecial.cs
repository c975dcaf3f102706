/// <summary>
/// Carries an index and a long value for a bonus-specific event.
/// </summary>
public class SlotEventBonusSpecial : SlotEvent
{
	public int index;

	public long value;

	public SlotEventBonusSpecial(int index, long value)
	{
		this.eventType = SlotEventTypes.BONUS_SPECIAL;
		this.index = index;
		this.value = value;
	}
}
