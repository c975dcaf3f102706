using UnityEngine;

// A reel of the hex layout (PhantomHexSlotGame): the five columns hold 3-4-5-4-3 cells, the middle column
// starting a row higher than the others, and the cells of a column sit one hex pitch apart.
public class HexSlotReel : SlotReel
{
	public int iFirstRow;							//First visible row of this column (1 on the middle reel, 2 on the others)
	public int iCellCount;							//Visible cells of this column: 3-4-5-4-3
	
	public HexSlotReel(int reelIdx, int reelStopCount, FiveReelSlotGame parentGame) : base(reelIdx, reelStopCount, parentGame)
	{
		iCellCount = ( reelIdx <= 2 ) ? 3 + reelIdx : 7 - reelIdx;
		iFirstRow = ( reelIdx == 2 ) ? 1 : 2;
		
		// the strip moves on by the distance between two cells of the column, so a spin shows no jump when a symbol is pushed
		fSlotSymbolHeight = SlotUtilityFunctions.GetSymbolMidPosition( reelIdx, 1, m_eSlotType ).y - SlotUtilityFunctions.GetSymbolMidPosition( reelIdx, 0, m_eSlotType ).y;
	}
	
	//Counts a symbol type in the visible cells of this column only
	public override int GetSymbolCountOnReel(int symbolType)
	{
		int count = 0;
		
		for ( int i = iFirstRow; i < iFirstRow + iCellCount; i++ )
		{
			if ( slotSymbolTypes[i] == symbolType )
			{
				++count;
			}
		}
		
		return count;
	}
}
