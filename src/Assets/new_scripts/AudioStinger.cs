using UnityEngine;
using System.Collections;

public class AudioStinger : MonoBehaviour 
{
	public AudioClip stingerClip;
	public float bpm; // e.g. use "120.0f" if your music is standard 4/4 timing.
	
	public void Update()
	{
	}

	public IEnumerator DoStinger()
	{
		AudioSource audioSource = GetComponent<AudioSource>();
		int startingBeat = (int)(audioSource.time * (bpm / 60.0f));
		int currentBeat = (int)(audioSource.time * (bpm / 60.0f));
		
		// Wait until the next measure begins... at this point we stop our audio and Play One Shot our
		//  stinger, preserving looping. Note that this could easily be edited to play/pause quarter, eighth, 
		//  etc notes instead.
		while (currentBeat == startingBeat)
		{
			currentBeat = (int)(audioSource.time * (bpm / 60.0f));
			yield return new WaitForSeconds(0.05f); // 20 times a second granularity
		}
		
		audioSource.Stop();
		audioSource.PlayOneShot(stingerClip);
	}
}
