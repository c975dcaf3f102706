using UnityEngine;

/**
 * A sound loaded by name (Resources.Load) and played on an AudioSource of its own GameObject (named after the
 * sound): once, looping, or faded out after a delay (ms) in steps over a duration (ms) of game time, then stopped.
 */
public class PhantomSample
{
	// Runs the fade-out with the game's frames
	public class Fader : MonoBehaviour
	{
		public PhantomSample pSample;

		public void Update()
		{
			if (pSample != null) {
				pSample.UpdateFadeOut();
			}
		}
	}

	private const float fDefaultFadeDuration = 100.0f;
	private const int iDefaultFadeSteps = 8;

	protected GameObject soundObject;
	protected AudioSource audioSource;

	protected bool bFadingOut;
	protected float fFadeOutStartTime;
	protected float fFadeOutDuration;
	protected int iFadeOutSteps;
	protected float fFadeOutVolume;

	public PhantomSample()
	{
		bFadingOut = false;
	}

	public void LoadSound(string name)
	{
		if (soundObject == null) {
			soundObject = new GameObject(name);
			audioSource = soundObject.AddComponent<AudioSource>();
			soundObject.AddComponent<Fader>().pSample = this;
		}
		// named after its sound, like the scene's sound objects
		soundObject.name = name;
		bFadingOut = false;
		audioSource.Stop();
		audioSource.clip = Resources.Load<AudioClip>(name);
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
		if (audioSource == null) {
			return;
		}
		bFadingOut = true;
		fFadeOutStartTime = PhantomUtil.PhantomGetTimeMS() + fDelay;
		fFadeOutDuration = fDuration;
		iFadeOutSteps = iSteps > 0 ? iSteps : 1;
		fFadeOutVolume = audioSource.volume;
	}

	private void PlayClip(bool bLoop)
	{
		if (audioSource == null || audioSource.clip == null) {
			return;
		}
		bFadingOut = false;
		audioSource.Stop();
		audioSource.loop = bLoop;
		audioSource.volume = 1.0f;
		audioSource.Play();
	}

	protected void UpdateFadeOut()
	{
		if (!bFadingOut) {
			return;
		}
		float fElapsed = PhantomUtil.PhantomGetTimeMS() - fFadeOutStartTime;
		if (fElapsed < 0.0f) {
			return;
		}
		int iStep = fFadeOutDuration > 0.0f ? (int)(fElapsed * iFadeOutSteps / fFadeOutDuration) : iFadeOutSteps;
		if (iStep >= iFadeOutSteps) {
			bFadingOut = false;
			audioSource.Stop();
			audioSource.volume = 0.0f;
			return;
		}
		audioSource.volume = fFadeOutVolume * (iFadeOutSteps - iStep) / iFadeOutSteps;
	}
}
