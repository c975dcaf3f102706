/*
 * Jitters this object's x and y around the position recorded in Start, as a coroutine begun with
 * Shake, and restores them when the time runs out; z is never changed.
 */
using System;
using System.Collections;
using UnityEngine;

public class ScreenShake : MonoBehaviour
{
	private Vector3 initialPosition;

	public float endTime;

	public int fury = 5;

	public float updateRate = 0.05f;

	public ScreenShake()
	{
	}

	public void Start()
	{
		this.initialPosition = base.transform.position;
	}

	public void Update()
	{
	}

	public IEnumerator Shake(float duration)
	{
		this.endTime = PhantomUtil.PhantomGetTimeMS() + duration;
		while (PhantomUtil.PhantomGetTimeMS() < this.endTime)
		{
			Vector3 tempPos = base.transform.position;
			// Random.Range with int arguments excludes its upper bound, so fury 5 gives whole-unit
			// offsets from -5 to 4.
			tempPos.x = this.initialPosition.x + (float)(-this.fury + UnityEngine.Random.Range(0, this.fury * 2));
			tempPos.y = this.initialPosition.y + (float)(-this.fury + UnityEngine.Random.Range(0, this.fury * 2));
			base.transform.position = tempPos;
			yield return new WaitForSeconds(this.updateRate);
		}
		Vector3 tempPos2 = base.transform.position;
		tempPos2.x = this.initialPosition.x;
		tempPos2.y = this.initialPosition.y;
		base.transform.position = tempPos2;
		yield break;
	}
}
