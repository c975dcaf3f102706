public class SlotEventChangeCoinsBet : SlotEvent
{
	public int coinsBet;

	public SlotEventChangeCoinsBet(int coinsBet)
	{
		this.eventType = SlotEventTypes.BONUS_ENDED;
		this.coinsBet = coinsBet;
	}
}
