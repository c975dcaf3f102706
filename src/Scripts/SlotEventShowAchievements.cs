/// <summary>
/// Data-free event typed SHOW_ACHIEVEMENTS; listeners receive only the type.
/// </summary>
public class SlotEventShowAchievements : SlotEvent
{
	public SlotEventShowAchievements()
	{
		this.eventType = SlotEventTypes.SHOW_ACHIEVEMENTS;
	}
}
