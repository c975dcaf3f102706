using UnityEngine;

/**
 * One celebration effect: a few emitters started together. Start sets them emitting (as coroutines of the
 * owner); Update retires the particles that are done and Draw draws the living ones, once a frame.
 */
public class PhantomParticleSystem
{
	protected MonoBehaviour owner;
	protected PhantomArrayList<PhantomParticleEmitter> emitters;

	public PhantomParticleSystem(MonoBehaviour owner)
	{
		this.owner = owner;
		emitters = new PhantomArrayList<PhantomParticleEmitter>();
	}

	public void AddEmitter(PhantomParticleEmitter emitter)
	{
		emitters.Add(emitter);
	}

	public void Start()
	{
		for (int i = 0; i < emitters.Size(); ++i) {
			owner.StartCoroutine(emitters[i].Emit());
		}
	}

	public void Update()
	{
		for (int i = 0; i < emitters.Size(); ++i) {
			emitters[i].Update();
		}
	}

	public void Draw()
	{
		for (int i = 0; i < emitters.Size(); ++i) {
			emitters[i].Draw();
		}
	}
}
