/*
 * Plays a frame range from an animation tile map, falling back to one fixed frame of a static tile
 * map when not animating or when no animation map is given. Every constructor stores the maps and
 * routes timing through SetPlaybackInfo. The shorter constructors default to looping with no
 * delay, hold frame 0 and loopBackToFrame -1, which means restarting at startFrame. After
 * StartAnimating, Update must be called regularly to advance currentFrame by elapsed milliseconds,
 * and the DrawMid overloads then choose which map and frame to draw.
 */
using UnityEngine;

public class AnimatingTileMap
{
	private int staticFrame;
	private int startFrame;
	private int endFrame;
	/// <summary>
	/// Frame shown while loopDelay is waited out between loops.
	/// </summary>
	private int holdFrame;
	/// <summary>
	/// When 0 or more, loops resume at this frame instead of startFrame; -1 disables it.
	/// </summary>
	private int loopBackToFrame;
	private bool bLoops;
	private float fps;

	private PhantomTileMap staticSymbolTileMap;
	private PhantomTileMap animationTileMap;

	//
	// member variables
	//

	private bool isAnimating;
	private float lastUpdateTime;
	/// <summary>
	/// Milliseconds to hold on holdFrame at the end of each loop; 0 loops straight away.
	/// </summary>
	private float loopDelay;
	private int   currentFrame;
	/// <summary>
	/// pausedStartTime marks when the current hold began.
	/// </summary>
	private bool  bPaused;
	private float pausedStartTime;

	//
	// Constructors
	//

	public AnimatingTileMap(PhantomTileMap staticTileMapIn, PhantomTileMap animationTileMapIn, int staticFrameIn, int startFrameIn, int endFrameIn, float fpsIn)
	{
		staticSymbolTileMap = staticTileMapIn;
		animationTileMap    = animationTileMapIn;
		staticFrame         = staticFrameIn;	

		// setup member variables
		isAnimating = false;
		currentFrame = startFrameIn;
		lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
		bPaused = false;
		pausedStartTime = PhantomUtil.PhantomGetTimeMS();
		SetPlaybackInfo(startFrameIn, endFrameIn, fpsIn, true, 0, 0, -1);
	}

	public AnimatingTileMap(PhantomTileMap staticTileMapIn, PhantomTileMap animationTileMapIn, int staticFrameIn, int startFrameIn, int endFrameIn, float fpsIn, bool loops, float fLoopDelay, int holdFrameIn, int loopBackToFrame)
	{
		staticSymbolTileMap = staticTileMapIn;
		animationTileMap    = animationTileMapIn;
		staticFrame         = staticFrameIn;	
		
		// setup member variables
		isAnimating = false;
		currentFrame = startFrameIn;
		lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
		bPaused = false;
		pausedStartTime = PhantomUtil.PhantomGetTimeMS();
		SetPlaybackInfo(startFrameIn, endFrameIn, fpsIn, loops, fLoopDelay, holdFrameIn, loopBackToFrame);
	}

	/// <summary>
	/// The animation-only constructors leave the static map null. Nothing is then drawn while not
	/// animating, and GetWidth and GetHeight return 0.
	/// </summary>
	public AnimatingTileMap(PhantomTileMap animationTileMapIn, int startFrameIn, int endFrameIn, float fpsIn)
	{
		staticSymbolTileMap = null;
		animationTileMap    = animationTileMapIn;
		staticFrame         = 0;	

		// setup member variables
		isAnimating = false;
		currentFrame = startFrameIn;
		lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
		bPaused = false;
		pausedStartTime = PhantomUtil.PhantomGetTimeMS();
		SetPlaybackInfo(startFrameIn, endFrameIn, fpsIn, true, 0, 0, -1);
	}

	public AnimatingTileMap(PhantomTileMap animationTileMapIn, int startFrameIn, int endFrameIn, float fpsIn, bool loops)
	{
		staticSymbolTileMap = null;
		animationTileMap    = animationTileMapIn;
		staticFrame         = 0;	
		
		// setup member variables
		isAnimating = false;
		currentFrame = startFrameIn;
		lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
		bPaused = false;
		pausedStartTime = PhantomUtil.PhantomGetTimeMS();
		SetPlaybackInfo(startFrameIn, endFrameIn, fpsIn, loops, 0, 0, -1);
	}

	public AnimatingTileMap(PhantomTileMap animationTileMapIn, int startFrameIn, int endFrameIn, float fpsIn, bool loops, float fLoopDelay, int holdFrameIn, int loopBackToFrame)
	{
		staticSymbolTileMap = null;
		animationTileMap    = animationTileMapIn;
		staticFrame         = 0;	
		
		// setup member variables
		isAnimating = false;
		currentFrame = startFrameIn;
		lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
		bPaused = false;
		pausedStartTime = PhantomUtil.PhantomGetTimeMS();
		SetPlaybackInfo(startFrameIn, endFrameIn, fpsIn, loops, fLoopDelay, holdFrameIn, loopBackToFrame);
	}

	//
	// functions
	//
	public void Update()
	{
		// update the frame number
		if (IsAnimating())
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			// Steps once per elapsed frame period and advances lastUpdateTime by exactly one
			// period, so late calls catch up without drift. At 20 fps (50 ms), a call 130 ms after
			// the last step runs two steps. The IsAnimating check ends the catch-up once a
			// non-looping run stops.
			while (currentTime > (lastUpdateTime + (1000.0f / fps)) && IsAnimating())
			{
				lastUpdateTime += 1000.0f / fps;
				if (bPaused)
				{
					// check if we should start animating again
					if (PhantomUtil.PhantomGetTimeMS() - pausedStartTime > (loopDelay))
					{
						bPaused = false;
						
						if (loopBackToFrame >= 0)
						{
							currentFrame = loopBackToFrame;
						}
						else
						{
							currentFrame = startFrame;
						}
					}
				}
				else
				{
					// setup for the next frame
					++currentFrame;
					if (currentFrame > endFrame)
					{
						if (bLoops)
						{
							// A positive loopDelay takes precedence at the end of a loop, and
							// loopBackToFrame is applied when the hold ends.
							if (loopDelay > 0)
							{
								currentFrame = holdFrame;
								bPaused = true;
								pausedStartTime = PhantomUtil.PhantomGetTimeMS();
							}
							else if (loopBackToFrame >= 0)
							{
								currentFrame = loopBackToFrame;
							}
							else
							{
								currentFrame = startFrame;
							}
						}
						else
						{
							// Non-looping playback stops on the last frame. Later Updates then do
							// nothing, and the draw calls that read IsAnimating switch to the
							// static frame.
							currentFrame = endFrame;
							isAnimating = false;
						}
					}
				}            
            }

		}
		
	}

	/// <summary>
	/// Draws a caller-chosen frame of the animation map regardless of playback state, or the static
	/// frame when there is no animation map. Only this overload passes rectModifier.
	/// </summary>
	public void DrawMid(float xMid, float yMid, int frame, PhantomRect rectModifier, RenderTransform transform)
	{		
		// NOTE: If we need the RectModifier to work with animations, we can add logic to be consistent with DrawMid()
		if (animationTileMap != null)
		{
			animationTileMap.DrawMid(frame, xMid, yMid, rectModifier, transform);
		}
		else if (staticSymbolTileMap != null)
		{
			staticSymbolTileMap.DrawMid(staticFrame, xMid, yMid, rectModifier, transform);
		}
	}

	// needs to restart/reset after playback
	public void DrawMid(float xMid, float yMid, bool animating, RenderTransform transform)
	{
		// draw the proper frame		
		if (animating)
		{
			if (animationTileMap != null)
			{
				animationTileMap.DrawMid(currentFrame, xMid, yMid, transform);
			}
			else if (staticSymbolTileMap != null)
			{
				staticSymbolTileMap.DrawMid(staticFrame, xMid, yMid, transform);
			}
		}
		else
		{
			// With animating false only the static map is drawn, so an instance without one draws
			// nothing.
			if (staticSymbolTileMap != null)
			{
				staticSymbolTileMap.DrawMid(staticFrame, xMid, yMid, transform);
			}
		}
	}
	
	public void DrawMid(PhantomPoint mid, bool animating, RenderTransform transform)
	{
		DrawMid(mid.x, mid.y, animating, transform);
	}

	/// <summary>
	/// Uses the instance's own playback state to choose between the current animation frame and the
	/// static frame.
	/// </summary>
	public void DrawMid(float xMid, float yMid, RenderTransform transform)
	{
		DrawMid(xMid, yMid, IsAnimating(), transform);
	}
	
	public void DrawMid(PhantomPoint mid, RenderTransform transform)
	{
		DrawMid(mid.x, mid.y, IsAnimating(), transform);
	}

	/// <summary>
	/// Does nothing without an animation map, so such an instance never reports IsAnimating.
	/// Otherwise it restarts from startFrame and resets timing, so the first step comes one frame
	/// period later.
	/// </summary>
	public void StartAnimating()
	{
		if (animationTileMap != null)
		{
			isAnimating = true;
			lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
			currentFrame = startFrame;
		}
	}

	public void StopAnimating()
	{
		// Clearing bPaused means a later start plays at once instead of finishing an old hold.
		bPaused = false;
		isAnimating = false;
		currentFrame = startFrame;
	}
	
	/// <summary>
	/// Takes effect on the next Update; currentFrame is not moved into the new range here.
	/// </summary>
	public void SetPlaybackInfo(int startFrameIn, int endFrameIn, float fpsIn, bool loops, float fLoopDelay, int holdFrameIn, int loopBackToFrame)
	{
		startFrame    = startFrameIn;
		endFrame      = endFrameIn;	
		fps           = fpsIn;
		bLoops        = loops;
		loopDelay     = fLoopDelay;
		holdFrame     = holdFrameIn;
		this.loopBackToFrame = loopBackToFrame;
	}

	/// <summary>
	/// Size comes only from the static map and is 0 when there is none.
	/// </summary>
	public float GetWidth()
	{
		if (staticSymbolTileMap != null)
		{
			return staticSymbolTileMap.GetDrawWidth();
		}
		return 0;
	}

	public float GetHeight()
	{
		if (staticSymbolTileMap != null)
		{
			return staticSymbolTileMap.GetDrawHeight();
		}
		return 0;
	}

	//
	// getters/setters
	//
	public bool IsAnimating()
	{
		return isAnimating;
	}
	
	public int GetCurrentFrame()
	{
		return currentFrame;
	}
	
	public void SetStaticFrame(int staticFrameIn)
	{
		staticFrame = staticFrameIn;
	}

	public void SetCurrentFrame(int index)
	{
		currentFrame = index;
	}

	public void SetLoopFlag(bool bLoops)
	{
		this.bLoops = bLoops;
	}

	public bool Loops()
	{
		return bLoops;
	}
}
