public enum SymbolStates
{
	NOT_SHOWN,		//The symbol isn't in the viewing window (ie wheel is going to start soon)
	IDLE,			//Symbol is idle, there must be at least one IDLE symbol in the window (otherwise it'd be a blank screen)
	ANIMATING,		//Plays a looping animation
	HIGHLIGHTING,	//Shows sprite of the symbol, flicks child's graphics.enabled at about 8Hz
	FADING_OUT,		//Fade out action, time depends on child class
	FADING_IN		//Fade in action, time depends on child class
}
