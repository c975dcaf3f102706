/// <summary>
/// Carries the new coins-bet count for a coins-bet change.
/// </summary>
public class SlotEventChangeCoinsBet : SlotEvent
{
	public int coinsBet;

	public SlotEventChangeCoinsBet(int coinsBet)
	{
		this.eventType = SlotEventTypes.CHANGE_COINS_BET;
		this.coinsBet = coinsBet;
	}
}
