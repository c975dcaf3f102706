using UnityEngine;

/// <summary>
/// This class will represent our font asset. It will point to a texture and will contain info on where to find each character in the 
/// texture space [0..1]
/// </summary>
public class PhantomFont {
	
	private PhantomArrayList<PhantomFontWidthInfo> fontWidths;
	private Texture2D fontTexture;
	
	// Default font screen dimensions
	private float fontPixelsPerScreenWidth = 1024.0f;
	private float fontPixelsPerScreenHeight = 768.0f;
	
	// For the Tilemap Font ONLY
	int gridWidth;
	int charsPerLine;
	int charHeight;
	bool bUseTileMapFont;
	int xOverlap;
	int yOverlap;
	
	//Texture Width/Height in pixels
	float texW;
	float texH;
	
	
	public PhantomFont(Texture2D tex, float textureWidth, float textureHeight) {
		fontTexture = tex;
		fontWidths = new PhantomArrayList<PhantomFontWidthInfo>();
		bUseTileMapFont = false;
		this.xOverlap = 0;
		this.yOverlap = 0;
		this.texW = textureWidth;
		this.texH = textureHeight;
	}
	
	public PhantomFont(Texture2D tex, int gridWidth, int charHeight, int charsPerLine, float textureWidth, float textureHeight) {
		this.fontTexture = tex;
		this.gridWidth = gridWidth;
		this.charHeight = charHeight;
		this.charsPerLine = charsPerLine;
		fontWidths = new PhantomArrayList<PhantomFontWidthInfo>();
		bUseTileMapFont = true;
		this.xOverlap = 0;
		this.xOverlap = 0;
		this.texW = textureWidth;
		this.texH = textureHeight;
	}
	
	public void AddStandardAsciiCharacters(int[] widths, int count) {
		if (256 != count) {
			Debug.LogWarning("The number of characters passed to AddStandardAsciiCharacters() was not 256!");
		}
		
		//Add all the passed characters
		for (int i = 0; i < count; ++i) {
			PhantomFontWidthInfo wInfo = new PhantomFontWidthInfo((char)i, widths[i]);
			fontWidths.Add(wInfo);	
		}
	}
	
	public void AddCharacter(char letter, PhantomRect uvRect) {
		if (bUseTileMapFont) {
			Debug.Log("Warning: calling AddCharacter with a uvRect for a TileMap font.");
		}
		
		PhantomFontWidthInfo newWidthInfo = new PhantomFontWidthInfo(letter, uvRect);
		fontWidths.Add(newWidthInfo);
	}
	
	public void AddCharacter(char letter, int width) {
		if (!bUseTileMapFont) {
			Debug.Log("Warning: calling AddCharacter with an int width for a non-TileMap font");
		}
		
		PhantomFontWidthInfo newWidthInfo = new PhantomFontWidthInfo(letter, width);
		fontWidths.Add(newWidthInfo);
	}
	
	/// <summary>
	/// Gets the width of the character specified in texture pixels.
	/// </summary>
	public int GetCharacterWidth(char letter) {
		PhantomFontWidthInfo widthInfo;
		for (int i = 0; i < fontWidths.Size(); ++i) {
			widthInfo = fontWidths[i];
			if (widthInfo.letter == letter) {
				if (bUseTileMapFont) {
					return widthInfo.width;
				}
				else {
					return (int)(widthInfo.uvRect.w * texW);
				}
			}
		}
		//If we reach this far, we couldn't find a width info for that character.  Just return 0
		return 0;
	}
	
	public int GetCharacterHeight() {
		// The TileMap font specifies the height explicitly
		if (bUseTileMapFont) {
			return charHeight;
		}
		
		// Otherwise return the UVRect associated with the first character
		if (fontWidths.Size () > 0) {
			return (int)(fontWidths[0].uvRect.h * texH);
		}
		else {
			return 0;
		}
	}
	
	/// <summary>
	/// Gets the UVRect for the specified character.  The rect returned is based in texture space where 
	/// x,y is the upper lefthand corner and w and h are the width and height in texture units.
	/// </summary>
	public PhantomRect GetCharUVRect(char letter) {
		int i;
		PhantomFontWidthInfo widthInfo;
		int index = -1;
		float characterWidth = 0;
		int startY = 0;
		float startX = 0;
		//Get our index in the array
		for (i = 0; i < fontWidths.Size(); ++i) {
			widthInfo = fontWidths[i];
			if (widthInfo.letter == letter) {
				index = i;
				characterWidth = widthInfo.width;
				break;
			}
		}
		
		//If we didn't find our character, just return some bogus UVRect info.
		if (index == -1) {
			return new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f);
		}
		else {
			if (bUseTileMapFont) {
				startX = index % charsPerLine;
				startX = startX * gridWidth;
				startY = index / charsPerLine;
				return new PhantomRect(startX/texW, (startY * (charHeight/texH)), (characterWidth/texW), (charHeight/texH));
			}
			else {
				return ((PhantomFontWidthInfo)fontWidths[index]).uvRect;
			}
		}
	}
	
	/// <summary>
	/// Gets a reference to the font texture that this font uses to draw.
	/// </summary>
	public Texture2D GetFontTexture() {
		return fontTexture;	
	}
	
	/// <summary>
	/// Sets the actual screen width and height that this font assumes.  The default is [1024.0,768.0]
	/// </summary>
	public void SetPixelPerScreenDimensions(float w, float h) {
		fontPixelsPerScreenWidth = w;
		fontPixelsPerScreenHeight = h;
	}

	/// <summary>
	/// Gets the assumed screen pixels per screen width.
	/// </summary>
	public float GetPixelsPerScreenWidth() {
		return fontPixelsPerScreenWidth;	
	}
	
	/// <summary>
	/// Gets the assumed screen pixels per screen height.
	/// </summary>
	public float GetPixelsPerScreenHeight() {
		return fontPixelsPerScreenHeight;	
	}

	//Sets the x and y overlap for this font.  By default,
	//all characters will be spaced over by the given x and y
	//overlap
	public void SetOverlap(int x, int y) {
		this.xOverlap = x;
		this.yOverlap = y;
	}
	
	public int GetXOverlap() {
		return this.xOverlap;
	}

	public int GetYOverlap() {
		return this.yOverlap;
	}
	
}

/// <summary>
/// This simple data class holds a char letter for the font, its pixel width, and its UV Rect.
/// </summary>
public class PhantomFontWidthInfo {
	public char letter;
	public int width;
	public PhantomRect uvRect;
	
	
	public PhantomFontWidthInfo(char letter, int width) {
		this.letter = letter;
		this.width = width;
	}
	
	public PhantomFontWidthInfo(char letter, PhantomRect uvRect) {
		this.letter = letter;
		this.uvRect = uvRect;
	}
}
