using UnityEngine;

/**
 * A sound loaded by name (Resources.Load) and played on the AudioSource of a GameObject named after it, which
 * all samples of that sound share: once, looping, or faded out after a delay (ms) in steps over a duration (ms)
 * of game time, then stopped.
 */
public class PhantomSample
{
	// Keeps a sound's fade-out going with the game's frames
	private class Fader : MonoBehaviour
	{
		public bool bFadingOut;
		public float fStartTime;
		public float fDuration;
		public int iSteps;
		public float fStartVolume;

		public void Update()
		{
			if (!bFadingOut) {
				return;
			}
			float fElapsed = PhantomUtil.PhantomGetTimeMS() - fStartTime;
			if (fElapsed < 0.0f) {
				return;
			}
			AudioSource source = GetComponent<AudioSource>();
			int iStep = fDuration > 0.0f ? (int)(fElapsed * iSteps / fDuration) : iSteps;
			if (iStep >= iSteps) {
				bFadingOut = false;
				source.Stop();
				source.volume = 0.0f;
				return;
			}
			source.volume = fStartVolume * (iSteps - iStep) / iSteps;
		}
	}

	private const float fDefaultFadeDuration = 100.0f;
	private const int iDefaultFadeSteps = 8;

	protected AudioSource audioSource;
	private Fader fader;

	public PhantomSample()
	{
		audioSource = null;
		fader = null;
	}

	public void LoadSound(string name)
	{
		GameObject soundObject = GameObject.Find(name);
		fader = soundObject != null ? soundObject.GetComponent<Fader>() : null;
		if (fader == null) {
			soundObject = new GameObject(name);
			soundObject.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>(name);
			fader = soundObject.AddComponent<Fader>();
		}
		audioSource = soundObject.GetComponent<AudioSource>();
	}

	public void Play()
	{
		PlayClip(false);
	}

	public void Loop()
	{
		PlayClip(true);
	}

	// Fades out after fDelay ms over the default 100 ms in 8 steps
	public void SetFadeOut(float fDelay)
	{
		SetFadeOut(fDelay, fDefaultFadeDuration, iDefaultFadeSteps);
	}

	// Fades out after fDelay ms: the volume drops in iSteps equal steps over fDuration ms, then the sound stops
	public void SetFadeOut(float fDelay, float fDuration, int iSteps)
	{
		if (fader == null) {
			return;
		}
		fader.bFadingOut = true;
		fader.fStartTime = PhantomUtil.PhantomGetTimeMS() + fDelay;
		fader.fDuration = fDuration;
		fader.iSteps = iSteps;
		fader.fStartVolume = audioSource.volume;
	}

	private void PlayClip(bool bLoop)
	{
		if (audioSource == null || audioSource.clip == null) {
			return;
		}
		fader.bFadingOut = false;
		audioSource.Stop();
		audioSource.loop = bLoop;
		audioSource.volume = 1.0f;
		audioSource.Play();
	}
}
