/// <summary>
/// Reports free spins ending with credits paid, denomination, odds mode and bonus ID: the same
/// fields as the bonus-ended event, without the free-spin flag.
/// </summary>
public class SlotEventFreeSpinsEnded : SlotEvent
{
	public int creditsPaid;

	public int denom;

	public bool bDreamWorldOdds;

	public int bonusID;

	public SlotEventFreeSpinsEnded(int credits, int denom, bool bDreamWorld, int bonusID)
	{
		this.creditsPaid = credits;
		this.denom = denom;
		this.bDreamWorldOdds = bDreamWorld;
		this.bonusID = bonusID;
		this.eventType = SlotEventTypes.FREE_SPINS_ENDED;
	}
}
