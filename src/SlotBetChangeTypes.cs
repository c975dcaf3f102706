//Types of bet changes that can be set for communications between the GameController
//and the other classes (like SetBetAmountsMessage and BetCountChangedEvent).
public enum SlotBetChangeTypes
{
	DENOM,
	PAYLINE_BET_COUNT,
	BET_PER_LINE,
	PAYBACK_ODDS
}
