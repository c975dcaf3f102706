using UnityEngine;

/**
 * A whole texture with the size it is drawn at (screen fractions; sizes above 1 are pixels of the 1024x768
 * screen, so new PhantomTexture(tex, tex.width, tex.height) draws it pixel for pixel).
 */
public class PhantomTexture
{
	protected Texture2D texture;
	protected float fDrawWidth;
	protected float fDrawHeight;

	// Drawn at its own size in pixels
	public PhantomTexture(Texture2D tex)
		: this(tex, tex.width, tex.height)
	{
	}

	public PhantomTexture(Texture2D tex, float drawWidth, float drawHeight)
	{
		texture = tex;
		fDrawWidth = DrawUtils.GetScreenFractionWidth(drawWidth);
		fDrawHeight = DrawUtils.GetScreenFractionHeight(drawHeight);
	}

	public void DrawMid(float x, float y)
	{
		DrawMid(x, y, null);
	}

	public void DrawMid(float x, float y, RenderTransform rt)
	{
		Draw(PhantomUtil.CreateRectFromCenterCoord(x, y, fDrawWidth, fDrawHeight), rt);
	}

	public void DrawMid(PhantomPoint p, RenderTransform rt)
	{
		DrawMid(p.x, p.y, rt);
	}

	// Stretches the whole texture over the rect
	public void Draw(PhantomRect r, RenderTransform rt)
	{
		DrawUtils.DrawTexture(texture, r, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f), rt);
	}

	// Draws one part of the texture (texture fractions) into the rect, as a button shows its states
	internal void DrawUVRect(PhantomRect r, PhantomRect uvRect, RenderTransform rt)
	{
		DrawUtils.DrawTexture(texture, r, uvRect, rt);
	}

	/**
	 * Draws quads given by four corners each (top left, top right, bottom right, bottom left), the texture
	 * stretched along each from its left edge to its right edge, tinted by the colour.
	 */
	public void DrawTexturedQuadsFromArray(PhantomColor color, PhantomPoint[] vertices, int vertexCount)
	{
		for (int i = 0; i + 3 < vertexCount; i += 4) {
			// work in pixels so that the angle and lengths are true on the screen
			float fLeftX = (vertices[i].x + vertices[i + 3].x) / 2.0f * Screen.width;
			float fLeftY = (vertices[i].y + vertices[i + 3].y) / 2.0f * Screen.height;
			float fRightX = (vertices[i + 1].x + vertices[i + 2].x) / 2.0f * Screen.width;
			float fRightY = (vertices[i + 1].y + vertices[i + 2].y) / 2.0f * Screen.height;
			float fLength = new Vector3(fRightX - fLeftX, fRightY - fLeftY, 0.0f).magnitude;
			float fThickness = (Distance(vertices[i], vertices[i + 3]) + Distance(vertices[i + 1], vertices[i + 2])) / 2.0f;
			if (fLength <= 0.0f || fThickness <= 0.0f) {
				continue;
			}
			float fMidX = (fLeftX + fRightX) / 2.0f;
			float fMidY = (fLeftY + fRightY) / 2.0f;
			PhantomRect rQuad = PhantomUtil.CreateRectFromCenterCoord(fMidX / Screen.width, fMidY / Screen.height,
				fLength / Screen.width, fThickness / Screen.height);
			float fAngle = Mathf.Atan2(fRightY - fLeftY, fRightX - fLeftX) * 180.0f / Mathf.PI;
			DrawUtils.DrawTexture(texture, rQuad, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f), color, fAngle, false, false);
		}
	}

	// Distance between two screen points in pixels
	private static float Distance(PhantomPoint a, PhantomPoint b)
	{
		return new Vector3((b.x - a.x) * Screen.width, (b.y - a.y) * Screen.height, 0.0f).magnitude;
	}
}
