public class AnimatingSymbol
{
	private int startFrame;
	private int endFrame;
	private float fps;
	private PhantomTileMap symbolTileMap;

	//
	// member variables
	//

	private bool isAnimating;
	private float lastUpdateTime;
	private int currentFrame;


	// --------------------------------------------------------------------------
	// Constructor needs a tile map plus data.
	// --------------------------------------------------------------------------

	public AnimatingSymbol(PhantomTileMap symbolTileMapIn, int startFrameIn, int endFrameIn, int holdFrameIn, float fpsIn)
	{
		symbolTileMap = symbolTileMapIn;
		startFrame    = startFrameIn;
		endFrame      = endFrameIn;	
		fps           = fpsIn;

		// setup member variables
		isAnimating     = false;
		currentFrame    = startFrameIn;
		lastUpdateTime  = PhantomUtil.PhantomGetTimeMS();
	}

	//
	// functions called by the symbol class
	//

	// NOTE: goes here because you might not want to call this for each symbol
	public void Update()
	{
		// update the frame number
		if (isAnimating)
		{
			if (PhantomUtil.PhantomGetTimeMS() > (lastUpdateTime + (1000.0f / fps)))
			{
				// setup for the next frame
				lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
				++currentFrame;
				if (currentFrame > endFrame)
				{
					currentFrame = startFrame;
				}
			}
		}
	}

	// needs to restart/reset after playback
	public void DrawMid(float xMid, float yMid, bool animating, RenderTransform transform)
	{
		// draw the proper frame		
		if (animating)
		{
			symbolTileMap.DrawMid(currentFrame, xMid, yMid, transform);
		}
		else
		{
			symbolTileMap.DrawMid(startFrame, xMid, yMid, transform);
		}
	}

	//
	// functions called by the symbol support class
	//

	public void StartAnimating()
	{
		isAnimating = true;
		lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
		currentFrame = startFrame;
	}

	public void StopAnimating()
	{
		isAnimating = false;
		currentFrame = startFrame;
	}
}
