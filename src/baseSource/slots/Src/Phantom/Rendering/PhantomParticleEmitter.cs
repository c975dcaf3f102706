using System.Collections;
using UnityEngine;

/**
 * Emits particles of one kind for a while: each a GameObject with a PhantomUnityParticle (which moves, scales,
 * turns and fades itself over its lifetime) and a MeshFilter. Finished particles are destroyed and come back
 * through OnParticleFinished. Positions and sizes are screen fractions, speeds fractions a second, times ms.
 */
public class PhantomParticleEmitter
{
	public string strName;
	public Texture2D texture;
	public int iTileFrames;				// frames side by side in the texture; 1 for a still picture
	public PhantomRect emitArea;		// where particles are born
	public float fParticlesPerSecond;
	public float fEmitTime;
	public float fMinLifetime;
	public float fMaxLifetime;
	public float fMinXVel;
	public float fMaxXVel;
	public float fMinYVel;
	public float fMaxYVel;
	public float fYAcceleration;
	public float fWidth;
	public float fHeight;
	public float fStartScale;
	public float fEndScale;
	public float fEndFade;
	public float fStartRotationRange;	// particles start turned up to this many degrees either way
	public float fMinRotateRate;		// degrees a second
	public float fMaxRotateRate;
	public bool bWavy;
	public float fAmplitude;
	public float fPeriod;

	protected PhantomArrayList<PhantomUnityParticle> particles;
	protected int iEmission;			// counts the emissions started; a new one ends the one before

	public PhantomParticleEmitter(string name, Texture2D tex, int tileFrames)
	{
		strName = name;
		texture = tex;
		iTileFrames = tileFrames;
		particles = new PhantomArrayList<PhantomUnityParticle>();
		iEmission = 0;
		fStartScale = fEndScale = 1.0f;
		fEndFade = 1.0f;
	}

	// A coroutine: emits fParticlesPerSecond particles (one at once) until fEmitTime has passed
	public IEnumerator Emit()
	{
		int iThisEmission = ++iEmission;
		float fStartTime = PhantomUtil.PhantomGetTimeMS();
		int iEmitted = 0;
		while (iThisEmission == iEmission) {
			float fElapsed = PhantomUtil.PhantomGetTimeMS() - fStartTime;
			int iDue = 1 + (int)(Mathf.Min(fElapsed, fEmitTime) * fParticlesPerSecond / 1000.0f);
			for (; iEmitted < iDue; ++iEmitted) {
				CreateParticle();
			}
			if (fElapsed >= fEmitTime) {
				break;
			}
			yield return null;
		}
	}

	// Retires the particles whose lifetime is over
	public void Update()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		for (int i = particles.Size() - 1; i >= 0; --i) {
			PhantomUnityParticle particle = particles[i];
			if (particle.bExpired || fNow - particle.createTime > particle.lifetime) {
				Object.Destroy(particle.gameObject);
			}
		}
	}

	public void Draw()
	{
		for (int i = 0; i < particles.Size(); ++i) {
			PhantomUnityParticle particle = particles[i];
			float fW = particle.width * particle.scale;
			float fH = particle.height * particle.scale;
			PhantomRect dest = PhantomUtil.CreateRectFromCenterCoord(particle.position.x + particle.offset.x,
				particle.position.y + particle.offset.y, fW, fH);
			PhantomRect source = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
			if (particle.bUsesTilemap) {
				source = new PhantomRect(particle.tilemapFrameSize.w * particle.tilemapCurrentFrame, 0.0f, particle.tilemapFrameSize.w, 1.0f);
			}
			DrawUtils.DrawTexture(texture, dest, source, new PhantomColor(particle.color.r, particle.color.g, particle.color.b, particle.fade),
				particle.rotate, false, false);
		}
	}

	// Called by a particle as it is destroyed
	public void OnParticleFinished(GameObject particle)
	{
		for (int i = 0; i < particles.Size(); ++i) {
			if (particles[i].gameObject == particle) {
				particles.RemoveAt(i);
				return;
			}
		}
	}

	protected void CreateParticle()
	{
		float fNow = PhantomUtil.PhantomGetTimeMS();
		GameObject particleObject = new GameObject(strName);
		PhantomUnityParticle particle = particleObject.AddComponent<PhantomUnityParticle>();
		particleObject.AddComponent<MeshFilter>();

		particle.emitter = this;
		particle.createTime = fNow;
		particle.lastUpdateTime = fNow;
		particle.lifetime = Random.Range(fMinLifetime, fMaxLifetime);
		particle.bExpired = false;
		particle.bReverse = false;

		particle.initialPosition = new PhantomPoint(Random.Range(emitArea.x, emitArea.x + emitArea.w), Random.Range(emitArea.y, emitArea.y + emitArea.h));
		particle.position = particle.initialPosition;
		particle.offset = new PhantomPoint(0.0f, 0.0f);
		particle.xVel = Random.Range(fMinXVel, fMaxXVel);
		particle.yVel = Random.Range(fMinYVel, fMaxYVel);
		particle.yAcceleration = fYAcceleration;
		particle.localXAccel = 0.0f;
		particle.localYAccel = 0.0f;

		particle.width = fWidth;
		particle.height = fHeight;
		particle.startScale = fStartScale;
		particle.endScale = fEndScale;
		particle.scale = fStartScale;
		particle.startFade = particle.fade = 1.0f;
		particle.endFade = fEndFade;
		particle.startColor = particle.endColor = particle.color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);

		particle.bMatchRotationToDirection = false;
		particle.startRotation = Random.Range(-fStartRotationRange, fStartRotationRange);
		particle.rotateRate = Random.Range(fMinRotateRate, fMaxRotateRate);
		particle.rotate = particle.startRotation;
		particle.bWavy = bWavy;
		particle.amplitude = fAmplitude;
		particle.period = fPeriod;

		particle.bUsesTilemap = iTileFrames > 1;
		particle.tilemapFrameSize = new PhantomRect(0.0f, 0.0f, 1.0f / iTileFrames, 1.0f);
		particle.tilemapFrameCount = iTileFrames - 1;
		particle.tilemapCurrentFrame = Random.Range(0, iTileFrames);
		particle.timeSinceLastFrameUpdate = fNow;

		particles.Add(particle);
	}
}
