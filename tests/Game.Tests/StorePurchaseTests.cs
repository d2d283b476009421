/*
 * Drives the store scene with Player scripts of waits and taps, sets purchase outcomes beforehand
 * on GoogleIAB, and checks the results in PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

// The store's buy buttons through the billing stand-in, which answers unpaid unless told here.
public class StorePurchaseTests
{
	[Fact]
	public void UnpaidBuyFailsAndAPaidOneIsConsumedAndRewarded()
	{
		// Clearing NoAds lets the later check for "" show that the unpaid tap stored nothing.
		PlayerPrefs.SetString("NoAds", "");
		int failures = 0;
		Action<string, int> failed = (error, response) => failures++;
		GoogleIABManager.purchaseFailedEvent += failed;
		try
		{
			var player = new Player("store");
			player.Run("wait 2.5");
			player.Run("tap buyNoAds");
			Assert.Equal(1, failures);
			Assert.Equal("", PlayerPrefs.GetString("NoAds"));

			GoogleIAB.markPaid(Scenes.storeSkus[0]);
			player = new Player("store");
			player.Run("wait 2.5");
			player.Run("tap buyNoAds");
			// The count still at 1 shows that the paid tap raised no failure.
			Assert.Equal(1, failures);
			Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		}
		finally
		{
			// Unsubscribing in finally stops the counter from outliving this test, even when an
			// assert throws.
			GoogleIABManager.purchaseFailedEvent -= failed;
		}
		// A fresh store scene no longer shows the buyNoAds button once it has been bought.
		new Player("store").Run("wait 2.5");
		Assert.Null(GameObject.Find("buyNoAds"));
	}

	[Fact]
	public void AnOwnedPurchaseIsConsumedAtStartAndUnlocksBowsAndLevels()
	{
		// Locks start at 2 and bows 2 to 6 unbought, so the asserts show the owned purchase raised
		// them.
		PlayerPrefs.SetInt("archerylocks", 2);
		for (int bow = 2; bow <= 6; bow++)
		{
			PlayerPrefs.SetInt("bow" + bow + "buy", 0);
		}
		GoogleIAB.markOwned(Scenes.storeSkus[2]);
		new Player("store").Run("wait 0.1");
		Assert.Equal(15, PlayerPrefs.GetInt("archerylocks"));
		for (int bow = 2; bow <= 6; bow++)
		{
			Assert.Equal(1, PlayerPrefs.GetInt("bow" + bow + "buy"));
		}
	}
}
