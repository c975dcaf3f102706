/// <summary>
/// Marks a bonus start; HUD items are hidden unless the second constructor is given false.
/// </summary>
public class SlotEventBonusStarted : SlotEvent
{
	public bool bHideHUDItems;

	public SlotEventBonusStarted()
	{
		this.eventType = SlotEventTypes.BONUS_STARTED;
		this.bHideHUDItems = true;
	}

	public SlotEventBonusStarted(bool bHideHUD)
	{
		this.eventType = SlotEventTypes.BONUS_STARTED;
		this.bHideHUDItems = bHideHUD;
	}
}
