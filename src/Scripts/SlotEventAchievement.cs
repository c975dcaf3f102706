/// <summary>
/// Carries a game type and a pick value for an achievement event.
/// </summary>
public class SlotEventAchievement : SlotEvent
{
	public int gameType;

	public int pick;

	public SlotEventAchievement(int gameType, int pick)
	{
		this.eventType = SlotEventTypes.GAME_ACHIEVEMENT;
		this.gameType = gameType;
		this.pick = pick;
	}
}
