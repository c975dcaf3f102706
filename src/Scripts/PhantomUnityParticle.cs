/*
 * Draws and animates one sprite particle on a quad mesh. Start builds the quad once. Each Update
 * recomputes position, scale, rotation, fade and colour from the milliseconds elapsed since
 * createTime, then maps the resulting screen rect into world space through DrawUtils. Motion
 * follows constant-acceleration kinematics from initialPosition, with an optional sine offset
 * across the direction of travel. The spawner must fill the public fields, including createTime,
 * lifetime and emitter, before updates run, and OnDestroy reports back to that emitter.
 */
using UnityEngine;

public class PhantomUnityParticle : MonoBehaviour {
	
	protected Material sharedMaterial;
	protected Mesh particleMesh;
	
	public PhantomPoint position;
	public PhantomPoint initialPosition;
	public PhantomPoint offset;
	public float		scale;
	public float		fade;
	public float		rotate;
	public bool			bExpired;
	public float		lastUpdateTime;

	public float	xVel;
	public float	xAcceleration;
	public float	yVel;
	public float	yAcceleration;
	public float	startScale;
	public float	endScale;
	public bool		bMatchRotationToDirection;
	public float	startRotation;
	public float	rotateRate;
	public float	startFade;
	public float	endFade;
	public bool		bWavy;
	public float	amplitude;
	/// <summary>
	/// Wave period in milliseconds, measured against real elapsed time, so bReverse does not run
	/// the wave backwards.
	/// </summary>
	public float	period;
	public PhantomColor	startColor;
	public PhantomColor	endColor;
	public PhantomColor	color;
	
	public float	createTime;
	public float	lifetime;
	
	public bool		bReverse;
	
	public float	width;
	public float	height;	
	
	public float	localXAccel;
	public float	localYAccel;
	
	public PhantomParticleEmitter emitter;
	
	public bool bUsesTilemap;
	/// <summary>
	/// Only the width is read, as the U fraction of one frame; frames sit side by side along U.
	/// </summary>
	public PhantomRect tilemapFrameSize;
	public int tilemapFrameCount;
	public int tilemapCurrentFrame;
	public float timeSinceLastFrameUpdate;
	
	
	public void Start()
	{
		// A unit square centred on the origin, so transform.localScale alone sets the size and
		// rotation pivots on the centre.
		Vector3[] vertices = new Vector3[4] {
			new Vector3(-0.5f, -0.5f, 0),
			new Vector3(-0.5f, 0.5f, 0),
			new Vector3(0.5f, 0.5f, 0),
			new Vector3(0.5f, -0.5f, 0)
		};
		
		Color[] colors = new Color[4] {
			new Color(1, 1, 1, 1),
			new Color(1, 1, 1, 1),
			new Color(1, 1, 1, 1),
			new Color(1, 1, 1, 1)
		};
	 
		Vector2[] uv = new Vector2[4] {
			new Vector2(0, 0),
			new Vector2(0, 1),
			new Vector2(1, 1),
			new Vector2(1, 0)
		};
		
		int[] triangles = new int[6] { 0, 1, 2, 0, 2, 3 };
		particleMesh = new Mesh();
		particleMesh.vertices = vertices;
		particleMesh.colors = colors;
		particleMesh.triangles = triangles;
		particleMesh.uv = uv;
		particleMesh.RecalculateNormals();
		
		GetComponent<MeshFilter>().mesh = particleMesh;
	}
	
	public void Update()
	{
		float localAngle = 0.0f;
		
		float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
		
		// Past its lifetime the particle keeps its last computed state and is still drawn; only
		// bExpired changes.
		if(fCurrentTime - createTime > lifetime)
		{
			bExpired = true;
		}
		else
		{
			// Example: createTime 1000, lifetime 2000 and now 1500 give percentDone 0.25 and
			// lifetimeSecs 0.5, since velocities and accelerations are per second.
			float percentDone = (fCurrentTime - createTime)/lifetime;
			
			if(percentDone > 1.0f) { percentDone = 1.0f; }
			if(percentDone < 0.0f) { percentDone = 0.0f; }
			
			if(bReverse == true)
			{
				percentDone = 1.0f - percentDone;
			}
			
			float lifetimeSecs = (percentDone*lifetime)/1000.0f;
			
			if(bWavy == true || bMatchRotationToDirection == true)
			{	
				// calculate the angle of the current velocity
				// this is used to adjust the position of where we
				// actually allow the particle to go (to make it look
				// like it is wavy/straight no matter which way it is going)
				float currentXVel = this.xVel + xAcceleration*lifetimeSecs + localXAccel*lifetimeSecs;
				float currentYVel = this.yVel + yAcceleration*lifetimeSecs + localYAccel*lifetimeSecs;
				localAngle = Mathf.Atan2(currentYVel, currentXVel);
			}
			
			// p = p0 + v·t + a·t²/2, with the world and local accelerations simply summed.
			position.x = initialPosition.x + xVel*lifetimeSecs + 0.5f*xAcceleration*lifetimeSecs*lifetimeSecs + 0.5f*localXAccel*lifetimeSecs*lifetimeSecs;
			position.y = initialPosition.y + yVel*lifetimeSecs + 0.5f*yAcceleration*lifetimeSecs*lifetimeSecs + 0.5f*localYAccel*lifetimeSecs*lifetimeSecs;

			scale = startScale + ((endScale-startScale) * (percentDone));

			if(bMatchRotationToDirection == true)
			{
				// Atan2 gives radians from +x; this converts them to degrees and adds a quarter
				// turn.
				rotate = (((localAngle*180.0f)/Mathf.PI) + 90.0f);
			}
			else
			{
				rotate = startRotation + rotateRate*lifetimeSecs;
			}

			fade = startFade + ((endFade-startFade) * (percentDone));
			color.r = startColor.r + ((endColor.r - startColor.r) * (percentDone));
			color.g = startColor.g + ((endColor.g - startColor.g) * (percentDone));
			color.b = startColor.b + ((endColor.b - startColor.b) * (percentDone));
			
			if(bWavy == true)
			{
				// figure out where on the wave this particle is
				offset.x = 0.0f;
				
				float elapsedTime = PhantomUtil.PhantomGetTimeMS() - createTime;			
				// The sine swings across a line, and rotating it by the velocity angle keeps the
				// swing perpendicular to travel.
				float angle = 2.0f * Mathf.PI * (elapsedTime / period);
				offset.y = amplitude * Mathf.Sin(angle);
				
				offset = offset.RotateAroundPoint(new PhantomPoint(0.0f, 0.0f), localAngle);
			}
		}
		
		lastUpdateTime = fCurrentTime;
		
		PhantomRect screenRect = new PhantomRect(position.x + offset.x - width/2.0f, position.y + offset.y - height/2.0f, width, height);

		// calculate fade with particle alpha
		Color[] colors = new Color[4] {
			new Color(color.r, color.g, color.b, fade),
			new Color(color.r, color.g, color.b, fade),
			new Color(color.r, color.g, color.b, fade),
			new Color(color.r, color.g, color.b, fade)
		};
		particleMesh.colors = colors;

		if(bUsesTilemap == true)
		{
			// A new frame is taken once more than 62.5 ms have passed since the last change.
			if(timeSinceLastFrameUpdate+(1.0f/16.0f)*1000.0f < PhantomUtil.PhantomGetTimeMS()) // updates at 16fps
			{
				tilemapCurrentFrame++;
				
				// The index resets only after passing tilemapFrameCount, so indices 0 through
				// tilemapFrameCount are all shown.
				if(tilemapCurrentFrame > tilemapFrameCount)
				{
					tilemapCurrentFrame = 0;
				}
				
				timeSinceLastFrameUpdate = PhantomUtil.PhantomGetTimeMS();
			}
			
			// Example: frame width 0.25 at frame 2 gives U from 0.5 to 0.75 across the full V
			// range.
			Vector2[] uv = new Vector2[4] {
				new Vector2(tilemapFrameSize.w*tilemapCurrentFrame, 0),
				new Vector2(tilemapFrameSize.w*tilemapCurrentFrame, 1),
				new Vector2(tilemapFrameSize.w*tilemapCurrentFrame + tilemapFrameSize.w, 1),
				new Vector2(tilemapFrameSize.w*tilemapCurrentFrame + tilemapFrameSize.w, 0)
			};
			
			particleMesh.uv = uv;
		}
		
		
		
        PhantomRect worldRect = DrawUtils.ConvertScreenSpaceRectToWorldSpace(screenRect);

        // Map the emitter onto the virtual screen
        transform.position = new Vector3(worldRect.x, worldRect.y, DrawUtils.GetNextZPos());
        transform.localScale = new Vector3(worldRect.w*scale, worldRect.h*scale, 1);
		// Unity's positive Z rotation is counterclockwise, so the negation makes a positive rotate
		// turn the sprite clockwise.
		transform.localRotation = Quaternion.Euler(0, 0, -rotate);
	}
    
    public void OnDestroy() {
		// notify our parent emitter that this particle has died
		if(emitter != null) {
			emitter.OnParticleFinished(transform.gameObject);
			
			// Meshes made with new Mesh() are not freed along with their GameObject, so this
			// releases the one from Start, but only when an emitter is set.
			Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
			Destroy(mesh);
		}
	}
}
