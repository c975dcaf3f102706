public enum GuiMode
{
    normal,						//The title + buttons (above).
    inProgressDetail,			//A detail bet is in progress (above + bear).
    endedDetail					//A detail bet has just ended (above + substitute bear).
}
