/// <summary>
/// Game states for the 5x4 template; only INITIAL_STATE is declared.
/// </summary>
public enum SlotTemplate5x4GameStates
{
	INITIAL_STATE,
}
