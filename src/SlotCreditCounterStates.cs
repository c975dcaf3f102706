/// <summary>
/// Credit counter states: idle, looping, or playing a stinger.
/// </summary>
public enum SlotCreditCounterStates
{
	IDLE,
	LOOPING,
	PLAYING_STINGER
}
