/// <summary>
/// Symbol animation states; STOPPED, value zero, is the default.
/// </summary>
public enum SymbolAnimStates
{
	STOPPED,
	ANIMATING,
	INVISIBLE
}
