/// <summary>
/// Carries an integer amount for adjusting the power multiplier.
/// </summary>
public class SlotEventAdjustPowerMultiplier : SlotEvent
{
	public int amount;

	public SlotEventAdjustPowerMultiplier(int amount)
	{
		this.eventType = SlotEventTypes.ADJUST_POWER_MULTIPLIER;
		this.amount = amount;
	}
}
