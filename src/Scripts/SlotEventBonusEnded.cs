/// <summary>
/// Reports a finished bonus with credits paid, denomination, odds mode, whether free spins were
/// running, and which bonus it was.
/// </summary>
public class SlotEventBonusEnded : SlotEvent
{
	public int creditsPaid;

	public int denom;

	public bool bDreamWorldOdds;

	public bool bDoingFreeSpins;

	public int bonusID;

	public SlotEventBonusEnded(int credits, int denom, bool bDreamWorld, bool bDoingFreeSpins, int bonusID)
	{
		this.creditsPaid = credits;
		this.denom = denom;
		this.bDreamWorldOdds = bDreamWorld;
		this.bDoingFreeSpins = bDoingFreeSpins;
		this.bonusID = bonusID;
		this.eventType = SlotEventTypes.BONUS_ENDED;
	}
}
