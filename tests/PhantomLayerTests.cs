/*
 * Runs the Phantom drawing, animation, particle and sound classes inside the engine's player loop
 * and checks each frame's recorded draws, given in screen pixels of 1024x768. Run starts a fresh
 * loop, routes output lines into the list, clears the static clip rect and stretch mode in
 * DrawUtils, and adds a Runner whose Update calls the test's lambda, then runs one frame. Tests
 * then move time with Wait and Frame and inspect LastFrameDraws or the output. Phantom positions
 * and sizes are fractions of the screen, so 0.1 wide is 102.4 px and 0.1 high is 76.8 px.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The Phantom drawing and sound layer on the stand-in engine: time runs through the player loop, what a frame
// draws is read from its recorded draws (screen pixels, 1024x768).
public class PhantomLayerTests
{
	// A scene object whose Update runs the test's updating and drawing, as a game's Update does
	public class Runner : MonoBehaviour
	{
		/// <summary>
		/// Called every frame with no null check, so it must be set before the first frame runs, as
		/// Run does.
		/// </summary>
		public Action onUpdate;

		public void Update()
		{
			onUpdate();
		}
	}

	List<string> output = new List<string>();

	Runner Run(Action onUpdate)
	{
		PlayerLoop.Reset();
		PlayerLoop.Output = output.Add;
		// DrawUtils keeps the clip and stretch mode in static state; without clearing them here a
		// clip left by an earlier test would trim or drop this test's draws.
		DrawUtils.UnSetClipRect();
		DrawUtils.SetStretchMode(StretchMode.NONE);
		Runner runner = new GameObject("runner").AddComponent<Runner>();
		runner.onUpdate = onUpdate;
		// One frame runs before returning, so the first frame's draws are already recorded when
		// the test starts asserting.
		PlayerLoop.Frame();
		return runner;
	}

	/// <summary>
	/// Matches by texture name, which is why each test names its Texture2D.
	/// </summary>
	static List<DrawRecord> Draws(string texture)
	{
		return PlayerLoop.LastFrameDraws.FindAll(d => d.texture == texture);
	}

	/// <summary>
	/// A tolerance of 0.01 on each component absorbs float error from the fraction-to-pixel
	/// conversion.
	/// </summary>
	static void AssertRect(Rect r, float x, float y, float w, float h)
	{
		Assert.True(Math.Abs(r.x - x) < 0.01f && Math.Abs(r.y - y) < 0.01f && Math.Abs(r.width - w) < 0.01f && Math.Abs(r.height - h) < 0.01f,
			"expected " + new Rect(x, y, w, h) + " got " + r);
	}

	[Fact]
	public void TextDrawsOneGlyphPerLetterFromTheFontAtItsAlignment()
	{
		PhantomFont font = new PhantomFont(new Texture2D(512, 512) { name = "font" }, 32, 32, 16, 512, 512);
		font.AddCharacter('A', 20);
		font.AddCharacter('B', 10);
		PhantomText text = new PhantomText(font);
		text.SetText("AB");
		text.SetAnchorPosition(new PhantomPoint(0.5f, 0.5f));
		text.SetColor(new PhantomColor(1, 0, 0, 1));
		RenderTransform half = new RenderTransform();
		half.color.a = 0.5f;
		// The transform's alpha of 0.5 multiplies the text colour's alpha of 1, giving the 0.5
		// alpha checked below.
		Run(() => text.Draw(half));

		// centre and middle unless told otherwise: 30 px wide, 32 px high around the anchor (512, 384)
		List<DrawRecord> glyphs = Draws("font");
		// 'A' is 20 px wide and 'B' 10 px, so the line is 30 px: centred on x 512 it starts at 497
		// and 'B' follows at 517; 32 px high centred on 384 puts the top at 368.
		Assert.Equal(2, glyphs.Count);
		AssertRect(glyphs[0].rect, 497, 368, 20, 32);
		AssertRect(glyphs[0].source, 0, 0, 20 / 512f, 32 / 512f);
		AssertRect(glyphs[1].rect, 517, 368, 10, 32);
		// Glyph cells lie 32 px apart in the font texture whatever the glyph width, so 'B' is read
		// from x 32/512 with its own width of 10/512.
		AssertRect(glyphs[1].source, 32 / 512f, 0, 10 / 512f, 32 / 512f);
		Assert.Equal(new Color(1, 0, 0, 0.5f).ToString(), glyphs[0].color.ToString());

		text.SetLeftAligned();
		text.SetTopAligned();
		PlayerLoop.Frame();
		AssertRect(Draws("font")[0].rect, 512, 384, 20, 32);

		text.SetRightAligned();
		text.SetBottomAligned();
		PlayerLoop.Frame();
		// Right and bottom alignment put the line's end on the anchor: 512 − 30 = 482 and 384 − 32
		// = 352.
		AssertRect(Draws("font")[0].rect, 482, 352, 20, 32);
		AssertRect(Draws("font")[1].rect, 502, 352, 10, 32);
	}

	[Fact]
	public void ButtonAnswersAClickReleasedInsideItsHitRectOnlyWhileEnabled()
	{
		PhantomRect rect = new PhantomRect(0.1f, 0.1f, 0.2f, 0.1f);
		PhantomButton button = new PhantomButton(rect, rect, new PhantomTexture(new Texture2D(512, 512) { name = "caseButtons" }, 512, 512),
			new PhantomRect(0, 0, 0.5f, 0.25f), new PhantomRect(0.5f, 0, 0.5f, 0.25f));
		button.SetEventSounds("SlotButtonPress", "SlotButtonRelease", "MouseOver");
		List<ButtonEvent> events = new List<ButtonEvent>();
		button.buttonEventHandler = new PhantomButton.HandleButtonEvent(e => events.Add(e));
		bool bEnabled = true;
		// SetEnabled reads bEnabled every frame, so changing the local takes effect at the next
		// frame.
		Run(() => { button.SetEnabled(bEnabled); button.Update(); button.Draw(); });
		Assert.Empty(Draws("caseButtons"));

		// The hit rect covers x 102.4 to 307.2 and y 76.8 to 153.6 in pixels, so (600, 400) is
		// outside and raises no event.
		PlayerLoop.Click(600, 400);
		Assert.Empty(events);

		PlayerLoop.Click(200, 100);
		Assert.Single(events);
		// The event carries the click point as a screen fraction, 200 / 1024.
		Assert.True(Math.Abs(events[0].p.x - 200 / 1024f) < 0.001f);
		Assert.Contains("[sound] SlotButtonPress plays SlotButtonPress", output);
		Assert.Contains("[sound] SlotButtonRelease plays SlotButtonRelease", output);
		// the mouse stays over it: the mouse-over look is drawn into the draw rect
		DrawRecord look = Assert.Single(Draws("caseButtons"));
		AssertRect(look.rect, 102.4f, 76.8f, 204.8f, 76.8f);
		AssertRect(look.source, 0, 0, 0.5f, 0.25f);

		bEnabled = false;
		// Disabled, the same click inside the rect raises nothing and the button draws nothing.
		PlayerLoop.Click(200, 100);
		Assert.Single(events);
		Assert.Empty(Draws("caseButtons"));
	}

	[Fact]
	public void SpriteQueuedActionsReachTheirEndValuesAtTheirEndTime()
	{
		// A 256x256 sheet of 64 px tiles is a 4x4 grid, so each source cell is 0.25 by 0.25; the
		// sprite is drawn 0.1 by 0.1 of the screen, 102.4 by 76.8 px.
		PhantomTileMap map = new PhantomTileMap(new Texture2D(256, 256) { name = "tiles" }, 0.1f, 0.1f, 64, 64, 4, 4, 0, 256, 256);
		PhantomSprite sprite = new PhantomSprite(map);
		sprite.SetMidPosition(0.5f, 0.5f);
		sprite.SetFadeLevel(0);
		Run(() => { sprite.Update(); sprite.Draw(); });
		Assert.Empty(Draws("tiles"));

		float now = PhantomUtil.PhantomGetTimeMS();
		// Fade and move start now, the animation 100 ms later; the fade ends at 250 ms and the
		// move at 500 ms, so at 200 ms both are under way.
		sprite.QueueFade(now, 1, 250);
		sprite.QueueMove(now, new PhantomPoint(0.2f, 0), 500);
		sprite.QueueTileMapAnimation(now + 100, 2, 5, 10);
		PlayerLoop.Wait(0.2f);
		DrawRecord d = Draws("tiles")[0];
		Assert.InRange(d.color.a, 0.5f, 0.9f);
		Assert.InRange(d.rect.x, 0.5f * 1024 - 51.2f + 1, 0.7f * 1024 - 51.2f - 1);
		// Frame n of the 4-wide grid is column n % 4 and row n / 4: frame 2 reads from (0.5, 0).
		AssertRect(d.source, 0.5f, 0, 0.25f, 0.25f);

		PlayerLoop.Wait(0.27f);
		d = Draws("tiles")[0];
		Assert.Equal(1, d.color.a);
		// At 470 ms the fade is done and frame 5 shows from (0.25, 0.25), but the move has 30 ms
		// left, so the actions are not yet complete.
		AssertRect(d.source, 0.25f, 0.25f, 0.25f, 0.25f);
		Assert.False(sprite.ActionsComplete());

		PlayerLoop.Wait(0.07f);
		Assert.True(sprite.ActionsComplete());
		// The mid point ends 0.2 further right: 0.7 × 1024 − 51.2 = 665.6, with y 384 − 38.4.
		AssertRect(Draws("tiles")[0].rect, 0.7f * 1024 - 51.2f, 384 - 38.4f, 102.4f, 76.8f);
		Assert.Equal(0.7f, sprite.GetMidPosition().x, 4);
	}

	[Fact]
	public void TileMapFramesRunAcrossItsTexturesInOrder()
	{
		// The first sheet holds 8x2 frames and the second 4x1, so frames 0 to 15 come from the
		// first, 16 to 19 from the second and 20 has no tile.
		PhantomTileMap map = new PhantomTileMap(new Texture2D(1024, 256) { name = "first" }, 0.16f, 0.2f, 126, 126, 8, 2, 1, 1024, 256);
		map.AddTexture(new Texture2D(512, 128) { name = "second" }, 4, 1, 512, 128);
		int frame = 9;
		Run(() => map.DrawMid(frame, 0.5f, 0.5f));
		DrawRecord d = Assert.Single(PlayerLoop.LastFrameDraws);
		Assert.Equal("first", d.texture);
		AssertRect(d.rect, 512 - 81.92f, 384 - 76.8f, 163.84f, 153.6f);
		// Frame 9 is column 1, row 1; with 128 px between tiles and a 1 px offset its source
		// starts at 1 + 128 = 129 px on both axes.
		AssertRect(d.source, 129 / 1024f, 129 / 256f, 126 / 1024f, 126 / 256f);

		frame = 17;
		PlayerLoop.Frame();
		d = Assert.Single(PlayerLoop.LastFrameDraws);
		Assert.Equal("second", d.texture);
		AssertRect(d.source, 129 / 512f, 1 / 128f, 126 / 512f, 126 / 128f);

		frame = 20;
		PlayerLoop.Frame();
		Assert.Empty(PlayerLoop.LastFrameDraws);
	}

	[Fact]
	public void ClipRectTrimsDestinationAndSourceAlikeAndDropsWhatLiesOutside()
	{
		// 200 x 100 given in pixels; the flip takes the trimmed part from the other side of the texture
		PhantomTexture texture = new PhantomTexture(new Texture2D(200, 100) { name = "pic" }, 200, 100);
		RenderTransform flipped = new RenderTransform();
		flipped.horizFlip = true;
		RenderTransform turned = new RenderTransform();
		turned.rotate = 90;
		bool bClip = true;
		Run(() => {
			if (bClip)
				DrawUtils.SetClipRect(new PhantomRect(0.5f, 0, 0.5f, 1));
			texture.DrawMid(0.5f, 0.5f, null);
			texture.DrawMid(new PhantomPoint(0.5f, 0.5f), flipped);
			texture.DrawMid(0.1f, 0.5f, turned);
			DrawUtils.UnSetClipRect();
		});
		List<DrawRecord> draws = Draws("pic");
		// The turned copy is centred at x 102.4, wholly left of the clip, so it is dropped and two
		// draws remain.
		Assert.Equal(2, draws.Count);
		// Unclipped, the 200x100 texture centred on the screen spans x 412 to 612; the clip keeps
		// 512 to 612 and the right half of the source.
		AssertRect(draws[0].rect, 512, 334, 100, 100);
		AssertRect(draws[0].source, 0.5f, 0, 0.5f, 1);
		AssertRect(draws[1].rect, 512, 334, 100, 100);
		AssertRect(draws[1].source, 0.5f, 0, -0.5f, 1);

		bClip = false;
		PlayerLoop.Frame();
		draws = Draws("pic");
		Assert.Equal(3, draws.Count);
		AssertRect(draws[0].rect, 412, 334, 200, 100);
		// turned clockwise around its middle (102.4, 384): the top left corner lands at (152.4, 284)
		Assert.Equal(90, draws[2].rotation, 3);
		AssertRect(draws[2].rect, 152.4f, 284, 200, 100);

		// the top cell of a two-cell sheet with its lower half clipped off: the top quarter of the sheet is drawn
		Texture2D sheet = new Texture2D(100, 200) { name = "sheet" };
		Run(() => {
			DrawUtils.SetClipRect(new PhantomRect(0, 0, 1, 0.5f));
			// The destination spans 0.25 to 0.75 of the screen height and the clip keeps only the
			// upper half, so half of the source cell (0 to 0.5) remains: 0 to 0.25.
			DrawUtils.DrawTexture(sheet, new PhantomRect(0, 0.25f, 0.5f, 0.5f), new PhantomRect(0, 0, 1, 0.5f), null);
			DrawUtils.UnSetClipRect();
		});
		AssertRect(Assert.Single(Draws("sheet")).source, 0, 0, 1, 0.25f);
	}

	[Fact]
	public void ParticlesAreEmittedOverTimeMoveAndRetireAfterTheirLifetime()
	{
		PhantomParticleSystem stars = null;
		// The factory needs the runner, which exists only after Run, so the lambda skips updating
		// until stars is assigned.
		Runner runner = Run(() => { if (stars != null) { stars.Update(); stars.Draw(); } });
		stars = new ParticleSystemFactory(runner).CreateStarParticleSystem();
		PlayerLoop.Frame();
		Assert.Empty(Draws("Particles/CelebrationStars"));

		stars.Start();
		PlayerLoop.Wait(0.3f);
		int early = Draws("Particles/CelebrationStars").Count;
		Rect first = Draws("Particles/CelebrationStars")[0].rect;
		PlayerLoop.Wait(0.3f);
		Assert.True(Draws("Particles/CelebrationStars").Count > early);
		// The first particle's rect changes between the two samples, showing that particles move.
		Assert.NotEqual(first.ToString(), Draws("Particles/CelebrationStars")[0].rect.ToString());
		Assert.NotNull(GameObject.Find("CelebrationStarsParticle"));

		// emitting stops after 1 s, the last particle lives at most 1.3 s
		PlayerLoop.Wait(1.8f);
		// 0.3 + 0.3 + 1.8 = 2.4 s since Start, past the 1 s of emitting plus the 1.3 s that the
		// last particle can live.
		Assert.Empty(Draws("Particles/CelebrationStars"));
		Assert.Null(GameObject.Find("CelebrationStarsParticle"));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AWavyParticleIsPlacedOnItsWave()
	{
		Run(() => { });
		GameObject go = new GameObject("wavy");
		go.AddComponent<MeshFilter>();
		PhantomUnityParticle particle = go.AddComponent<PhantomUnityParticle>();
		particle.createTime = PhantomUtil.PhantomGetTimeMS();
		particle.lifetime = 10000f;
		particle.initialPosition = new PhantomPoint(0.5f, 0.5f);
		particle.width = particle.height = 0.1f;
		particle.startScale = particle.endScale = particle.startFade = particle.endFade = 1f;
		particle.bWavy = true;
		particle.amplitude = 0.1f;
		particle.period = 1000f;
		// still, a quarter period on: the top of the wave, 0.1 of the screen (76.8 world units) below the middle
		PlayerLoop.Wait(0.25f);
		// World y runs opposite to screen y here, so a point below the middle has a negative y;
		// the range allows for frame timing.
		Assert.InRange(go.transform.position.y, -77f, -74f);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void CounterLoopPlaysItsStingerOnTheNextBeatAndFadesTheLoopOut()
	{
		SlotCounterLoop counter = new SlotCounterLoop();
		Run(() => counter.Update());
		// After Stop, the stinger waits for the next beat of the loop.
		counter.Start("CounterLoop", "CounterStinger", 125);
		AudioSource loop = GameObject.Find("CounterLoop").GetComponent<AudioSource>();
		Assert.True(loop.isPlaying && loop.loop);

		PlayerLoop.Wait(0.3f);
		counter.Stop();
		PlayerLoop.Wait(0.05f);
		// Stopped at 0.3 s, the stinger has not played 50 ms later but has by 150 ms, so it waits
		// for the beat instead of playing at once.
		Assert.DoesNotContain("[sound] CounterStinger plays CounterStinger", output);
		PlayerLoop.Wait(0.1f);
		Assert.Contains("[sound] CounterStinger plays CounterStinger", output);
		Assert.Equal(1, loop.volume);

		PlayerLoop.Wait(0.1f);
		Assert.True(loop.isPlaying);
		// Only after the stinger does the loop fade: part way down after 0.1 s, stopped after
		// another 0.1 s.
		Assert.InRange(loop.volume, 0.1f, 0.9f);
		PlayerLoop.Wait(0.1f);
		Assert.False(loop.isPlaying);
	}

	[Fact]
	public void AnimatingTileMapStepsThroughItsFramesAndStopsAtTheEnd()
	{
		PhantomTileMap map = new PhantomTileMap(new Texture2D(256, 64) { name = "anim" }, 0.1f, 0.1f, 64, 64, 4, 1, 0, 256, 64);
		// Four frames, 0 to 3, in one row, so frame n reads from x n × 0.25; the false argument
		// makes it stop at the last frame.
		AnimatingTileMap anim = new AnimatingTileMap(map, 0, 3, 10, false);
		Run(() => { anim.Update(); anim.DrawMid(new PhantomPoint(0.5f, 0.5f), null); });
		anim.StartAnimating();
		PlayerLoop.Wait(0.15f);
		AssertRect(Draws("anim")[0].source, 0.25f, 0, 0.25f, 1);
		PlayerLoop.Wait(0.2f);
		AssertRect(Draws("anim")[0].source, 0.75f, 0, 0.25f, 1);
		PlayerLoop.Wait(0.1f);
		Assert.False(anim.IsAnimating());
		// Stopped at frame 3, the last of the range.
		Assert.Equal(3, anim.GetCurrentFrame());
	}

	[Fact]
	public void PaylineRendererDrawsTheLineAndThePayboxesOfTheWinningSymbols()
	{
		PhantomPaylineRenderer renderer = new PhantomPaylineRenderer(new PhantomTexture(new Texture2D(64, 16) { name = "payline" }, 64, 16),
			new PhantomTexture(new Texture2D(128, 128) { name = "paybox" }, 128, 128), SlotTypes.PHANTOM_5X3);
		Run(() => renderer.DrawPayline(0, 3, 50, false));
		Assert.NotEmpty(Draws("payline"));
		List<DrawRecord> boxes = Draws("paybox");
		// One paybox for each of the 3 winning symbols.
		Assert.Equal(3, boxes.Count);
		PhantomPoint mid = SlotUtilityFunctions.GetSymbolMidPosition(2, SlotUtilityFunctions.GetPaylineShape(0, SlotTypes.PHANTOM_5X3).GetRowForReel(2), SlotTypes.PHANTOM_5X3);
		// The third box is centred on the symbol that payline 0 crosses on reel 2.
		Assert.Equal(mid.x * 1024, boxes[2].rect.x + boxes[2].rect.width / 2, 1);

		// a paybox drawn on its own takes the colour it is given
		Run(() => renderer.DrawPaybox(1, 2, 50, new PhantomColor(1, 0, 0, 1)));
		Assert.Equal(new Color(1, 0, 0, 1).ToString(), Assert.Single(Draws("paybox")).color.ToString());

		// a 40-line 5x3 machine draws its bet lines past the 25th
		renderer.slotType = SlotTypes.OBDEREL_5X3;
		Run(() => renderer.DrawPayline(30, 0, 0, true));
		Assert.NotEmpty(Draws("payline"));
		Assert.Empty(PlayerLoop.Errors);
	}
}
