/// <summary>
/// Stretch choice: none, or fill the screen; NONE is the zero default.
/// </summary>
public enum StretchMode
{
	NONE,
	FILL_SCREEN
}
