//The defined denominations for the Phantom Pack games
public enum SlotMachineDenominations
{
	PENNY,
	TWO_CENTS,
	NICKEL,
	DIME,
	QUARTER,
	HALF_DOLLAR,
	DOLLAR,
	TWO_DOLLARS,
	FIVE_DOLLARS,
	TEN_DOLLARS,
	TWENTY_FIVE_DOLLARS,
	FIFTY_DOLLARS,
	ONE_HUNDRED_DOLLARS,
	MAX_ENUM
}
