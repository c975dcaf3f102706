/// <summary>
/// Reports a line win by symbol rank and match count, and whether free spins were running.
/// </summary>
public class SlotEventLinePay : SlotEvent
{
	public int symbolRank;

	public int symbolCount;

	public bool bDoingFreeSpins;

	public SlotEventLinePay(int symbolRank, int symbolCount, bool bDoingFreeSpins)
	{
		this.eventType = SlotEventTypes.LINE_PAY;
		this.symbolRank = symbolRank;
		this.symbolCount = symbolCount;
		this.bDoingFreeSpins = bDoingFreeSpins;
	}
}
