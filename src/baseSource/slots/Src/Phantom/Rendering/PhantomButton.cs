using UnityEngine;

/**
 * A button of the slot case. The case art shows the button at rest; the button texture gives the look with the
 * mouse over it and while pressed (UV rects of that texture), drawn into the draw rect. A press inside the hit
 * rect that is released inside it calls the handler. Disabled, it neither answers nor draws.
 */
public class PhantomButton
{
	public delegate void HandleButtonEvent(ButtonEvent e);

	public HandleButtonEvent buttonEventHandler;


	protected PhantomRect drawRect;
	protected PhantomRect hitRect;
	protected PhantomTexture texture;
	protected PhantomRect mouseOverUVRect;
	protected PhantomRect onClickUVRect;
	protected bool bEnabled;
	protected bool bPressed;
	protected bool bMouseOver;

	protected PhantomSample pPressSound;
	protected PhantomSample pReleaseSound;
	protected PhantomSample pMouseOverSound;

	public PhantomButton(PhantomRect drawRect, PhantomRect hitRect, PhantomTexture texture, PhantomRect mouseOverUVRect, PhantomRect onClickUVRect)
	{
		this.drawRect = drawRect;
		this.hitRect = hitRect;
		this.texture = texture;
		this.mouseOverUVRect = mouseOverUVRect;
		this.onClickUVRect = onClickUVRect;
		bEnabled = true;
		bPressed = false;
		bMouseOver = false;
	}

	// Names of the sounds played on press, release and when the mouse comes over the button ("" for none)
	public void SetEventSounds(string pressSound, string releaseSound, string mouseOverSound)
	{
		pPressSound = LoadSound(pressSound);
		pReleaseSound = LoadSound(releaseSound);
		pMouseOverSound = LoadSound(mouseOverSound);
	}

	public void SetEnabled(bool enabled)
	{
		bEnabled = enabled;
		if (!enabled) {
			bPressed = false;
			bMouseOver = false;
		}
	}

	// Follows the mouse (screen fractions) and the left button
	public void Update()
	{
		if (!bEnabled) {
			return;
		}
		PhantomPoint mouse = PhantomUtil.GetCurrentMouseCoord();
		bool bInside = PhantomUtil.IsPointInRect(mouse, hitRect);

		// a touch lands with the button already down: only a mouse moving over it sounds
		if (bInside && !bMouseOver && !Input.GetMouseButton(0)) {
			PlaySound(pMouseOverSound);
		}
		bMouseOver = bInside;

		if (Input.GetMouseButtonDown(0) && bInside) {
			bPressed = true;
			PlaySound(pPressSound);
		}
		if (Input.GetMouseButtonUp(0)) {
			bool bWasPressed = bPressed;
			bPressed = false;
			if (bWasPressed && bInside) {
				PlaySound(pReleaseSound);
				if (buttonEventHandler != null) {
					ButtonEvent e = new ButtonEvent();
					e.p = mouse;
					buttonEventHandler(e);
				}
			}
		}
	}

	// Shows the pressed look while held inside, the mouse-over look while the mouse is over it
	public void Draw()
	{
		if (!bEnabled || texture == null) {
			return;
		}
		if (bPressed && bMouseOver) {
			texture.DrawUVRect(drawRect, onClickUVRect, null);
		}
		else if (bMouseOver) {
			texture.DrawUVRect(drawRect, mouseOverUVRect, null);
		}
	}

	private static PhantomSample LoadSound(string name)
	{
		if (name == null || name.Length == 0) {
			return null;
		}
		PhantomSample sample = new PhantomSample();
		sample.LoadSound(name);
		return sample;
	}

	private static void PlaySound(PhantomSample sample)
	{
		if (sample != null) {
			sample.Play();
		}
	}
}
