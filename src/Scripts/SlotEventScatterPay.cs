/// <summary>
/// Reports a scatter win by symbol count and credits, and whether free spins were running.
/// </summary>
public class SlotEventScatterPay : SlotEvent
{
	public int symbolCount;

	public bool bDoingFreeSpins;

	public int credits;

	public SlotEventScatterPay(int symbolCount, bool bDoingFreeSpins, int credits)
	{
		this.eventType = SlotEventTypes.SCATTER_PAY;
		this.symbolCount = symbolCount;
		this.bDoingFreeSpins = bDoingFreeSpins;
		this.credits = credits;
	}
}
