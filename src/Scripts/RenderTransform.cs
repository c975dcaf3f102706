/// <summary>
/// Holds per-draw render settings (rotation, tint color, uniform and per-axis scale, flips, UV
/// wrapping and additive blending), starting from neutral values: white opaque color, scale 1 and
/// every flag off.
/// </summary>
public class RenderTransform
{
	public float rotate;

	public PhantomColor color;

	public float globalScale;

	public bool horizFlip;

	public bool vertFlip;

	public bool wrapUV;

	public bool bAdditive;

	public float xScale;

	public float yScale;

	public RenderTransform()
	{
		this.rotate = 0f;
		this.color = new PhantomColor(1f, 1f, 1f, 1f);
		this.globalScale = 1f;
		this.horizFlip = false;
		this.vertFlip = false;
		this.wrapUV = false;
		this.bAdditive = false;
		this.xScale = 1f;
		this.yScale = 1f;
	}

	/// <summary>
	/// Takes rotation, color and uniform scale from the arguments; every other field gets the same
	/// neutral default as the parameterless constructor.
	/// </summary>
	public RenderTransform(float rot, PhantomColor col, float scale)
	{
		this.rotate = rot;
		this.color = col;
		this.globalScale = scale;
		this.horizFlip = false;
		this.vertFlip = false;
		this.wrapUV = false;
		this.bAdditive = false;
		this.xScale = 1f;
		this.yScale = 1f;
	}
}
