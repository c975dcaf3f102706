/// <summary>
/// Holds the settings for one bonus-round task: its task type, the winning line it came from,
/// payout-event and HUD flags, and two timing values that both default to 3000. Each instance owns
/// a queue of further BonusInformation tasks and a list of saved winning lines, both created empty.
/// The getters return these same list objects, so callers add to them in place.
/// </summary>
public class BonusInformation
{
	public BonusRoundTasks eTaskType;
	public WinningLineInfo line;
	public bool bValidForBonusMultiplierPower;
	public bool bAddPaylinePayoutsEvent;
	public bool bAddScatterPayoutsEvent;
	public bool bHideHUDItems;

	public float fTimeToShowTriggered;
	public float fTimeToTransitionOutOf;

	public bool bNeedsToShowPaylineInfo;

	public int iUniqueID;
	public int iFreeSpinCount;

	public PhantomArrayList <BonusInformation> m_TaskQueue;

	public bool m_bSetPayoutTasks;
	public bool m_bUsePayoutTaskQueue;
	public PhantomArrayList <WinningLineInfo> m_SavedBonusWinnings;

	public BonusInformation()
	{
		eTaskType = BonusRoundTasks.BONUS;
		bValidForBonusMultiplierPower = false;
		fTimeToShowTriggered = 3000.0f;
		fTimeToTransitionOutOf = 3000.0f;
		line = new WinningLineInfo();
		bAddPaylinePayoutsEvent = false;
		bAddScatterPayoutsEvent = false;
		bHideHUDItems = true;
		bNeedsToShowPaylineInfo = false;
		iUniqueID = 0;
		iFreeSpinCount = 0;
		m_TaskQueue = new PhantomArrayList<BonusInformation>();
		m_SavedBonusWinnings = new PhantomArrayList<WinningLineInfo>();
		// Starts true; PayoutTasksSet later overwrites it with whatever the caller passes.
		m_bSetPayoutTasks = true;
		m_bUsePayoutTaskQueue = false;
	}

	public void PayoutTasksSet(bool bDone)
	{
		m_bSetPayoutTasks = bDone;
	}

	public PhantomArrayList <BonusInformation> GetTaskQueue()
	{
		return m_TaskQueue;
	}

	public PhantomArrayList <WinningLineInfo> GetPaylineList()
	{
		return m_SavedBonusWinnings;
	}
}
