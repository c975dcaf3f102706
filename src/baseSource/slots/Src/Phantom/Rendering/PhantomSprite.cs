using UnityEngine;

/**
 * Something drawn around a mid position: a tile of a tile map, the current frame of an AnimatingTileMap, or a
 * text in a PhantomFont. It has a fade level (its alpha), a current tile, x/y scale and, for text, a colour and
 * orientation. Actions queued to start at a given time (ms, as PhantomUtil.PhantomGetTimeMS) change it over
 * their duration when Update runs.
 */
public class PhantomSprite
{
	protected class QueuedAction
	{
		public PhantomSpriteQueuedActionTypes eType;
		public float fStartTime;
		public float fDuration;
		public bool bStarted;
		// FADE: from the fade level when it starts to fTarget
		public float fFrom;
		public float fTarget;
		// MOVE: from the position when it starts by delta
		public PhantomPoint from;
		public PhantomPoint delta;
		// TILE_MAP_ANIMATION: iStartTile to iEndTile, fFps tiles a second
		public int iStartTile;
		public int iEndTile;
		public float fFps;
	}

	protected PhantomTileMap tileMap;
	protected AnimatingTileMap animatingTileMap;
	protected PhantomText text;

	protected PhantomPoint midPosition;
	protected float fFadeLevel;
	protected int iCurrentTile;
	protected float fXScale;
	protected float fYScale;

	protected PhantomArrayList<QueuedAction> actions;

	public PhantomSprite(PhantomTileMap tileMap)
	{
		Init();
		this.tileMap = tileMap;
	}

	public PhantomSprite(AnimatingTileMap anim)
	{
		Init();
		animatingTileMap = anim;
	}

	public PhantomSprite(string text, PhantomFont font)
	{
		Init();
		this.text = new PhantomText(font);
		this.text.SetText(text);
	}

	private void Init()
	{
		midPosition = new PhantomPoint(0.0f, 0.0f);
		fFadeLevel = 1.0f;
		iCurrentTile = 0;
		fXScale = 1.0f;
		fYScale = 1.0f;
		actions = new PhantomArrayList<QueuedAction>();
	}

	// Runs the queued actions whose start time has come; finished ones leave their end values and the queue
	public void Update()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		int i = 0;
		while (i < actions.Size()) {
			QueuedAction action = actions[i];
			if (fNow < action.fStartTime) {
				++i;
				continue;
			}
			if (!action.bStarted) {
				action.bStarted = true;
				action.fFrom = fFadeLevel;
				action.from = midPosition;
			}
			float fDone = action.fDuration > 0.0f ? (fNow - action.fStartTime) / action.fDuration : 1.0f;
			if (fDone > 1.0f) {
				fDone = 1.0f;
			}
			switch (action.eType) {
			case PhantomSpriteQueuedActionTypes.FADE:
				fFadeLevel = action.fFrom + (action.fTarget - action.fFrom) * fDone;
				break;
			case PhantomSpriteQueuedActionTypes.MOVE:
				SetMidPosition(action.from.x + action.delta.x * fDone, action.from.y + action.delta.y * fDone);
				break;
			case PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION:
				int iTile = action.iStartTile + (int)((fNow - action.fStartTime) * action.fFps / 1000.0f);
				SetCurrentTile(iTile > action.iEndTile ? action.iEndTile : iTile);
				break;
			}
			if (fDone >= 1.0f) {
				actions.RemoveAt(i);
			}
			else {
				++i;
			}
		}
	}

	// Draws nothing while fully faded out
	public void Draw()
	{
		if (fFadeLevel <= 0.0f) {
			return;
		}
		RenderTransform transform = new RenderTransform();
		transform.color.a = fFadeLevel;
		transform.xScale = fXScale;
		transform.yScale = fYScale;
		if (tileMap != null) {
			tileMap.DrawMid(iCurrentTile, midPosition.x, midPosition.y, transform);
		}
		else if (animatingTileMap != null) {
			animatingTileMap.DrawMid(midPosition, transform);
		}
		else if (text != null) {
			text.Draw(transform);
		}
	}

	public bool ActionsComplete()
	{
		return actions.Size() == 0;
	}

	public PhantomPoint GetMidPosition()
	{
		return midPosition;
	}

	public void SetMidPosition(PhantomPoint p)
	{
		SetMidPosition(p.x, p.y);
	}

	public void SetMidPosition(float x, float y)
	{
		midPosition = new PhantomPoint(x, y);
		if (text != null) {
			text.SetAnchorPosition(midPosition);
		}
	}

	public void SetFadeLevel(float fade)
	{
		fFadeLevel = fade;
	}

	public void SetCurrentTile(int tile)
	{
		iCurrentTile = tile;
	}

	public void SetText(string text)
	{
		if (this.text != null) {
			this.text.SetText(text);
		}
	}

	public void SetTextColor(PhantomColor color)
	{
		if (text != null) {
			text.SetColor(color);
		}
	}

	// PhantomText.PHANTOM_TEXT_ALIGN_* flags; a direction without a flag keeps its alignment
	public void SetTextOrientation(int flags)
	{
		if (text == null) {
			return;
		}
		if ((flags & PhantomText.PHANTOM_TEXT_ALIGN_LEFT) != 0) {
			text.SetLeftAligned();
		}
		if ((flags & PhantomText.PHANTOM_TEXT_ALIGN_CENTER) != 0) {
			text.SetCenterAligned();
		}
		if ((flags & PhantomText.PHANTOM_TEXT_ALIGN_RIGHT) != 0) {
			text.SetRightAligned();
		}
		if ((flags & PhantomText.PHANTOM_TEXT_ALIGN_TOP) != 0) {
			text.SetTopAligned();
		}
		if ((flags & PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE) != 0) {
			text.SetMiddleAligned();
		}
		if ((flags & PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM) != 0) {
			text.SetBottomAligned();
		}
	}

	public void SetXScale(float s)
	{
		fXScale = s;
	}

	public void SetYScale(float s)
	{
		fYScale = s;
	}

	// Fades from the fade level at startTime to targetFade over duration ms
	public void QueueFade(float startTime, float targetFade, float duration)
	{
		QueuedAction action = NewAction(PhantomSpriteQueuedActionTypes.FADE, startTime, duration);
		action.fTarget = targetFade;
	}

	// Moves by delta (screen fractions) over duration ms from where the sprite is at startTime
	public void QueueMove(float startTime, PhantomPoint delta, float duration)
	{
		QueuedAction action = NewAction(PhantomSpriteQueuedActionTypes.MOVE, startTime, duration);
		action.delta = delta;
	}

	// Shows the tiles startTile to endTile in turn, fps a second; the last one stays
	public void QueueTileMapAnimation(float startTime, int startTile, int endTile, float fps)
	{
		QueuedAction action = NewAction(PhantomSpriteQueuedActionTypes.TILE_MAP_ANIMATION, startTime, (endTile - startTile + 1) * 1000.0f / fps);
		action.iStartTile = startTile;
		action.iEndTile = endTile;
		action.fFps = fps;
	}

	private QueuedAction NewAction(PhantomSpriteQueuedActionTypes eType, float fStartTime, float fDuration)
	{
		QueuedAction action = new QueuedAction();
		action.eType = eType;
		action.fStartTime = fStartTime;
		action.fDuration = fDuration;
		actions.Add(action);
		return action;
	}
}
