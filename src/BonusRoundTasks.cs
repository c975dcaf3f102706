public enum BonusRoundTasks
{
	NONE,
	PAYOUT,		//Payout denom animation is running
	FREE_SPINS,	//Free spins triggered
	BONUS		//Bonus game triggered
}
