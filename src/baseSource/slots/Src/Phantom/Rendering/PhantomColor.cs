/**
 * A colour with red, green, blue and alpha from 0 to 1.
 */
public struct PhantomColor
{
	public float r;
	public float g;
	public float b;
	public float a;

	public PhantomColor(float newR, float newG, float newB, float newA)
	{
		r = newR;
		g = newG;
		b = newB;
		a = newA;
	}
}
