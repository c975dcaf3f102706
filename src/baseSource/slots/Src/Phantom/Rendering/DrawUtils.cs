using UnityEngine;

/**
 * Drawing state shared by the Phantom drawables and the one draw they all end in. Positions are screen
 * fractions (0..1, origin top left); sizes above 1 are pixels of the 1024x768 screen the art is made for.
 */
public class DrawUtils
{
	private const float fArtScreenWidth = 1024.0f;
	private const float fArtScreenHeight = 768.0f;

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

	// A draw width as a screen fraction: values above 1 are pixels of the 1024 wide screen
	public static float GetScreenFractionWidth(float fWidth)
	{
		return fWidth > 1.0f ? fWidth / fArtScreenWidth : fWidth;
	}

	// A draw height as a screen fraction: values above 1 are pixels of the 768 high screen
	public static float GetScreenFractionHeight(float fHeight)
	{
		return fHeight > 1.0f ? fHeight / fArtScreenHeight : fHeight;
	}

	// Draws with a render transform (or none): scaled around the middle of rDest, tinted, rotated and flipped
	public static void DrawTexture(Texture tex, PhantomRect rDest, PhantomRect rSource, RenderTransform transform)
	{
		if (transform == null) {
			transform = new RenderTransform();
		}
		float fW = rDest.w * transform.globalScale * transform.xScale;
		float fH = rDest.h * transform.globalScale * transform.yScale;
		PhantomRect rScaled = new PhantomRect(rDest.x + (rDest.w - fW) / 2.0f, rDest.y + (rDest.h - fH) / 2.0f, fW, fH);
		DrawTexture(tex, rScaled, rSource, transform.color, transform.rotate, transform.horizFlip, transform.vertFlip);
	}

	/**
	 * The draw primitive: part of a texture (rSource in texture fractions, origin top left) into rDest (screen
	 * fractions), tinted, rotated clockwise by fRotate degrees around the middle of rDest, flipped as a negative
	 * source width or height. The clip rect trims what lies outside it from both rects alike and drops what lies
	 * wholly outside. Ends as one Graphics.DrawTexture in screen pixels, whose source rect has its origin bottom left.
	 */
	public static void DrawTexture(Texture tex, PhantomRect rDest, PhantomRect rSource, PhantomColor color, float fRotate, bool bHorizFlip, bool bVertFlip)
	{
		if (tex == null || rDest.w <= 0.0f || rDest.h <= 0.0f) {
			return;
		}
		if (bClipping) {
			float fLeft = Mathf.Max(rDest.x, clipRect.x);
			float fTop = Mathf.Max(rDest.y, clipRect.y);
			float fRight = Mathf.Min(rDest.x + rDest.w, clipRect.x + clipRect.w);
			float fBottom = Mathf.Min(rDest.y + rDest.h, clipRect.y + clipRect.h);
			if (fRight <= fLeft || fBottom <= fTop) {
				return;
			}
			float fCutLeft = (fLeft - rDest.x) / rDest.w;
			float fCutRight = (rDest.x + rDest.w - fRight) / rDest.w;
			float fCutTop = (fTop - rDest.y) / rDest.h;
			float fCutBottom = (rDest.y + rDest.h - fBottom) / rDest.h;
			// a flipped source shows its far side at the near edge of the destination
			rSource = new PhantomRect(rSource.x + rSource.w * (bHorizFlip ? fCutRight : fCutLeft),
				rSource.y + rSource.h * (bVertFlip ? fCutBottom : fCutTop),
				rSource.w * (1.0f - fCutLeft - fCutRight), rSource.h * (1.0f - fCutTop - fCutBottom));
			rDest = new PhantomRect(fLeft, fTop, fRight - fLeft, fBottom - fTop);
		}

		Rect screenRect = new Rect(rDest.x * Screen.width, rDest.y * Screen.height, rDest.w * Screen.width, rDest.h * Screen.height);
		Rect sourceRect = new Rect(rSource.x, 1.0f - rSource.y - rSource.h, rSource.w, rSource.h);
		if (bHorizFlip) {
			sourceRect = new Rect(rSource.x + rSource.w, sourceRect.y, -rSource.w, sourceRect.height);
		}
		if (bVertFlip) {
			sourceRect = new Rect(sourceRect.x, 1.0f - rSource.y, sourceRect.width, -rSource.h);
		}

		Matrix4x4 oldMatrix = GUI.matrix;
		if (fRotate != 0.0f) {
			// rotate around the middle of the destination: m(p) = R p + (c - R c)
			float fMidX = screenRect.x + screenRect.width / 2.0f;
			float fMidY = screenRect.y + screenRect.height / 2.0f;
			float fRad = fRotate * Mathf.PI / 180.0f;
			Vector3 offset = new Vector3(fMidX - (fMidX * Mathf.Cos(fRad) - fMidY * Mathf.Sin(fRad)),
				fMidY - (fMidX * Mathf.Sin(fRad) + fMidY * Mathf.Cos(fRad)), 0.0f);
			GUI.matrix = Matrix4x4.TRS(offset, Quaternion.Euler(0.0f, 0.0f, fRotate), new Vector3(1.0f, 1.0f, 1.0f));
		}
		else {
			GUI.matrix = Matrix4x4.identity;
		}
		Graphics.DrawTexture(screenRect, tex, sourceRect, 0, 0, 0, 0, PhantomUtil.GetUnityColorFromPhantomColor(color));
		GUI.matrix = oldMatrix;
	}
}
