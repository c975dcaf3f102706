using UnityEngine;

/**
 * Tiles of one size cut from one or more textures. Each texture holds tilesPerLine tiles on each of numLines
 * lines, each tile with a border of borderSize pixels all round; frames run through the first texture's tiles
 * line by line, then on through each added texture in turn. A tile is drawn at the draw size (screen
 * fractions; sizes above 1 are pixels of the 1024x768 screen).
 */
public class PhantomTileMap
{
	protected class TileSheet
	{
		public Texture2D texture;
		public int iTilesPerLine;
		public int iNumLines;
		public float fTextureWidth;
		public float fTextureHeight;
	}

	protected PhantomArrayList<TileSheet> sheets;
	protected float fDrawWidth;
	protected float fDrawHeight;
	protected float fTileWidth;
	protected float fTileHeight;
	protected int iBorderSize;

	public PhantomTileMap(Texture2D tex, float drawWidth, float drawHeight, float tileWidth, float tileHeight, int tilesPerLine, int numLines, int borderSize, float textureWidth, float textureHeight)
	{
		sheets = new PhantomArrayList<TileSheet>();
		fDrawWidth = DrawUtils.GetScreenFractionWidth(drawWidth);
		fDrawHeight = DrawUtils.GetScreenFractionHeight(drawHeight);
		fTileWidth = tileWidth;
		fTileHeight = tileHeight;
		iBorderSize = borderSize;
		AddTexture(tex, tilesPerLine, numLines, textureWidth, textureHeight);
	}

	// Adds a texture (width and height in pixels) whose tiles follow the ones already there
	public void AddTexture(Texture2D tex, int tilesPerLine, int numLines, float width, float height)
	{
		TileSheet sheet = new TileSheet();
		sheet.texture = tex;
		sheet.iTilesPerLine = tilesPerLine;
		sheet.iNumLines = numLines;
		sheet.fTextureWidth = width;
		sheet.fTextureHeight = height;
		sheets.Add(sheet);
	}

	public void DrawMid(int frame, float xMid, float yMid)
	{
		DrawMid(frame, xMid, yMid, null);
	}

	public void DrawMid(int frame, float xMid, float yMid, RenderTransform transform)
	{
		DrawMid(frame, xMid, yMid, new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f), transform);
	}

	/**
	 * Draws the part rectModifier (fractions of the tile, 0,0,1,1 being all of it) of the frame's tile where
	 * that part lies when the whole tile is drawn around xMid, yMid. Frames outside the map draw nothing.
	 */
	public void DrawMid(int frame, float xMid, float yMid, PhantomRect rectModifier, RenderTransform transform)
	{
		Texture2D tex;
		PhantomRect source;
		if (!GetTile(frame, out tex, out source)) {
			return;
		}
		PhantomRect dest = new PhantomRect(xMid - fDrawWidth / 2.0f + rectModifier.x * fDrawWidth, yMid - fDrawHeight / 2.0f + rectModifier.y * fDrawHeight,
			rectModifier.w * fDrawWidth, rectModifier.h * fDrawHeight);
		source = new PhantomRect(source.x + rectModifier.x * source.w, source.y + rectModifier.y * source.h,
			rectModifier.w * source.w, rectModifier.h * source.h);
		DrawUtils.DrawTexture(tex, dest, source, transform);
	}

	public float GetDrawWidth()
	{
		return fDrawWidth;
	}

	public float GetDrawHeight()
	{
		return fDrawHeight;
	}

	// The texture holding the frame and the frame's rect in it (texture fractions, origin top left)
	protected bool GetTile(int frame, out Texture2D tex, out PhantomRect source)
	{
		tex = null;
		source = new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		if (frame < 0) {
			return false;
		}
		for (int i = 0; i < sheets.Size(); ++i) {
			TileSheet sheet = sheets[i];
			int iTiles = sheet.iTilesPerLine * sheet.iNumLines;
			if (frame < iTiles) {
				int iColumn = frame % sheet.iTilesPerLine;
				int iLine = frame / sheet.iTilesPerLine;
				tex = sheet.texture;
				source = new PhantomRect((iBorderSize + iColumn * (fTileWidth + 2 * iBorderSize)) / sheet.fTextureWidth,
					(iBorderSize + iLine * (fTileHeight + 2 * iBorderSize)) / sheet.fTextureHeight,
					fTileWidth / sheet.fTextureWidth, fTileHeight / sheet.fTextureHeight);
				return true;
			}
			frame -= iTiles;
		}
		return false;
	}
}
