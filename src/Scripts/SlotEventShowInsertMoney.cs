/// <summary>
/// Requests the insert-money screen with current and maximum credits, denomination, odds mode,
/// warnings on denomination or odds changes, and optional popup and button strings.
/// </summary>
public class SlotEventShowInsertMoney : SlotEvent
{
	public long currentCreditsIn;

	public long maxCreditsIn;

	public int denom;

	public bool bDreamWorld;

	public bool bWarnOnDenomChange;

	public bool bWarnOnOddsChange;

	public string strPopupFilename;

	public string strChangeButtonMO;

	public string strDoNOTChangeMO;

	/// <summary>
	/// The short form uses bDreamWorld true, no warnings and a 10000-credit maximum. Like the
	/// six-argument form, it sets the three strings to empty rather than null, so these two forms
	/// never leave them null.
	/// </summary>
	public SlotEventShowInsertMoney(long currentCredits, int denom)
	{
		this.eventType = SlotEventTypes.SHOW_INSERT_MONEY;
		this.currentCreditsIn = currentCredits;
		this.denom = denom;
		this.bDreamWorld = true;
		this.bWarnOnDenomChange = false;
		this.bWarnOnOddsChange = false;
		this.maxCreditsIn = 10000L;
		this.strPopupFilename = string.Empty;
		this.strChangeButtonMO = string.Empty;
		this.strDoNOTChangeMO = string.Empty;
	}

	public SlotEventShowInsertMoney(long currentCredits, int denom, bool bDreamWorld, bool bWarnOnDenomChange, bool bWarnOnOddsChange, long maxCredits)
	{
		this.eventType = SlotEventTypes.SHOW_INSERT_MONEY;
		this.currentCreditsIn = currentCredits;
		this.maxCreditsIn = maxCredits;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bWarnOnDenomChange = bWarnOnDenomChange;
		this.bWarnOnOddsChange = bWarnOnOddsChange;
		this.strPopupFilename = string.Empty;
		this.strChangeButtonMO = string.Empty;
		this.strDoNOTChangeMO = string.Empty;
	}

	/// <summary>
	/// Only this form sets the popup filename and the two button strings, and it stores whatever is
	/// passed, null included.
	/// </summary>
	public SlotEventShowInsertMoney(long currentCredits, int denom, bool bDreamWorld, bool bWarnOnDenomChange, bool bWarnOnOddsChange, long maxCredits, string strPopupFilename, string strChangeButtonMO, string strDoNOTChangeMO)
	{
		this.eventType = SlotEventTypes.SHOW_INSERT_MONEY;
		this.currentCreditsIn = currentCredits;
		this.maxCreditsIn = maxCredits;
		this.denom = denom;
		this.bDreamWorld = bDreamWorld;
		this.bWarnOnDenomChange = bWarnOnDenomChange;
		this.bWarnOnOddsChange = bWarnOnOddsChange;
		this.strPopupFilename = strPopupFilename;
		this.strChangeButtonMO = strChangeButtonMO;
		this.strDoNOTChangeMO = strDoNOTChangeMO;
	}
}
