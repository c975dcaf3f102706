//The different types of SlotEvents that can be sent to SlotEventListeners
public enum SlotEventTypes
{
	//Does Nothing, safety
	NONE = 0,
	
	//Money Events, listened by the money controller
	SHOW_INSERT_MONEY=1,
	CHANGE_DENOM=2,
	CHANGE_PAYBACK_ODDS=3,
	SPIN_STARTED=4,
	SPIN_ENDED=5,
	CASH_OUT=6,
	LEAVE_MACHINE=7,
	INSERT_MONEY=8,
	WINNING_SPIN=9,
	LOSING_SPIN=10,
	FREE_SPINS_STARTED=11,
	BONUS_STARTED=12,
	FREE_SPINS_ENDED=13,
	BONUS_ENDED=14,
	CHANGE_PAYLINES_BET=15,
	CHANGE_COINS_BET=16,
	
	READY_FOR_NEW_SPIN=17,
	
	//Game state related events. These are used for the GUI, reels, logic
	LINE_PAY=18,
	SCATTER_PAY=19,
	BONUS_SPECIAL=20,
	PAYOUT=21,
	
	//GUI display events, these control what the player HUD shows
	SHOW_PAYCHARTS=22,
	CLOSE_PAYCHARTS=23,
	FORCE_PLAYER_HUD_BANKROLL=24,
	WARNING_DECISION=25,
	
	//User input events, these send the events to the reel and logic controllers
	ENABLE_INPUT=26,
	DISABLE_INPUT=27,
	
	//The five of a kind win
	SLOT_SPECIAL_EVENT=28,
	
	//THe hand pay
	HAND_PAY=29,
	
	SHOW_STATS=30,
	SHOW_ACHIEVEMENTS=31,
	DO_CASHOUT=32,
	FINISHED_LOADING=33,
	
	//Power buttons
	ADJUST_POWER_MULTIPLIER=34,
	
	//For money display data controller
	LOAD_SPECIAL_DATA=35,
	SAVE_SPECIAL_DATA=36,
	GAME_ACHIEVEMENT=37,
	COUNT=37
	
}
