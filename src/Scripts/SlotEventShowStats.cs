/// <summary>
/// Carries the game type that the SHOW_STATS event concerns.
/// </summary>
public class SlotEventShowStats : SlotEvent
{
	public int gameType;

	public SlotEventShowStats(int gameType)
	{
		this.eventType = SlotEventTypes.SHOW_STATS;
		this.gameType = gameType;
	}
}
