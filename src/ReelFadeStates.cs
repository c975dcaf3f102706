/// <summary>
/// Fade state of a reel; NO_FADE shares INVISIBLE's value, so both compare equal.
/// </summary>
public enum ReelFadeStates
{
	INVISIBLE,
	VISIBLE,
	FADE_IN,
	FADE_OUT,
	NO_FADE = INVISIBLE
}
