using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs a scene through the stand-in engine as the example host does, collecting what it prints.
public class EngineTests
{
	public static List<string> StartScene(string scene)
	{
		List<string> output = new List<string>();
		PlayerLoop.Output = output.Add;
		PlayerPrefs.FilePath = System.IO.Path.GetTempFileName();
		PlayerPrefs.DeleteAll();
		Scenes.Start(scene);
		return output;
	}

	[Fact]
	public void SetupWithNoServerPromptsAndItsButtonLeavesForTheCarousel()
	{
		GameData.server = "http://127.0.0.1:" + GameServerStandIn.GameServer.FreePort();	// nothing listens there
		List<string> output = StartScene("Setup");
		PlayerLoop.Wait(0.2f);
		Assert.Contains(PlayerLoop.LastFrameDraws, d => d.kind == "button" && d.style == "menuSkin[2]");
		PlayerLoop.Click(492, 328);
		Assert.Contains("Level 'Carousel' is not in this build", output);
	}
}
