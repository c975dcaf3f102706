/// <summary>
/// Reports a spin starting, with lines played, credits per line, and whether the spin is free.
/// </summary>
public class SlotEventSpinStarted : SlotEvent
{
	public int linesPlayed;

	public int creditsPerLine;

	public bool bFreeSpin;

	public SlotEventSpinStarted(int linesPlayed, int creditsPerLine, bool bFreeSpin)
	{
		this.eventType = SlotEventTypes.SPIN_STARTED;
		this.linesPlayed = linesPlayed;
		this.creditsPerLine = creditsPerLine;
		this.bFreeSpin = bFreeSpin;
	}
}
