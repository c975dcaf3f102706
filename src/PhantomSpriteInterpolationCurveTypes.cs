public enum PhantomSpriteInterpolationCurveTypes
{
	NONE,
	EXPONENTIAL,			//Adjusts ease in or ease out of animation to an exponential curve y = a*(x^b); a & b are calculated automatically given the magnitude
	SWAPPED_EXPONENTIAL,	//Same as above but mirrored, ease in becomes ease out and visa-versa
}
