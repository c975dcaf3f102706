/*
 * Static helpers for the game: a millisecond clock shifted by timeOffset, point-in-rect tests,
 * rect builders, colour conversion, an arc interpolation, and conversion of the mouse and GUI
 * rects between pixels and 0–1 fractions of a virtual 800×600 or 1280×720 screen.
 */
using UnityEngine;

public class PhantomUtil {

	public static float timeOffset = 0.0f; // counts how many ms into the game it is
	
	public static float fGlobalMouseScale = 1.0f; // used to adjust global mouse position for weird devices (specifically ipads)
	public static float fGlobalMouseYOffset = 0.0f;
	
	public static bool IsPointInRect(PhantomPoint p, PhantomRect r)
	{
		// Edges count as inside.
		if(	p.x >= r.x && p.y >= r.y &&
		   	p.x <= r.x+r.w && p.y <= r.y+r.h)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public static PhantomPoint GetCurrentMouseCoord()
	{
		// Returns fractions of the virtual screen, with y from the top. Example (16:9, not
		// filling, 1920×1080): width 1280, scaled width 1920, startPos 0; mouse (960, 540) becomes
		// (640, 360), then (0.5, 0.5).
		if((int)DrawUtils.GetAspectRatio() == (int)AspectRatios.AR_4X3)
		{
			float width;
			
			if(DrawUtils.GetStretchMode() == StretchMode.FILL_SCREEN)
			{
				width = (float)Screen.width/Screen.height * 0.75f * 800.0f;
			}
			else
			{
				width = 800.0f;
			}
			
			float height = Screen.height/600.0f * width;
			float startPos = (Screen.width - height) / 2;
			
			PhantomPoint retVal = new PhantomPoint((Input.mousePosition.x - startPos) * (width / height), 600.0f - Input.mousePosition.y * (600.0f / Screen.height));
			
			// The global offset and scale apply only in the 4:3 branch.
			retVal.y += fGlobalMouseYOffset;
			
			// moved the adjustment here to become a fraction
			retVal.x *= fGlobalMouseScale;
			retVal.y *= fGlobalMouseScale;
			retVal.x = retVal.x / width;
			retVal.y = retVal.y / 600.0f;
				
			return retVal;
		}
		else
		{
			float width;
			
			if(DrawUtils.GetStretchMode() == StretchMode.FILL_SCREEN)
			{
				width = (float)Screen.width/Screen.height * 0.5625f * 1280.0f;
			}
			else
			{
				width = 1280.0f;
			}
			
			float height = Screen.height/720.0f * width;
			float startPos = (Screen.width - height) / 2;
			
			PhantomPoint retVal = new PhantomPoint((Input.mousePosition.x - startPos) * (width / height), 720.0f - Input.mousePosition.y * (720.0f / Screen.height));
			
			retVal.x = retVal.x / width;
			retVal.y = retVal.y / 720.0f;
			
			return retVal;
		}
	}
	
	public static float PhantomGetTimeMS()
	{
		// timeOffset is subtracted from Time.time in seconds before the result is scaled to
		// milliseconds.
		return (Time.time - timeOffset) * 1000.0f;
	}
	
	public static Color GetUnityColorFromPhantomColor(PhantomColor c)
	{
		return new Color(c.r, c.g, c.b, c.a);
	}
	
	public static float SkewedParabola(float y1, float y2, float height, float interp)
	{
		if (interp < 0.0f)
			interp = 0.0f;
		else if (interp > 1.0f)
			interp = 1.0f;
		
		// A parabola that is 0 at both ends and height at 0.5, added to the line from y1 to y2;
		// for example, y1 0, y2 10 and height 5 give 0, 10 and 10 at 0, 0.5 and 1.
		return height * (-Mathf.Pow(2.0f * (interp - 0.5f), 2) + 1) + interp * (y2 - y1) + y1;
	}
	
	public static PhantomRect CreateRectFromCenterCoord(float centerX, float centerY, float width, float height)
	{
		return new PhantomRect(centerX - width/2.0f, centerY - height/2.0f, width, height);
	}
	
	public static Rect CreateRectForGUI(float x, float y, float w, float h)
	{
		// Scales a 1280-wide layout to the screen height and centres it horizontally.
		float width = 1280.0f * ((float)Screen.height/720.0f);
		float startPos = (width - Screen.width) / 2;

		return new Rect(x * width - startPos, y * Screen.height, w * width, h * Screen.height);
	}
}
