//Actions that can be sent from the UserInput class to the GameController.
//For the most part corresponds to SlotEventTypes, but sometimes more complex
//logic is there.
public enum SlotActions
{
	//Do nothing
	NONE,
	
	//Input Money and Leave Machine Related
	INSERT_MONEY,
	
	//Bet & Credit Related
	MAX_BET,
	PLAY_REPEAT_BET,
	BET_ONE_PAYLINE,
	BET_ONE_CREDIT,
	BET_ONE_LESS_PAYLINE,
	BET_ONE_LESS_CREDIT,
	
	//Paycharts
	SHOW_PAYCHART,
	
	CASH_OUT,
	CHANGE_PAYBACK_ODDS,
	CHANGE_DENOMINATION,
	
	SHOW_PREVIOUS_PAYCHART,
	SHOW_NEXT_PAYCHART,
	SHOW_INSERT_MONEY,
	CLOSE_PAYCHARTS,
	FINISH_PAYOUTS
}
