/**
 * A rectangle given by its top left corner, width and height.
 */
public struct PhantomRect
{
	public float x;
	public float y;
	public float w;
	public float h;

	// Constructs a new rect.
	public PhantomRect(float newX, float newY, float newW, float newH)
	{
		x = newX;
		y = newY;
		w = newW;
		h = newH;
	}

	// Sets the position and size of the rect.
	public void Init(float newX, float newY, float newW, float newH)
	{
		x = newX;
		y = newY;
		w = newW;
		h = newH;
	}

	// Gets the center of the rect.
	public PhantomPoint Center()
	{
		return new PhantomPoint(x + w / 2.0f, y + h / 2.0f);
	}

	// Determines if the rectangle contains the point.
	public bool Contains(PhantomPoint p)
	{
		if (p.x >= x && p.y >= y && p.x <= (x + w) && p.y <= (y + h))
		{
			return true;
		}
		return false;
	}
}
