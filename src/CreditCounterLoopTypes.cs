//The different types of looping animations, with empty payout meter. Generic ding is when the animation
//doesn't care if it's in credits or dollars
public enum CreditCounterLoopTypes
{
	GENERIC_DING,	//Use for all ding looping animations (Extra ding, modulo, etc)
	NORMAL,			//Use for all credit meters animations
	SMALL_JACKPOT,	//Use for all dollar animations
	LARGE_JACKPOT	//Use for big win dollar animations
}
