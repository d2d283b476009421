/*
 * Drives the menu, chapter selection, settings, store, camera-test and upgrade scenes through
 * Player's tap, press, move and release commands. It checks which scene loads next, what
 * PlayerPrefs and static fields hold, and what GUI texts and screen rects show. Scene changes are
 * read from Application.loadedLevelName after a 0.1 s wait, because a requested load only takes
 * effect on the next frame. PlayerPrefs and the static fields persist between tests and scenes, so
 * each test writes the keys it reads before it creates its first Player.
 */
using UnityEngine;
using Xunit;

// The menu, chapter, settings, store and camera-test scenes, driven as the player drives them.
public class MenuScreenTests
{
	static string Text(string name) => GameObject.Find(name).guiText.text;

	// Two long drags to the left bring the strip to its last icon.
	static void ScrollToTheEnd(Player player)
	{
		// Each drag moves 1000 pixels to the left, which at 0.001 units a pixel is a full unit.
		// Two drags carry the strip from near -0.034 past its -1.894 limit, where it stops.
		for (int i = 0; i < 2; i++)
		{
			player.Run("press 1200 300");
			player.Run("move 200 300");
			player.Run("release");
		}
	}

	/// <summary>
	/// Every menu value leads to the same play and settings scenes; only with null does
	/// moregames_btn record a "more games" request.
	/// </summary>
	[Theory]
	[InlineData(null)]
	[InlineData("MenuScript")]
	[InlineData("menuScriptNSR")]
	public void MenuButtonsOpenTheirScreens(string menu)
	{
		var player = new Player("menupage", menu);
		player.Run("wait 2.5");
		player.Run("tap play_btn");
		player.Run("wait 0.1");
		Assert.Equal("chapterselection", Application.loadedLevelName);

		player = new Player("menupage", menu);
		player.Run("wait 2.5");
		player.Run("tap moregames_btn");
		Assert.Equal(menu == null ? 1 : 0, OBMENOAdsManager.Instance.requests.FindAll(r => r == "more games").Count);
		player.Run("tap settings_btn");
		player.Run("wait 0.1");
		Assert.Equal("setting", Application.loadedLevelName);
	}

	[Fact]
	public void ChapterSelectionOpensSavedStagesAndScrollsWithinItsLimits()
	{
		PlayerPrefs.SetInt("archerylocks", 3);
		var player = new Player("chapterselection");
		player.Run("wait 1");
		// With 3 stages saved, lock3 is gone while lock4 and lock16 remain, and tapping the locked
		// icon4 leaves the scene unchanged.
		Assert.Null(GameObject.Find("lock3"));
		Assert.NotNull(GameObject.Find("lock4"));
		Assert.NotNull(GameObject.Find("lock16"));
		player.Run("tap icon4");
		player.Run("wait 0.1");
		Assert.Equal("chapterselection", Application.loadedLevelName);

		// A drag moves the strip by 0.001 a pixel, and never past either end.
		var slider = GameObject.Find("slider").transform;
		player.Run("press 640 300");
		player.Run("move 440 300");
		player.Run("release");
		// A 200-pixel drag to the left moves the strip 0.2 units, from -0.034 to -0.234.
		Assert.Equal(-0.234f, slider.position.x, 3);
		player.Run("press 200 300");
		player.Run("move 1200 300");
		player.Run("release");
		// A 1000-pixel drag to the right would reach 0.766, but the strip stops at -0.034, the end
		// it started from.
		Assert.Equal(-0.034f, slider.position.x, 3);
		ScrollToTheEnd(player);
		Assert.Equal(-1.894f, slider.position.x, 3);
		player.Run("tap backbtn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);

		player = new Player("chapterselection");
		player.Run("wait 1");
		player.Run("tap icon3");
		player.Run("wait 0.1");
		Assert.Equal("upgrade", Application.loadedLevelName);
		Assert.Equal(3, GameController.leveltoload);

		// The last stage, at the far end of the strip, opens level 16.
		PlayerPrefs.SetInt("archerylocks", 16);
		player = new Player("chapterselection");
		player.Run("wait 1");
		ScrollToTheEnd(player);
		player.Run("wait 1");
		// 1230 is near the right edge of the 1280-pixel screen, where the last icon sits once the
		// strip is fully scrolled.
		player.Run("tap 1230 300");
		player.Run("wait 0.1");
		Assert.Equal(16, GameController.leveltoload);
	}

	[Fact]
	public void SettingsToggleSoundAndResetProgressOnlyOnYes()
	{
		// Volume is static, and another test may have left it at 0.
		AudioListener.volume = 1f;
		PlayerPrefs.SetInt("archerylocks", 5);
		PlayerPrefs.SetInt("archerymoney", 700);
		var player = new Player("setting");
		player.Run("wait 2.5");
		player.Run("tap soundon");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(GameController.mute);
		player.Run("tap soundoff");
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(GameController.mute);

		// A reset needs yesbtn: nobtn leaves the saved stage count at 5, while yesbtn sets it back
		// to 1 and clears the money.
		player.Run("tap resetbtn");
		player.Run("tap nobtn");
		Assert.Equal(5, PlayerPrefs.GetInt("archerylocks"));
		player.Run("tap resetbtn");
		player.Run("tap yesbtn");
		Assert.Equal(1, PlayerPrefs.GetInt("archerylocks"));
		Assert.Equal(0, PlayerPrefs.GetInt("archerymoney"));
		player.Run("tap settings_backbtn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);
	}

	[Fact]
	public void StoreSlidesItsOffersInAndHidesABoughtNoAdsOffer()
	{
		PlayerPrefs.SetString("NoAds", "");
		var player = new Player("store");
		player.Run("wait 2.5");
		// After 2.5 s the offers have slid into place: buyNoAds 0.28 * 720 = 201.6 pixels down and
		// levelunlock 0.61 * 1280 = 780.8 pixels across, each checked to one decimal.
		Assert.Equal(0.28f * 720, GameObject.Find("buyNoAds").guiTexture.GetScreenRect().y, 1);
		Assert.Equal(0.61f * 1280, GameObject.Find("levelunlock").guiTexture.GetScreenRect().x, 1);
		player.Run("tap moregames_btn");
		Assert.Contains("more games", OBMENOAdsManager.Instance.requests);
		player.Run("tap homebtn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);

		// NoAds is read when the store scene starts: with "true" the scene has no buyNoAds offer,
		// while the bow offer stays.
		PlayerPrefs.SetString("NoAds", "true");
		new Player("store").Run("wait 2.5");
		Assert.Null(GameObject.Find("buyNoAds"));
		Assert.NotNull(GameObject.Find("buyAllBows"));
	}

	[Fact]
	public void EachTapSwitchesTheCameraThatIsOn()
	{
		var player = new Player("testing");
		player.Run("wait 0.1");
		var main = GameObject.Find("Main Camera").camera;
		var other = GameObject.Find("Camera").camera;
		Assert.True(main.enabled && !other.enabled);
		player.Run("tap 10 10");
		Assert.True(!main.enabled && other.enabled);
		player.Run("tap 10 10");
		Assert.True(main.enabled && !other.enabled);
	}
}

/// <summary>
/// Buys, equips and leaves from the upgrade scene, with money and bow ownership read from and
/// written to PlayerPrefs.
/// </summary>
public class UpgradeScreenTests
{
	static string Text(string name) => GameObject.Find(name).guiText.text;

	[Fact]
	public void BuySpendsSavedMoneyAndEquipSelectsAnOwnedBow()
	{
		// The money, the unbought bows 2 to 6 and the equipped bow 1 are written first, because
		// PlayerPrefs and currentBow persist from other tests.
		PlayerPrefs.SetInt("archerymoney", 5000);
		for (int bow = 2; bow <= 6; bow++)
		{
			PlayerPrefs.SetInt("bow" + bow + "buy", 0);
		}
		BowSwitcher.currentBow = 1;
		var player = new Player("upgrade");
		player.Run("wait 1.5");
		Assert.Equal("5000", Text("money"));
		player.Run("tap boww2");
		player.Run("wait 0.7");
		// Bow 2 costs 3000, so buying it leaves 5000 - 3000 = 2000, saves bow2buy as 1 and equips
		// the bow at once.
		Assert.Equal("3000", Text("bowcost"));
		Assert.Equal("AVAILABLE", Text("statustext"));
		player.Run("tap buybtn");
		Assert.Equal("2000", Text("money"));
		Assert.Equal(2000, PlayerPrefs.GetInt("archerymoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("bow2buy"));
		Assert.Equal(2, BowSwitcher.currentBow);

		player.Run("tap boww4");
		player.Run("wait 0.7");
		// Bow 4 costs more than the 2000 left, so the buy tap changes neither the money, the
		// ownership nor the equipped bow.
		Assert.Equal("NOT  ENOUGH MONEY", Text("statustext"));
		// The buy button's rect is read now, while bow 4 is shown, so the check below can make
		// sure the equip tap lands outside it.
		Rect buy = GameObject.Find("buybtn").guiTexture.GetScreenRect();
		player.Run("tap buybtn");
		Assert.Equal("2000", Text("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("bow4buy"));
		Assert.Equal(2, BowSwitcher.currentBow);

		player.Run("tap boww1");
		player.Run("wait 0.7");
		// The right part of equip, beyond the narrower buy button's width.
		Assert.True(buy.x + buy.width < 950);
		player.Run("tap 950 270");
		Assert.Equal(1, BowSwitcher.currentBow);
		Assert.Equal("SELECTED", Text("statustext"));
		// Written directly so that nextbtn shows which level it loads.
		GameController.leveltoload = 3;
		player.Run("tap nextbtn");
		player.Run("wait 0.1");
		Assert.Equal("level3", Application.loadedLevelName);

		player = new Player("upgrade");
		player.Run("wait 1.5");
		player.Run("tap homebtn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);
	}
}
