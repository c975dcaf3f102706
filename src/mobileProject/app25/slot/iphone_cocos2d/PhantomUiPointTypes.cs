using UnityEngine;

/**
 * A point in screen space.
 */
public struct PhantomPoint
{
	public float x;
	public float y;

	// Constructs a new point.
	public PhantomPoint(float newX, float newY)
	{
		x = newX;
		y = newY;
	}

	// Sets the coordinates of the point.
	public void Init(float newX, float newY)
	{
		x = newX;
		y = newY;
	}

	// Rotates this point around orig by the given angle.
	public PhantomPoint RotateAroundPoint(PhantomPoint orig, float radians)
	{
		PhantomPoint rotatedPoint;
		rotatedPoint.x = orig.x + ((x - orig.x) * Mathf.Cos(radians) - (y - orig.y) * Mathf.Sin(radians));
		rotatedPoint.y = orig.y + ((x - orig.x) * Mathf.Sin(radians) + (y - orig.y) * Mathf.Cos(radians));

		return rotatedPoint;
	}

	// Adds the point to the current point.
	public PhantomPoint Add(PhantomPoint p)
	{
		return new PhantomPoint(x + p.x, y + p.y);
	}
}
