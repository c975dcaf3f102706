/*
 * Exercises the slot event dispatcher, the Util helpers, a list shuffle and several small
 * components by driving PlayerLoop frames and simulated waits, then checking volumes, positions,
 * printed lines and values. Tests that need a scene call Scene first, which resets PlayerLoop,
 * mutes its output and gives the new object an AudioSource whose clip is named music. The
 * dispatcher tests call DeInit first so listeners left by earlier tests don't answer. All of this
 * shares PlayerLoop's static state, so each test does its setup before anything runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The event bus, Util and the small components, run on the stand-in engine as Unity would run them.
public class ComponentTests
{
	static GameObject Scene(string name)
	{
		PlayerLoop.Reset();
		// A no-op collector drops sound and event lines unless a test installs its own, as the
		// stinger test does.
		PlayerLoop.Output = s => { };
		GameObject go = new GameObject(name);
		// The fade and stinger tests read this source's volume and isPlaying afterwards, and the
		// clip name music is what appears in the stinger's printed line.
		go.AddComponent<AudioSource>().clip = new AudioClip { name = "music", length = 10 };
		return go;
	}

	[Fact]
	public void DispatcherCallsEveryListenerOfTheTypeUntilRemoved()
	{
		// Clears listeners registered by other tests, so the broadcasts below reach only the ones
		// added here.
		SlotEventDispatcher.DeInit();
		List<string> heard = new List<string>();
		SlotEventDispatcher.EventHandler first = e => heard.Add("first"), second = e => heard.Add("second");
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, first);
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, second);
		Assert.Equal(VetoResult.ALLOWED, SlotEventDispatcher.Broadcast(new SlotEventPayout(10, 1)));
		// No listener is registered for a losing spin, so the result is NO_LISTENERS rather than
		// ALLOWED, and heard gains nothing.
		Assert.Equal(VetoResult.NO_LISTENERS, SlotEventDispatcher.Broadcast(new SlotEventLosingSpin()));
		SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SLOT_SPECIAL_EVENT, e => heard.Add("special"));
		Assert.Equal(VetoResult.ALLOWED, SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(1, 5)));
		// Removal is by handler alone, not by event type; after it the PAYOUT broadcast reaches
		// only second, which gives the last entry of the expected list.
		SlotEventDispatcher.RemoveAllSlotEventListeners(first);
		SlotEventDispatcher.Broadcast(new SlotEventPayout(10, 1));
		// The order shows listeners run in the order they were added.
		Assert.Equal(new[] { "first", "second", "special", "second" }, heard);
	}

	[Theory]
	[InlineData(new[] { VetoVote.ALLOW, VetoVote.ABSTAIN }, VetoResult.ALLOWED, true)]
	[InlineData(new[] { VetoVote.ALLOW, VetoVote.DENY }, VetoResult.DENIED, false)]
	[InlineData(new[] { VetoVote.ABSTAIN }, VetoResult.DENIED, false)]
	public void VetoableBroadcastReachesListenersOnlyWhenAllowed(VetoVote[] votes, VetoResult expected, bool delivered)
	{
		SlotEventDispatcher.DeInit();
		bool heard = false;
		foreach (VetoVote vote in votes)
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, e => heard = true, e => vote);
		// Reset after registering, so only delivery during VetoableBroadcast can set it.
		heard = false;
		Assert.Equal(expected, SlotEventDispatcher.VetoableBroadcast(new SlotEventCashOut(100, 1, false, false)));
		Assert.Equal(delivered, heard);
	}

	[Fact]
	public void UtilHashesOrdinalsAndRandomStrings()
	{
		Assert.Equal("5d41402abc4b2a76b9719d911017c592", Util.Md5Sum("hello"));
		// 112 ends in 2 but must give th, so the rule for 11 to 13 applies even above 100.
		Assert.Equal(new[] { "1st", "2nd", "3rd", "4th", "112th" }, new[] { 1, 2, 3, 4, 112 }.Select(Util.getOrdinal));
		string random = Util.buildRandomString(16);
		Assert.Equal(16, random.Length);
		// Each character must be an ASCII letter; a digit or a non-ASCII letter fails.
		Assert.All(random, c => Assert.True(char.IsLetter(c) && c < 128));
	}

	[Fact]
	public void AShuffleDealsEveryOrderAlike()
	{
		// 6000 shuffles of three: each of the six orders comes about 1000 times
		Random.seed = 19;
		Dictionary<string, int> counts = new Dictionary<string, int>();
		for (int n = 0; n < 6000; n++)
		{
			PhantomArrayList<int> list = new PhantomArrayList<int>();
			list.Add(1);
			list.Add(2);
			list.Add(3);
			list.Shuffle();
			// Concatenating the three ints gives a key such as 231 for each order.
			string order = "" + list[0] + list[1] + list[2];
			counts[order] = counts.GetValueOrDefault(order) + 1;
		}
		Assert.Equal(6, counts.Count);
		// Three items have 3! = 6 orders, so each expects 6000 / 6 = 1000; all six must appear,
		// each within 80 of that.
		Assert.All(counts.Values, count => Assert.InRange(count, 920, 1080));
	}

	[Fact]
	public void AudioFadeRampsTheVolumeAndPausesAfterFadingOut()
	{
		GameObject go = Scene("music");
		AudioFade fade = go.AddComponent<AudioFade>();
		PlayerLoop.Frame();
		fade.StartCoroutine(fade.FadeIn(1.0f));
		// The extra 0.2 s beyond the 1.0 s fade lets it finish; the source must then be playing at
		// full volume.
		PlayerLoop.Wait(1.2f);
		AudioSource source = go.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.True(source.volume >= 1.0f);
		// With true the source is paused after fading; 1.2 s later the volume is at or below zero
		// and it no longer plays.
		fade.StartCoroutine(fade.FadeOut(true));
		PlayerLoop.Wait(1.2f);
		Assert.True(source.volume <= 0.0f);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void AudioStingerWaitsForTheNextBeat()
	{
		GameObject go = Scene("music");
		AudioStinger stinger = go.AddComponent<AudioStinger>();
		stinger.bpm = 60;
		stinger.stingerClip = new AudioClip { name = "stinger" };
		List<string> output = new List<string>();
		PlayerLoop.Output = output.Add;
		AudioSource source = go.GetComponent<AudioSource>();
		source.Play();
		PlayerLoop.Wait(0.5f);
		// At 60 bpm a beat is 1 s. Music started at 0 and the stinger is asked for at 0.5 s, so it
		// waits for 1.0 s: at 0.8 s the music still plays, and at 1.2 s it has stopped and the
		// stinger has played.
		stinger.StartCoroutine(stinger.DoStinger());
		PlayerLoop.Wait(0.3f);
		Assert.True(source.isPlaying);
		PlayerLoop.Wait(0.4f);
		Assert.False(source.isPlaying);
		Assert.Contains("[sound] music plays stinger", output);
	}

	[Fact]
	public void ScreenShakeMovesAroundAndComesBack()
	{
		GameObject go = Scene("camera");
		go.transform.position = new Vector3(3, 4, -10);
		ScreenShake shake = go.AddComponent<ScreenShake>();
		shake.fury = 5;
		PlayerLoop.Frame();
		shake.StartCoroutine(shake.Shake(500));
		bool moved = false;
		// Twenty frames check whether x or y left (3, 4) at any point; z is not checked during the
		// shake.
		for (int i = 0; i < 20; i++)
		{
			PlayerLoop.Frame();
			moved |= go.transform.position.x != 3 || go.transform.position.y != 4;
		}
		// The wait lets the shake end; afterwards the object must be back exactly where it
		// started, z included.
		PlayerLoop.Wait(0.5f);
		Assert.True(moved);
		Assert.Equal(new Vector3(3, 4, -10), go.transform.position);
	}

	[Fact]
	public void ProgressiveGrowsOnItsScheduleAndResetsPastTheThreshold()
	{
		Scene("progressive");
		ProgressiveClass progressive = new ProgressiveClass(100, 5, 5, 120, 50, 1000, false, 1000, 1000, 1.0);
		// No growth before time passes; after 1.1 s Update reports a change and the value has gone
		// from 100 to 105.
		Assert.False(progressive.Update());
		PlayerLoop.Wait(1.1f);
		Assert.True(progressive.Update());
		Assert.Equal(105, progressive.GetCurrentValue());
		// From 118, one more step of the size just seen takes it past the threshold, so the value
		// falls to 50 instead of rising.
		progressive.SetCurrentValue(118);
		PlayerLoop.Wait(1.1f);
		progressive.Update();
		Assert.Equal(50, progressive.GetCurrentValue());
	}
}
