public enum GameStates
{
	INSERTING_MONEY,	//Disables changing bet per line, bet max, collect and cancel
	PLACING_BETS,		//Ready for betting
	SPINNING_REELS,		//Put this here to make the logic a little more clear
	SHOWING_PAYOUTS,	//Shows win table for any relevant wins
	SHOWING_FREE_SPINS_TRIGGERED,
	SHOWING_BONUS_TRIGGERED,
	TRANSITION_OUT_OF_FREE_SPINS,
	TRANSITION_OUT_OF_BONUS,
	DOING_BONUS,
	SHOWING_HAND_PAY_CHECK,
	SHOWING_FIVE_OF_A_KIND,
	READY_FOR_PLAYER_INPUT = INSERTING_MONEY,
	GAME_BROKE = INSERTING_MONEY
}
