using UnityEngine;

// A reel of the hex layout (PhantomHexSlotGame): the cells of a column sit one hex pitch apart.
public class HexSlotReel : SlotReel
{
	public HexSlotReel(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame) : base(reelIdx, reelStopCount, parentGame)
	{
		// the strip moves on by the distance between two cells of the column, so a spin shows no jump when a symbol is pushed
		fSlotSymbolHeight = SlotUtilityFunctions.GetSymbolMidPosition( reelIdx, 1, m_eSlotType ).y - SlotUtilityFunctions.GetSymbolMidPosition( reelIdx, 0, m_eSlotType ).y;
	}
}
