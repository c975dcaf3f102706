/// <summary>
/// The two directions a reel can spin: forwards or backwards.
/// </summary>
public enum ReelSpinDirections
{
	FORWARDS,
	BACKWARDS
}
