/*
 * Maps each of five reels to a row index given in reel order. GetRowForReel reads the array
 * directly, so a reel outside 0 to 4 throws IndexOutOfRangeException.
 */
using UnityEngine;

public class PaylineShape {
	public int[] paylineIndexes = null;

    public PaylineShape(int reel1, int reel2, int reel3, int reel4, int reel5) {
		paylineIndexes = new int[5];
		paylineIndexes [0] = reel1;
		paylineIndexes [1] = reel2;
		paylineIndexes [2] = reel3;
		paylineIndexes [3] = reel4;
		paylineIndexes [4] = reel5;
    }

    public int GetRowForReel(int reel)
    {
        return paylineIndexes[reel];
    }
}
