public enum SoundTypes
{
	INTRO,				//Intro music
	LEVER_PULL,			//Lever / button pulled when starting spin
	REEL_STOP,			//Reel stop sounds
	SMALL_JACKPOT,		//Small jackpot fanfare (< $300)
	LARGE_JACKPOT,		//Large jackpot fanfare ($300+)
	NONE,				//Reserved for CreditCounterStateMachine to not play anything
	MAX_ENUM			//Used for getting enum length
}
