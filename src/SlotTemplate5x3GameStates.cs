/// <summary>
/// Game states for the 5x3 template; only INITIAL_STATE is declared.
/// </summary>
public enum SlotTemplate5x3GameStates
{
	INITIAL_STATE,
}
