using System.Collections;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// The bankroll and stars rules (PersistentData) and the signed two-step exchange with the server.
public class ServerTests : WithServer
{
	// runs one of PersistentData's coroutines to its end (its WWW answers are in as soon as they are made)
	static void Run(IEnumerator routine)
	{
		while (routine.MoveNext())
		{
		}
	}

	[Fact]
	public void BankrollAndStarsNeverGoBelowZeroLocallyAndSyncStoresTheServersValue()
	{
		User user = Register(1000);
		PersistentData.subtractBankroll(1500);
		Assert.Equal(0, PersistentData.getBankroll());
		PersistentData.addBankroll(700);
		Assert.Equal(-800, PersistentData.getBankDelta());
		Run(PersistentData.trySyncBankroll());
		Assert.Equal(200, user.Bankroll);
		Assert.Equal(200, PersistentData.getBankroll());
		Assert.Equal(0, PersistentData.getBankDelta());

		user.Stars = 120;
		PersistentData.addStars(50);
		PersistentData.subtractStars(80);
		Assert.Equal(0, PersistentData.getStars());
		Run(PersistentData.trySyncStars());
		Assert.Equal(90, user.Stars);
		Assert.Equal(90, PersistentData.getStars());
		Assert.Equal(0, PersistentData.getStarsDelta());
	}

	[Fact]
	public void AWrongSignatureChangesNothing()
	{
		User user = Register(1000);
		PersistentData.addBankroll(500);
		string deviceId = Device.deviceId;
		Device.deviceId = "another-phone";	// signs with a device id the server does not know for this user
		try
		{
			Run(PersistentData.trySyncBankroll());
		}
		finally
		{
			Device.deviceId = deviceId;
		}
		Assert.Equal(1000, user.Bankroll);
		Assert.Equal(1500, PersistentData.getBankroll());
		Assert.Equal(500, PersistentData.getBankDelta());
	}

	[Fact]
	public void AChangeMadeWhileASyncIsInFlightIsKeptAndSentWithTheNextSync()
	{
		User user = Register(1000);
		user.Stars = 100;
		PersistentData.addBankroll(500);
		PersistentData.addStars(20);
		IEnumerator bankroll = PersistentData.trySyncBankroll(), stars = PersistentData.trySyncStars();
		bankroll.MoveNext();	// each has its challenge; the signed request is still to come
		stars.MoveNext();
		PersistentData.subtractBankroll(200);
		PersistentData.addStars(5);
		Run(bankroll);
		Run(stars);
		Assert.Equal(1500, user.Bankroll);
		Assert.Equal(1300, PersistentData.getBankroll());
		Assert.Equal(120, user.Stars);
		Assert.Equal(125, PersistentData.getStars());
		Run(PersistentData.trySyncBankroll());
		Run(PersistentData.trySyncStars());
		Assert.Equal(1300, user.Bankroll);
		Assert.Equal(125, user.Stars);
		Assert.Equal(0, PersistentData.getBankDelta() + PersistentData.getStarsDelta());
	}

	[Fact]
	public void ConvertingWinningsToStarsWithNoConnectionStillCallsBack()
	{
		bool called = false;
		server.Stop();
		Run(PersistentData.tryConvertStars(() => called = true));
		Assert.True(called);
	}
}
