//The type of wins possible on a line
public enum WinningLineTypes
{
	NORMAL_PAYLINE,		//Indices start from left
	SPECIFIC_SYMBOLS,	//Indices are x, y coords (Symbol Symmetry Lines)
	PAYLINE = NORMAL_PAYLINE,
	INDIVIDUAL_SMART_PAYLINE = NORMAL_PAYLINE
}
