/*
 * Plays level scenes through Player's text commands (wait, press, move, release, tap). It then
 * checks the outcome in GameController's static fields, PlayerPrefs, GUI texts and the ads
 * manager's request list. GameController fields, PlayerPrefs and AudioListener.volume are static
 * and outlive every scene and test, so tests set the ones they depend on before building a Player.
 * Level resets helprun, volume and mute for the same reason. Some tests write GameController
 * fields in the middle of a level instead of shooting, which lets them reach an end page without
 * aiming. Find paths such as "levelfail/retry_btn" name a child under its parent.
 */
using UnityEngine;
using Xunit;

// Level scenes, played through the player as a person would, from the level's start.
public class LevelTests
{
	/// <summary>
	/// GameObject.Find gives null for a missing or inactive object, so a wrong name fails here with
	/// a NullReferenceException rather than with an assertion.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).guiText.text;

	/// <summary>
	/// An earlier test may leave helprun, volume and mute changed. helprun true is the state that
	/// tapping the help popup leaves, so the level starts with no popup holding the clock. The
	/// short wait lets frames run, and a load requested through Engine.Load only takes effect on
	/// the next Engine.Frame.
	/// </summary>
	static Player Level(int level)
	{
		GameController.helprun = true;
		AudioListener.volume = 1f;
		GameController.mute = false;
		var player = new Player("level" + level);
		player.Run("wait 0.1");
		return player;
	}

	// Drags the aim by dx pixels, holds until the bow is drawn, releases, and lets the arrow fly.
	static void Shoot(Player player, int dx = 0, int dy = 0, float hold = 3f)
	{
		// The press is at the centre of the 1280 by 720 screen, so dx and dy are the drag away
		// from that centre. The default 3 s hold and the 1 s after release are the timings the
		// shots below depend on.
		player.Run("press 640 360");
		player.Run("move " + (640 + dx) + " " + (360 + dy));
		player.Run("wait " + hold);
		player.Run("release");
		player.Run("wait 1");
	}

	[Fact]
	public void HelpPopupHoldsTheClockUntilTapped()
	{
		GameController.helprun = false;
		var player = new Player("level1");
		player.Run("wait 3");
		Assert.True(GameController.gamePaused);
		Assert.Equal(0, GameController.timer);
		player.Run("tap helppopup");
		player.Run("wait 2");
		Assert.False(GameController.gamePaused);
		Assert.True(GameController.helprun);
		// The timer reads 2 after the 2 s wait, so none of the time spent under the popup was
		// counted.
		Assert.Equal(2, GameController.timer);
	}

	[Fact]
	public void ShotsScoreTargetsAndJarsAndMissesStickToTheBackstop()
	{
		// Static, so it must be set before the level is built for the scene to show bow3 and hide
		// bow1.
		BowSwitcher.currentBow = 3;
		var player = Level(1);
		Assert.NotNull(GameObject.Find("bows/bow3"));
		Assert.Null(GameObject.Find("bows/bow1"));

		// Released before the bow is drawn: a wrong shot, and the arrow stays nocked.
		Shoot(player, hold: 0.2f);
		Assert.Null(GameController.shootArrow);
		Assert.NotNull(GameObject.Find("arr"));

		// The starting aim is in line with the first target: 1000 less 200 a unit off centre.
		Shoot(player);
		Assert.Equal(1, GameController.num_targets);
		Assert.InRange(GameController.score, 900, 1000);
		Assert.Equal(GameController.score.ToString(), GameObject.Find("ScoreClip/Score").GetComponent<TextMesh>().text);
		player.Run("wait 1.5");
		Assert.Equal("7", Text("arrowcount"));

		// A jar 5 to the left: a drag of 13 pixels turns the aim onto it.
		Shoot(player, dx: -13);
		Assert.Equal(1, GameController.num_jars);
		Assert.Equal("500", GameObject.Find("ScoreClip/Score").GetComponent<TextMesh>().text);
		player.Run("wait 2.5");

		// Aimed over everything: the arrow sticks in the backstop.
		Shoot(player, dy: 20);
		// The unchanged target and jar counts show that a hit on the backstop adds to neither.
		Assert.Equal("backstop", GameController.Arrows[0].transform.parent.name);
		Assert.Equal(1, GameController.num_targets);
		Assert.Equal(1, GameController.num_jars);
	}

	[Fact]
	public void MeetingTheRuleOpensTheCompletePageAndSavesProgress()
	{
		// Locks start at 2 so that finishing level 2 can be seen raising them to 3.
		PlayerPrefs.SetInt("archerylocks", 2);
		GameController.totalscore = 1000;
		GameController.moneyavailable = 300;
		var player = Level(2);
		player.Run("wait 4");
		// Written directly instead of shooting, so the level's completion rule is met during the
		// next 3 s of waiting.
		GameController.score = 2500;
		GameController.num_targets = 2;
		GameController.num_jars = 3;
		player.Run("wait 3");
		Assert.True(GameController.gamePaused);
		// t can be 4 or 5, so the expected values are worked out from it: with t = 4 the bonus is
		// (80 - 4) * 20 = 1520 and the total is 1000 + 2500 + 1520 = 5020.
		int t = GameController.timer, total = 1000 + 2500 + (80 - t) * 20;
		Assert.InRange(t, 4, 5);
		// The "00:0" prefix fits only a one-digit timer, which the range check above guarantees.
		Assert.Equal("00:0" + t, Text("timeplayer_text"));
		Assert.Equal("2500", Text("score_text"));
		Assert.Equal(((80 - t) * 20).ToString(), Text("bonusscore_text"));
		Assert.Equal(total.ToString(), Text("totalscore_text"));
		Assert.Equal(total, PlayerPrefs.GetInt("archeryscore"));
		// 2800 is the 300 set above plus the level's score of 2500.
		Assert.Equal(2800, PlayerPrefs.GetInt("archerymoney"));
		Assert.Equal(3, PlayerPrefs.GetInt("archerylocks"));
		Assert.Contains("popup ad LEVEL_COMPLETE", OBMENOAdsManager.Instance.requests);
		player.Run("tap share");
		Assert.Contains("share", OBMENOAdsManager.Instance.requests);
		player.Run("tap nextbtn_texture");
		player.Run("wait 0.1");
		Assert.Equal("upgrade", Application.loadedLevelName);
		Assert.Equal(3, GameController.leveltoload);

		// The last level shows the win page with the total instead.
		player = Level(15);
		GameController.num_jars = 12;
		player.Run("wait 3");
		Assert.Equal(GameController.totalscore.ToString(), GameObject.Find("gamewin/win_total_text").guiText.text);
		player.Run("tap gamewin/home_btn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);
	}

	[Fact]
	public void RunningOutOfTimeOrArrowsOpensTheFailPage()
	{
		var player = Level(1);
		player.Run("wait 41");
		Assert.True(GameObject.Find("beepcontrol").audio.isPlaying);
		Assert.False(GameController.LEVELFAIL);
		player.Run("wait 10");
		Assert.True(GameController.LEVELFAIL);
		Assert.False(GameObject.Find("beepcontrol").audio.isPlaying);
		player.Run("wait 2.5");
		// Kept for the check after retry: the reload marks every old object destroyed, and the
		// stub's == then treats a destroyed object as null.
		var oldScene = GameObject.Find("GameController");
		player.Run("tap levelfail/retry_btn");
		player.Run("wait 0.1");
		Assert.True(oldScene == null);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.False(GameController.LEVELFAIL);

		// Emptying the arrow supply fails the level as well, even with time left on the clock.
		GameController.totalArrows = 0;
		player.Run("wait 2.5");
		Assert.True(GameController.LEVELFAIL);
		player.Run("tap levelfail/home_btn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);
	}

	[Fact]
	public void BonusLevelStartsOnATapSpawnsTargetsAndEndsAtFiftySeconds()
	{
		PlayerPrefs.SetInt("archerylocks", 4);
		var player = Level(4);
		player.Run("wait 2");
		Assert.True(GameController.gamePaused);
		Assert.Equal(0, GameController.timer);
		player.Run("tap 100 100");
		player.Run("wait 1.5");
		Assert.False(GameController.gamePaused);
		// Clone names a copy NAME(Clone), so this finds the Goal child of a spawned targetarrow.
		Assert.NotNull(GameObject.Find("targetarrow(Clone)/Goal"));

		// Reset is refused on bonus levels.
		var scene = GameObject.Find("GameController");
		player.Run("tap PauseButton");
		player.Run("wait 1.1");
		player.Run("tap resetbtn");
		player.Run("wait 0.1");
		// The old object still compares unequal to null, so nothing was destroyed and no reload
		// took place.
		Assert.True(scene != null);
		player.Run("tap closebtn");

		// The 50 s wait runs past the fifty-second mark counted from the tap, and ending there
		// unlocks level 5.
		player.Run("wait 50");
		Assert.True(GameController.gamePaused);
		Assert.Equal(5, PlayerPrefs.GetInt("archerylocks"));
		Assert.Equal(GameController.score.ToString(), GameObject.Find("bonuscomplete/bonus_score_text").guiText.text);
		player.Run("tap bonuscomplete/next_btn");
		player.Run("wait 0.1");
		Assert.Equal("upgrade", Application.loadedLevelName);
		Assert.Equal(5, GameController.leveltoload);
	}

	[Fact]
	public void PauseHoldsTheClockAndOffersCloseResetHomeAndMoreGames()
	{
		var player = Level(2);
		player.Run("wait 3");
		int timer = GameController.timer;
		player.Run("tap PauseButton");
		player.Run("wait 5");
		Assert.True(GameController.gamePaused);
		Assert.Equal(0f, AudioListener.volume);
		player.Run("tap moregamesbtn");
		Assert.Contains("more games", OBMENOAdsManager.Instance.requests);
		player.Run("tap closebtn");
		player.Run("wait 1");
		Assert.False(GameController.gamePaused);
		Assert.Equal(1f, AudioListener.volume);
		// The clock resumes after close, so the check allows up to 2 s past the reading taken
		// before the pause.
		Assert.InRange(GameController.timer, timer, timer + 2);

		var scene = GameObject.Find("GameController");
		player.Run("tap PauseButton");
		player.Run("wait 1.1");
		player.Run("tap resetbtn");
		player.Run("wait 0.1");
		// The reset reload destroyed the old objects, which the stub's == reports as null.
		Assert.True(scene == null);
		Assert.Equal("level2", Application.loadedLevelName);

		player.Run("tap PauseButton");
		player.Run("wait 1.1");
		player.Run("tap homebtn");
		player.Run("wait 0.1");
		Assert.Equal("menupage", Application.loadedLevelName);
	}
}
