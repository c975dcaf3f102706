/// <summary>
/// Reports a spin's win and bet together with denomination, odds mode, free-spin state, and whether
/// the spin was paid for.
/// </summary>
public class SlotEventPayout : SlotEvent
{
	public int creditsPaid;

	public int creditsBet;

	public int denom;

	public bool bDreamWorldOdds;

	public bool bDoingFreeSpins;

	public bool bPaidForSpin;

	/// <summary>
	/// The two-argument form fills in denomination 500, bDreamWorldOdds false, no free spins and a
	/// paid spin.
	/// </summary>
	public SlotEventPayout(int creditsWon, int creditsBet)
	{
		this.eventType = SlotEventTypes.PAYOUT;
		this.creditsPaid = creditsWon;
		this.creditsBet = creditsBet;
		this.denom = 500;
		this.bDreamWorldOdds = false;
		this.bDoingFreeSpins = false;
		this.bPaidForSpin = true;
	}

	public SlotEventPayout(int creditsWon, int creditsBet, int denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
	{
		this.eventType = SlotEventTypes.PAYOUT;
		this.creditsPaid = creditsWon;
		this.creditsBet = creditsBet;
		this.denom = denom;
		this.bDreamWorldOdds = bDreamWorld;
		this.bDoingFreeSpins = bDoingFreeSpins;
		this.bPaidForSpin = bPaidForSpin;
	}
}
