using UnityEngine;

// A winning line
public class WinningLineInfo {
	public WinningLineTypes winningLineType;
	public int paylineIndex;
	public int winningSymbolCount;
	public int creditsWon;
	public PhantomArrayList<int> winningSymbolTypes;
	public PhantomArrayList<SlotSymbolPosition> symbolsOfInterest;
	public string text;
	public PhantomColor payboxColor;
	
	public WinningLineInfo() {
		winningSymbolTypes = new PhantomArrayList<int>();
		symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
		
		winningLineType = WinningLineTypes.NORMAL_PAYLINE;
		paylineIndex = -1;
		winningSymbolCount = 0;
		creditsWon = 0;
		text = "";
		payboxColor = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
	}
	
	public WinningLineInfo(WinningLineTypes lineType, int payline, int wincount, int credits, int symbolType, string descStr,
		PhantomColor color)
	{
		winningSymbolTypes = new PhantomArrayList<int>();
		symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
		
		winningLineType = lineType;
		paylineIndex = payline;
		winningSymbolCount = wincount;
		creditsWon = credits;
		winningSymbolTypes.Add(symbolType);
		text = descStr;
		payboxColor = color;
	}
	
	public WinningLineInfo(WinningLineTypes lineType, int payline, int wincount, int credits, int symbolType, string descStr)
	{
		winningSymbolTypes = new PhantomArrayList<int>();
		symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
		
		winningLineType = lineType;
		paylineIndex = payline;
		winningSymbolCount = wincount;
		creditsWon = credits;
		winningSymbolTypes.Add(symbolType);
		text = descStr;
		payboxColor = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
	}
	
	// Returns an element from the winningSymbolTypes array
	public int GetWinningSymbol() {
		if (winningSymbolTypes.Size() > 0) {
			return winningSymbolTypes[0];
		}
		
		return -1;
	}
	
	// Returns an element from the winningSymbolTypes array
	public int GetWinningSymbol(int arrayPos) {
		if (winningSymbolTypes.Size() > arrayPos) {
			return winningSymbolTypes[arrayPos];
		}
		
		return -1;
	}
	
	// Clears all winning symbols
	public void ClearWinningSymbols() {
		winningSymbolTypes.Clear();
	}
	
	// adds a winning symbol
	public void AddWinningSymbol(int symbol) {
		winningSymbolTypes.Add(symbol);
	}
	
	// Checks if a symbol type is a winning symbol
	public bool IsWinningSymbolType(int symbol) {
		for (int i = 0; i < winningSymbolTypes.Size(); i++) {
			if (winningSymbolTypes[i] == symbol) {
				return true;
			}
		}
		
		return false;
	}
	
	// Adds a symbol of interest.
	public void AddSymbolOfInterest(int reel, int row) {
		symbolsOfInterest.Add(new SlotSymbolPosition(reel, row));
	}
	
	public int GetWinningSymbolTypeCount() {
		return winningSymbolTypes.Size();
	}
	
	// Returns the size of the symbolsOfInterest array.
	public int GetSymbolsOfInterestCount() {
		return symbolsOfInterest.Size();
	}
	
	// Gets the symbol of interest in the arrayPos position. If that position hasn't been
	// set, then the first position is returned.
	public SlotSymbolPosition GetSymbolOfInterest(int arrayPos) {
		if (arrayPos < symbolsOfInterest.Size()) {
			return symbolsOfInterest[arrayPos];
		}
		
		// the first position should be always set by any win to point to the left-most symbol.
		return symbolsOfInterest[0];
	}
	
	// Returns the first symbol of interest in the array, which is the left-most winner.
	public SlotSymbolPosition GetSymbolOfInterest() {
		return GetSymbolOfInterest(0);
	}
	
	public WinningLineInfo Clone() {
		WinningLineInfo copy = new WinningLineInfo();
		
		for (int i = 0; i < this.winningSymbolTypes.Size(); i++) {
			copy.winningSymbolTypes.Add(this.winningSymbolTypes[i]);
		}
		
		for (int i = 0; i < this.symbolsOfInterest.Size(); i++) {
			copy.symbolsOfInterest.Add(this.symbolsOfInterest[i]);
		}
		
		copy.winningLineType = this.winningLineType;
		copy.paylineIndex = this.paylineIndex;
		copy.winningSymbolCount = this.winningSymbolCount;
		copy.creditsWon = this.creditsWon;
		copy.text = this.text;
		copy.payboxColor = this.payboxColor;
		
		return copy;
	}
}
