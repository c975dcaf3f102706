/// <summary>
/// Names two screen aspect ratios, 4:3 and 16:9, as enum values.
/// </summary>
public enum AspectRatios
{
	AR_4X3,	//4:3
	AR_16X9	//16:9
}
