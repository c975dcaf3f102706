using UnityEngine;

/**
 * Makes the big-win celebrations: coins, confetti and stars. Their particles are emitted over time as
 * coroutines of the owner. Art comes from Resources/Particles.
 */
public class ParticleSystemFactory
{
	protected MonoBehaviour owner;

	public ParticleSystemFactory(MonoBehaviour owner)
	{
		this.owner = owner;
	}

	// Coins thrown up from the bottom of the screen, spinning (8 frames side by side) and falling back
	public PhantomParticleSystem CreateCoinParticleSystem()
	{
		PhantomParticleEmitter coins = NewEmitter("AnimatedCoinParticle", "Particles/AnimatedCoin", 8);
		coins.emitArea = new PhantomRect(0.3f, 1.0f, 0.4f, 0.0f);
		coins.fParticlesPerSecond = 40.0f;
		coins.fEmitTime = 1000.0f;
		coins.fMinLifetime = 1800.0f;
		coins.fMaxLifetime = 2200.0f;
		coins.fMinXVel = -0.25f;
		coins.fMaxXVel = 0.25f;
		coins.fMinYVel = -1.6f;
		coins.fMaxYVel = -1.1f;
		coins.fYAcceleration = 1.5f;
		coins.fWidth = 48.0f / 1024.0f;
		coins.fHeight = 48.0f / 768.0f;
		coins.fEndFade = 0.8f;
		return NewSystem(coins, null);
	}

	// Blue and red confetti drifting down from the top, fluttering and turning, fading as they go
	public PhantomParticleSystem CreateConfettiParticleSystem()
	{
		return NewSystem(NewConfetti("BlueConfettiParticle", "Particles/BlueConfetti"), NewConfetti("RedConfettiParticle", "Particles/RedConfetti"));
	}

	// Stars bursting out from the middle of the screen, growing, turning and fading
	public PhantomParticleSystem CreateStarParticleSystem()
	{
		PhantomParticleEmitter stars = NewEmitter("CelebrationStarsParticle", "Particles/CelebrationStars", 1);
		stars.emitArea = new PhantomRect(0.35f, 0.35f, 0.3f, 0.3f);
		stars.fParticlesPerSecond = 25.0f;
		stars.fEmitTime = 1000.0f;
		stars.fMinLifetime = 900.0f;
		stars.fMaxLifetime = 1300.0f;
		stars.fMinXVel = -0.4f;
		stars.fMaxXVel = 0.4f;
		stars.fMinYVel = -0.4f;
		stars.fMaxYVel = 0.4f;
		stars.fWidth = 40.0f / 1024.0f;
		stars.fHeight = 40.0f / 768.0f;
		stars.fStartScale = 0.5f;
		stars.fEndScale = 1.5f;
		stars.fEndFade = 0.0f;
		stars.fStartRotationRange = 180.0f;
		stars.fMinRotateRate = 90.0f;
		stars.fMaxRotateRate = 180.0f;
		return NewSystem(stars, null);
	}

	protected PhantomParticleEmitter NewConfetti(string name, string texturePath)
	{
		PhantomParticleEmitter confetti = NewEmitter(name, texturePath, 1);
		confetti.emitArea = new PhantomRect(0.0f, -0.05f, 1.0f, 0.0f);
		confetti.fParticlesPerSecond = 30.0f;
		confetti.fEmitTime = 1500.0f;
		confetti.fMinLifetime = 3000.0f;
		confetti.fMaxLifetime = 4000.0f;
		confetti.fMinXVel = -0.05f;
		confetti.fMaxXVel = 0.05f;
		confetti.fMinYVel = 0.15f;
		confetti.fMaxYVel = 0.3f;
		confetti.fYAcceleration = 0.05f;
		confetti.fWidth = 16.0f / 1024.0f;
		confetti.fHeight = 10.0f / 768.0f;
		confetti.fEndFade = 0.0f;
		confetti.fStartRotationRange = 180.0f;
		confetti.fMinRotateRate = -270.0f;
		confetti.fMaxRotateRate = 270.0f;
		confetti.bWavy = true;
		confetti.fAmplitude = 0.015f;
		confetti.fPeriod = 800.0f;
		return confetti;
	}

	protected PhantomParticleEmitter NewEmitter(string name, string texturePath, int tileFrames)
	{
		return new PhantomParticleEmitter(name, Resources.Load<Texture2D>(texturePath), tileFrames);
	}

	protected PhantomParticleSystem NewSystem(PhantomParticleEmitter first, PhantomParticleEmitter second)
	{
		PhantomParticleSystem system = new PhantomParticleSystem(owner);
		system.AddEmitter(first);
		if (second != null) {
			system.AddEmitter(second);
		}
		return system;
	}
}
