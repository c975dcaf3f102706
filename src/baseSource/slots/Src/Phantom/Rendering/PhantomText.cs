using UnityEngine;

/**
 * A line of text drawn glyph by glyph from a PhantomFont: each glyph is its UV rect of the font texture, as
 * wide as the font says (font pixels of the font's screen size), set after the one before. The text is
 * placed against its anchor point by the alignment flags (centre and middle unless told otherwise).
 */
public class PhantomText
{
	public const int PHANTOM_TEXT_ALIGN_LEFT = 1;
	public const int PHANTOM_TEXT_ALIGN_CENTER = 2;
	public const int PHANTOM_TEXT_ALIGN_RIGHT = 4;
	public const int PHANTOM_TEXT_ALIGN_TOP = 8;
	public const int PHANTOM_TEXT_ALIGN_MIDDLE = 16;
	public const int PHANTOM_TEXT_ALIGN_BOTTOM = 32;

	private const int iHorizontalFlags = PHANTOM_TEXT_ALIGN_LEFT | PHANTOM_TEXT_ALIGN_CENTER | PHANTOM_TEXT_ALIGN_RIGHT;
	private const int iVerticalFlags = PHANTOM_TEXT_ALIGN_TOP | PHANTOM_TEXT_ALIGN_MIDDLE | PHANTOM_TEXT_ALIGN_BOTTOM;

	protected PhantomFont font;
	protected string strText;
	protected PhantomColor color;
	protected PhantomPoint anchor;
	protected int dwFlags;

	// the laid out glyphs: where each lies (screen fractions) and its UV rect
	protected PhantomArrayList<PhantomRect> glyphRects;
	protected PhantomArrayList<PhantomRect> glyphUVRects;
	protected bool bLayoutDirty;

	public PhantomText(PhantomFont font)
	{
		this.font = font;
		strText = string.Empty;
		color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		anchor = new PhantomPoint(0.0f, 0.0f);
		dwFlags = PHANTOM_TEXT_ALIGN_CENTER | PHANTOM_TEXT_ALIGN_MIDDLE;
		glyphRects = new PhantomArrayList<PhantomRect>();
		glyphUVRects = new PhantomArrayList<PhantomRect>();
		bLayoutDirty = true;
	}

	// Lays the glyphs out again if the text, anchor or alignment changed
	public void Update()
	{
		if (!bLayoutDirty) {
			return;
		}
		glyphRects.Clear();
		glyphUVRects.Clear();
		float fHeight = font.GetCharacterHeight() / font.GetPixelsPerScreenHeight();
		float fTotalWidth = 0.0f;
		for (int i = 0; i < strText.Length; ++i) {
			int iWidth = font.GetCharacterWidth(strText[i]);
			if (iWidth > 0) {
				fTotalWidth += (iWidth - font.GetXOverlap()) / font.GetPixelsPerScreenWidth();
			}
		}

		float fX = anchor.x;
		if ((dwFlags & PHANTOM_TEXT_ALIGN_CENTER) != 0) {
			fX -= fTotalWidth / 2.0f;
		}
		else if ((dwFlags & PHANTOM_TEXT_ALIGN_RIGHT) != 0) {
			fX -= fTotalWidth;
		}
		float fY = anchor.y;
		if ((dwFlags & PHANTOM_TEXT_ALIGN_MIDDLE) != 0) {
			fY -= fHeight / 2.0f;
		}
		else if ((dwFlags & PHANTOM_TEXT_ALIGN_BOTTOM) != 0) {
			fY -= fHeight;
		}

		for (int i = 0; i < strText.Length; ++i) {
			int iWidth = font.GetCharacterWidth(strText[i]);
			if (iWidth <= 0) {
				continue;
			}
			glyphRects.Add(new PhantomRect(fX, fY, iWidth / font.GetPixelsPerScreenWidth(), fHeight));
			glyphUVRects.Add(font.GetCharUVRect(strText[i]));
			fX += (iWidth - font.GetXOverlap()) / font.GetPixelsPerScreenWidth();
		}
		bLayoutDirty = false;
	}

	public void Draw()
	{
		Draw(null);
	}

	/**
	 * Draws the text in its colour times the transform's; the transform's scale and rotation work around the
	 * anchor point, so the text keeps its alignment.
	 */
	public void Draw(RenderTransform transform)
	{
		Update();
		if (transform == null) {
			transform = new RenderTransform();
		}
		PhantomColor drawColor = new PhantomColor(color.r * transform.color.r, color.g * transform.color.g,
			color.b * transform.color.b, color.a * transform.color.a);
		float fXScale = transform.globalScale * transform.xScale;
		float fYScale = transform.globalScale * transform.yScale;
		PhantomPoint pivot = new PhantomPoint(anchor.x * Screen.width, anchor.y * Screen.height);
		for (int i = 0; i < glyphRects.Size(); ++i) {
			PhantomRect r = glyphRects[i];
			// the glyph's middle, scaled away from the anchor and turned around it (in pixels, to keep the shape)
			PhantomPoint c = r.Center();
			PhantomPoint mid = new PhantomPoint((anchor.x + (c.x - anchor.x) * fXScale) * Screen.width,
				(anchor.y + (c.y - anchor.y) * fYScale) * Screen.height);
			if (transform.rotate != 0.0f) {
				mid = mid.RotateAroundPoint(pivot, transform.rotate * Mathf.PI / 180.0f);
			}
			DrawUtils.DrawTexture(font.GetFontTexture(), PhantomUtil.CreateRectFromCenterCoord(mid.x / Screen.width, mid.y / Screen.height,
				r.w * fXScale, r.h * fYScale), glyphUVRects[i], drawColor, transform.rotate, false, false);
		}
	}

	public void SetText(string text)
	{
		if (text == null) {
			text = string.Empty;
		}
		if (text != strText) {
			strText = text;
			bLayoutDirty = true;
		}
	}

	public void SetColor(PhantomColor color)
	{
		this.color = color;
	}

	public PhantomColor GetColor()
	{
		return color;
	}

	public void SetAnchorPosition(PhantomPoint p)
	{
		if (p.x != anchor.x || p.y != anchor.y) {
			anchor = p;
			bLayoutDirty = true;
		}
	}

	public void SetLeftAligned()
	{
		SetAlignment(iHorizontalFlags, PHANTOM_TEXT_ALIGN_LEFT);
	}

	public void SetCenterAligned()
	{
		SetAlignment(iHorizontalFlags, PHANTOM_TEXT_ALIGN_CENTER);
	}

	public void SetRightAligned()
	{
		SetAlignment(iHorizontalFlags, PHANTOM_TEXT_ALIGN_RIGHT);
	}

	public void SetTopAligned()
	{
		SetAlignment(iVerticalFlags, PHANTOM_TEXT_ALIGN_TOP);
	}

	public void SetMiddleAligned()
	{
		SetAlignment(iVerticalFlags, PHANTOM_TEXT_ALIGN_MIDDLE);
	}

	public void SetBottomAligned()
	{
		SetAlignment(iVerticalFlags, PHANTOM_TEXT_ALIGN_BOTTOM);
	}

	// Replaces the flag of one direction (horizontal or vertical) with the given one
	private void SetAlignment(int dwDirectionFlags, int dwFlag)
	{
		dwFlags = (dwFlags & ~dwDirectionFlags) | dwFlag;
		bLayoutDirty = true;
	}
}
