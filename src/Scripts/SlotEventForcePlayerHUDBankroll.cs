/// <summary>
/// Carries a bankroll value in playerRoll for the FORCE_PLAYER_HUD_BANKROLL event.
/// </summary>
public class SlotEventForcePlayerHUDBankroll : SlotEvent
{
	public long playerRoll;

	public SlotEventForcePlayerHUDBankroll(long bankroll)
	{
		this.eventType = SlotEventTypes.FORCE_PLAYER_HUD_BANKROLL;
		this.playerRoll = bankroll;
	}
}
