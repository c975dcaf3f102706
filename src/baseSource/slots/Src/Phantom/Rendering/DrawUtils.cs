using UnityEngine;

/**
 * Drawing state shared by the Phantom drawables. Positions are screen fractions (0..1, origin top left).
 */
public class DrawUtils
{
	private static StretchMode stretchMode = StretchMode.NONE;
	private static bool bClipping = false;
	private static PhantomRect clipRect;
	private static float fZPos = 0.0f;
	private static int iZPosFrame = -1;

	public static AspectRatios GetAspectRatio()
	{
		return (float)Screen.width / Screen.height < 1.5f ? AspectRatios.AR_4X3 : AspectRatios.AR_16X9;
	}

	public static StretchMode GetStretchMode()
	{
		return stretchMode;
	}

	public static void SetStretchMode(StretchMode mode)
	{
		stretchMode = mode;
	}

	public static void SetClipRect(PhantomRect r)
	{
		clipRect = r;
		bClipping = true;
	}

	public static void UnSetClipRect()
	{
		bClipping = false;
	}

	// Screen fractions to world units: the camera sees the screen in pixels, centred, y up; the result's x/y is the centre
	public static PhantomRect ConvertScreenSpaceRectToWorldSpace(PhantomRect screenRect)
	{
		return new PhantomRect((screenRect.x + screenRect.w / 2.0f - 0.5f) * Screen.width,
			(0.5f - screenRect.y - screenRect.h / 2.0f) * Screen.height,
			screenRect.w * Screen.width, screenRect.h * Screen.height);
	}

	// Each call in a frame lies a little nearer the camera than the one before
	public static float GetNextZPos()
	{
		if (iZPosFrame != Time.frameCount) {
			iZPosFrame = Time.frameCount;
			fZPos = 0.0f;
		}
		fZPos -= 0.001f;
		return fZPos;
	}
}
