/// <summary>
/// Carries credits to add at a denomination and odds mode; credits arrive as int and are stored as
/// long.
/// </summary>
public class SlotEventInsertMoney : SlotEvent
{
	public long credits;

	public int denom;

	public bool bDreamWorld;

	public bool bIsDelta;

	/// <summary>
	/// bIsDelta defaults to true here, while the four-argument constructor lets the caller set it.
	/// </summary>
	public SlotEventInsertMoney(int creditsToPutIn, int denom, bool bDreamWorld)
	{
		this.eventType = SlotEventTypes.INSERT_MONEY;
		this.credits = (long)creditsToPutIn;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bIsDelta = true;
	}

	public SlotEventInsertMoney(int creditsToPutIn, int denom, bool bDreamWorld, bool bIsDelta)
	{
		this.eventType = SlotEventTypes.INSERT_MONEY;
		this.credits = (long)creditsToPutIn;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bIsDelta = bIsDelta;
	}
}
