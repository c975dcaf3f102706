/*
 * Coroutines that ramp the attached AudioSource's volume in fixed steps every updateInterval
 * seconds. Starting one fade clears the other's flag, so a fade running the opposite way stops at
 * its next step.
 */
using UnityEngine;
using System.Collections;

public class AudioFade : MonoBehaviour
{
	private bool fadingOut;
	private bool fadingIn;
	private float desiredVol;
	public float fadeTimeMS = 1000; // fade duration
	public float updateInterval = 0.05f; // seconds between steps
	
	public void Update()
	{
	}

	public IEnumerator FadeIn(float finalVol)
	{
		fadingIn = true;
		fadingOut = false;
		desiredVol = finalVol;
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.volume = 0;

		if (!audioSource.isPlaying)
		{
			audioSource.Play();
		}

		while (fadingIn && audioSource.volume < desiredVol)
		{
			// Each step is updateInterval divided by the fade time in seconds; at the defaults
			// that is 0.05, reaching 1 after about 20 steps.
			audioSource.volume += updateInterval / (fadeTimeMS / 1000.0f);
			yield return new WaitForSeconds(updateInterval);
		}

		fadingIn = false;
	}

	public IEnumerator FadeOut(bool pauseAfterFade)
	{
		fadingIn = false;
		fadingOut = true;
		AudioSource audioSource = GetComponent<AudioSource>();
		
		while (fadingOut && audioSource.volume > 0f)
		{
			audioSource.volume -= updateInterval / (fadeTimeMS / 1000.0f);
			yield return new WaitForSeconds(updateInterval);
		}

		// Pauses only if no FadeIn interrupted this fade.
		if (fadingOut && pauseAfterFade)
		{
			audioSource.Pause();
		}

		fadingOut = false;
	}
}
