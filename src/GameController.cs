/*
 * Runs one level of a bow-and-arrow shooting game in Unity: it reads the level number from the
 * scene name, sets that level's arrow count, time limit and sky, and lays out the GUI. Each
 * unpaused frame, Update runs five steps in a fixed order: drag aiming, reload countdown, arrow
 * orientation, countdown timer, and end-of-level checks. The last step reads the time left that
 * the timer step has just written. Most game state lives in public static fields, so it outlives
 * this component and is shared with the level-complete, level-fail, sound and bow scripts. While
 * gamePaused is set, the frame only checks taps on the help popup and the pause-screen buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Camera position captured in Start; throwArrow puts the camera back here after every shot.
	/// </summary>
	private Vector3 cameraPos = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Mouse position from the previous frame of a drag, so that each frame only the new movement
	/// is added to the aim.
	/// </summary>
	private Vector3 init = new Vector3(0f, 0f, 0f);

	private Vector3 diff = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// Scratch vector that restrictBoundaries uses to clamp the aim without allocating.
	/// </summary>
	private Vector3 temp = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// True from a press that starts an aim until the button is released; while it is true, mouse
	/// movement steers finalpos.
	/// </summary>
	private bool scroller;

	private GameObject mainAim;

	public static GameObject arrow;

	public static GameObject shootArrow;

	private GameObject targetObject;

	private Animator anim;

	public static GameObject bowArr;

	private Animator handAnim;

	public static int currentLevel;

	public static bool gamePaused = false;

	private int readyArrowHash;

	private int handdownHash;

	/// <summary>
	/// Force magnitude applied along the unit shot direction when an arrow is released.
	/// </summary>
	public static int bowStrength = 4000;

	private bool arrowReady = true;

	public static int totalArrows = 0;

	public static int time_to_complete = 0;

	/// <summary>
	/// Arrows in flight that PointArrowDirection turns along their velocity; it trims the list back
	/// to the newest one.
	/// </summary>
	public static List<GameObject> Arrows = new List<GameObject>(10);

	/// <summary>
	/// Frames left before the next arrow is ready. Each shot sets it to 150, and throwArrow
	/// subtracts one per unpaused frame.
	/// </summary>
	public static int nextCounter = 150;

	public static bool releasedArrow = false;

	/// <summary>
	/// Whole seconds of unpaused play counted so far; displayTime adds to it and Start resets it.
	/// </summary>
	public static int timer = 0;

	/// <summary>
	/// The whole-second Time.time at the last timer sample; resetting it on resume keeps paused
	/// time out of timer.
	/// </summary>
	public static int startTime = 0;

	/// <summary>
	/// Seconds left, clamped at 0; checklevelfail treats 0 as running out of time on non-bonus
	/// levels.
	/// </summary>
	public static int revtime = 0;

	public static int num_targets = 0;

	public static int num_jars = 0;

	public static int num_targets_score = 0;

	public static bool LEVELCOMPLETE = false;

	public static bool LEVELFAIL = false;

	public static bool bonuslevel = false;

	public static int leveltoload = 1;

	public static int totalscore = 0;

	public static int bonusscore = 0;

	public static int moneyavailable = 0;

	public static int coinsearned = 0;

	public static bool helprun = false;

	private GUITexture pauseButton;

	private GUITexture pauseScreenBg;

	private GUITexture arrowcountimg;

	private GUITexture timebackground;

	private GUIText timertext;

	private GUIText arrowcount;

	private GUITexture closebtn;

	private GUITexture homebtn;

	private GUITexture resetbtn;

	private GUITexture moregamesbtn;

	private GUITexture blackbg;

	private bool lcplayshow;

	private int levelno;

	/// <summary>
	/// Point the aim eases toward; a drag moves it and restrictBoundaries may reset it.
	/// </summary>
	private Vector3 finalpos;

	public static int score;

	private GUITexture helppopup;

	private bool nextpop;

	private soundcontroller sc;

	private soundcontrollerBG bgs;

	public static bool mute;

	private GameObject SkySet;

	private void Start()
	{
		this.sc = GameObject.Find("soundclipps").GetComponent<soundcontroller>();
		this.bgs = GameObject.Find("soundbg").GetComponent<soundcontrollerBG>();
		this.SkySet = GameObject.Find("GameBGModel/sky_set");
		GameController.bonusscore = 0;
		GameController.score = 0;
		GameController.coinsearned = 0;
		GameController.bonuslevel = false;
		GameController.startTime = 0;
		GameController.timer = 0;

		// The scene name must carry the level number from its sixth character on, e.g. "level7"
		// gives 7; int.Parse throws if anything else is there.
		GameController.currentLevel = int.Parse(Application.loadedLevelName.Substring(5));
		this.levelno = GameController.currentLevel;
		GameController.leveltoload = this.levelno;
		this.lcplayshow = false;
		this.bgs.playBGSound();
		GameController.gamePaused = false;
		GameController.LEVELCOMPLETE = false;
		GameController.LEVELFAIL = false;
		GameController.num_targets = 0;
		GameController.num_targets_score = 0;
		GameController.num_jars = 0;
		// Sets each level's arrows and seconds. Levels 4, 8, 12 and 16 are bonus levels with 50
		// arrows and 50 seconds. Levels 16 to 20 keep the sky texture the scene already has. A
		// number outside 1 to 20 keeps whatever totalArrows and time_to_complete the previous
		// level left in the statics.
		switch (GameController.currentLevel)
		{
		case 1:
			GameController.totalArrows = 8;
			GameController.time_to_complete = 50;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/sky_set") as Texture;
			break;
		case 2:
			GameController.totalArrows = 12;
			GameController.time_to_complete = 80;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/SunSet") as Texture;
			break;
		case 3:
			GameController.totalArrows = 12;
			GameController.time_to_complete = 90;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/NightSky") as Texture;
			break;
		case 4:
			GameController.totalArrows = 50;
			GameController.time_to_complete = 50;
			GameController.bonuslevel = true;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/SunSet") as Texture;
			break;
		case 5:
			GameController.totalArrows = 12;
			GameController.time_to_complete = 80;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/NightSky") as Texture;
			break;
		case 6:
			GameController.totalArrows = 15;
			GameController.time_to_complete = 100;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/sky_set") as Texture;
			break;
		case 7:
			GameController.totalArrows = 12;
			GameController.time_to_complete = 120;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/SunSet") as Texture;
			break;
		case 8:
			GameController.totalArrows = 50;
			GameController.time_to_complete = 50;
			GameController.bonuslevel = true;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/NightSky") as Texture;
			break;
		case 9:
			GameController.totalArrows = 10;
			GameController.time_to_complete = 120;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/sky_set") as Texture;
			break;
		case 10:
			GameController.totalArrows = 15;
			GameController.time_to_complete = 90;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/NightSky") as Texture;
			break;
		case 11:
			GameController.totalArrows = 8;
			GameController.time_to_complete = 80;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/sky_set") as Texture;
			break;
		case 12:
			GameController.totalArrows = 50;
			GameController.time_to_complete = 50;
			GameController.bonuslevel = true;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/NightSky") as Texture;
			break;
		case 13:
			GameController.totalArrows = 12;
			GameController.time_to_complete = 80;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/SunSet") as Texture;
			break;
		case 14:
			GameController.totalArrows = 15;
			GameController.time_to_complete = 100;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/NightSky") as Texture;
			break;
		case 15:
			GameController.totalArrows = 15;
			GameController.time_to_complete = 100;
            SkySet.renderer.material.mainTexture = Resources.Load("SkyTextures/sky_set") as Texture;
			break;
		case 16:
			GameController.totalArrows = 50;
			GameController.time_to_complete = 50;
			GameController.bonuslevel = true;
			break;
		case 17:
			GameController.totalArrows = 18;
			GameController.time_to_complete = 150;
			break;
		case 18:
			GameController.totalArrows = 17;
			GameController.time_to_complete = 120;
			break;
		case 19:
			GameController.totalArrows = 20;
			GameController.time_to_complete = 180;
			break;
		case 20:
			GameController.totalArrows = 20;
			GameController.time_to_complete = 180;
			break;
		}
		// Waits briefly before switching to the chosen bow, so the switch runs after Start has
		// returned.
		StartCoroutine("bowswitcher");
		GameController.startTime = (int)Time.time;
		Input.multiTouchEnabled = false;
		this.mainAim = GameObject.Find("MoveAim");
		// The aim target starts 6 units in front of the camera, and finalpos is set to match so
		// the first frame's easing does not move it.
		this.mainAim.transform.position = Camera.main.transform.position + new Vector3(0f, 0f, 6f);
		this.finalpos = this.mainAim.transform.position;
		GameController.arrow = GameObject.Find("arr");
		this.targetObject = GameObject.Find("targetPoint");
		this.cameraPos = Camera.main.transform.position;
		GameController.bowArr = GameObject.Find("bowarrow1");
		this.handAnim = GameController.bowArr.GetComponent<Animator>();
		// Animator state hashes; directionController compares the hand animator's current state
		// with these to tell whether a release can fire and whether a press can skip the reload
		// wait.
		this.readyArrowHash = Animator.StringToHash("Base Layer.bowShaking");
		this.handdownHash = Animator.StringToHash("Base Layer.handDownAnim");
		this.pauseButton = GameObject.Find("PauseButton").guiTexture;
		this.pauseButton.pixelInset = new Rect(0f, 0f, Screen.width * 0.07f, Screen.width * 0.07f);
		this.pauseButton.transform.position = new Vector3(0.92f, 0.87f, 0f);
		this.blackbg = GameObject.Find("lc_bg_black").guiTexture;
		this.blackbg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		this.blackbg.transform.position = new Vector3(0f, 0f, 1f);
		this.pauseScreenBg = GameObject.Find("PauseBg").guiTexture;
		this.pauseScreenBg.pixelInset = new Rect(0f, 0f, Screen.width * 0.65f, Screen.height * 0.65f);
		this.pauseScreenBg.transform.position = new Vector3(0.16f, 0.15f, 2.5f);
		this.pauseScreenBg.enabled = false;
		this.closebtn = GameObject.Find("closebtn").guiTexture;
		this.closebtn.pixelInset = new Rect(0f, 0f, Screen.width * 0.07f, Screen.width * 0.07f);
		this.closebtn.transform.position = new Vector3(0.75f, -5f, 3f);
		this.closebtn.enabled = false;
		this.homebtn = GameObject.Find("homebtn").guiTexture;
		this.homebtn.pixelInset = new Rect(0f, 0f, Screen.width * 0.085f, Screen.width * 0.085f);
		this.homebtn.transform.position = new Vector3(0.32f, 0.45f, 3f);
		this.homebtn.enabled = false;
		this.resetbtn = GameObject.Find("resetbtn").guiTexture;
		this.resetbtn.pixelInset = new Rect(0f, 0f, Screen.width * 0.085f, Screen.width * 0.085f);
		this.resetbtn.transform.position = new Vector3(0.48f, 0.45f, 3f);
		this.resetbtn.enabled = false;
		this.moregamesbtn = GameObject.Find("moregamesbtn").guiTexture;
		this.moregamesbtn.pixelInset = new Rect(0f, 0f, Screen.width * 0.085f, Screen.width * 0.085f);
		this.moregamesbtn.transform.position = new Vector3(0.65f, 0.45f, 3f);
		this.moregamesbtn.enabled = false;
		this.timebackground = GameObject.Find("timebg").guiTexture;
		this.timebackground.pixelInset = new Rect(0f, 0f, Screen.width * 0.13f, Screen.width * 0.06f);
		this.timebackground.transform.position = new Vector3(0.45f, 0.88f, -1f);
		this.timertext = GameObject.Find("TimerText").guiText;
		this.timertext.transform.position = new Vector3(0.46f, 0.9f, 0f);
		this.timertext.fontSize = Mathf.CeilToInt(Screen.height * 0.029f);
		this.arrowcountimg = GameObject.Find("arrowcountimg").guiTexture;
		this.arrowcountimg = GUIUtils.FindAndFit("arrowcountimg");
		this.arrowcountimg.transform.position = new Vector3(0f, 0.82f, -1f);
		this.arrowcount = GameObject.Find("arrowcount").guiText;
		this.arrowcount.transform.position = new Vector3(0.065f, 0.89f, 0.5f);
		this.arrowcount.fontSize = Mathf.CeilToInt(Screen.height * 0.029f);
		this.arrowcount.text = GameController.totalArrows.ToString();
		// Bonus levels start paused with the camera already facing the aim. Within this class,
		// only hidePauseScreen or the level-1 help tap clears gamePaused.
		if (GameController.bonuslevel)
		{
			Camera.main.transform.LookAt(this.mainAim.transform);
			GameController.gamePaused = true;
		}
		// The help popup shows only on level 1 and only until helprun is set, which lasts for the
		// session because the flag is static. It slides from y=5 to 0.16 over a half-transparent
		// black overlay, and the game stays paused until it is tapped.
		if (GameController.currentLevel == 1 && !GameController.helprun)
		{
			Camera.main.transform.LookAt(this.mainAim.transform);
			GameController.gamePaused = true;
			this.helppopup = GameObject.Find("helppopup").guiTexture;
			this.helppopup.pixelInset = new Rect(0f, 0f, Screen.width * 0.6f, Screen.width * 0.4f);
			this.helppopup.transform.position = new Vector3(0.19f, 5f, 10f);
			iTween.MoveTo(this.helppopup.gameObject, iTween.Hash("y", 0.16f, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.1f));
			Color color = this.blackbg.color;
			color.a = 0.5f;
			this.blackbg.color = color;
			color = this.helppopup.color;
			color.a = 0.5f;
			this.helppopup.color = color;
		}
		// Levels 14 and 15 add a hint line near the bottom of the screen giving how many targets
		// must be hit.
		if (GameController.currentLevel == 14)
		{
			GameObject hint = new GameObject();
			hint.name = "NO_TO_SHOOT";
			hint.AddComponent(typeof(GUIText));
			hint.GetComponent<GUIText>().text = "AIM 10 TARGETS TO COMPLETE THE LEVEL";
			hint.transform.position = new Vector3(0.58f, 0.09f, 0.5f);
			hint.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
			hint.GetComponent<GUIText>().fontSize = Mathf.CeilToInt(Screen.height * 0.03f);
		}
		if (GameController.currentLevel == 15)
		{
			GameObject hint = new GameObject();
			hint.name = "NO_TO_SHOOT";
			hint.AddComponent(typeof(GUIText));
			hint.GetComponent<GUIText>().text = "AIM 12 TARGETS TO COMPLETE THE LEVEL";
			hint.transform.position = new Vector3(0.58f, 0.09f, 0.5f);
			hint.GetComponent<GUIText>().fontStyle = FontStyle.Bold;
			hint.GetComponent<GUIText>().fontSize = Mathf.CeilToInt(Screen.height * 0.03f);
		}
		// Asks the ads manager singleton, when one exists, to show its gameplay ad.
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
		}
		print("trace currentlevel:" + GameController.currentLevel
		      + " archerylocks >>> " + PlayerPrefs.GetInt("archerylocks"));
	}

	private void ReEnableBlink()
	{
	}

	/// <summary>
	/// Coroutine started by name in Start; it only defers the bow switch by one short wait.
	/// </summary>
	private IEnumerator bowswitcher()
	{
		yield return new WaitForSeconds(0.01f);
		BowSwitcher.bows.switchTo(BowSwitcher.currentBow);
	}

	private void Update()
	{
		// The order matters. displayTime refreshes revtime before checklevelfail reads it, so a
		// stale revtime of 0 left from another level cannot fail the level on the first frame.
		if (!GameController.gamePaused)
		{
			this.directionController();
			this.throwArrow();
			this.PointArrowDirection();
			this.displayTime();
			this.checklevelfail();
		}
		else if (!GameController.LEVELCOMPLETE && !GameController.LEVELFAIL && Input.GetMouseButtonDown(0))
		{
			// The tap on the help popup ends the help: timer and startTime restart so reading the
			// help costs no time, the overlay clears, the popup moves off-screen, and helprun is
			// set so it never shows again this session.
			if (!GameController.helprun && GameController.currentLevel == 1 && !GameController.bonuslevel && this.helppopup.GetScreenRect().Contains(Input.mousePosition))
			{
				GameController.gamePaused = false;
				GameController.timer = 0;
				GameController.startTime = (int)Time.time;
				Color color = this.blackbg.color;
				color.a = 0f;
				this.blackbg.color = color;
				this.helppopup.transform.position = new Vector3(-5.19f, 0.16f, 10f);
				GameController.helprun = true;
				this.bgs.playBGSound();
			}
			if (this.closebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				this.hidePauseScreen();
			}
			if (this.moregamesbtn.enabled && this.moregamesbtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Debug.Log("more games");
				if (OBMENOAdsManager.Instance)
				{
					OBMENOAdsManager.Instance.ShowMoreGames();
				}
			}
			// Going home and resetting both restore the volume that showPauseScreen set to 0,
			// following the mute setting, because loading a scene leaves AudioListener.volume as
			// it is.
			if (this.homebtn.enabled)
			{
				if (this.homebtn.GetScreenRect().Contains(Input.mousePosition))
				{
					Application.LoadLevel("menupage");

					if (GameController.mute)
					{
						AudioListener.volume = 0f;
					}
					else
					{
						AudioListener.volume = 1f;
					}
				}
			}
			// Reset does nothing on the bonus levels 4, 8, 12 and 16; it reloads the scene named
			// "level" plus the number, e.g. "level7".
			if (this.resetbtn.enabled && this.resetbtn.GetScreenRect().Contains(Input.mousePosition) && GameController.leveltoload != 4 && GameController.leveltoload != 8 && GameController.leveltoload != 12 && GameController.leveltoload != 16)
			{

				Application.LoadLevel("level" + GameController.leveltoload);

				if (GameController.mute)
				{
					AudioListener.volume = 0f;
				}
				else
				{
					AudioListener.volume = 1f;
                }
			}
		}
	}

	/// <summary>
	/// Called every unpaused frame. Running out of time fails only non-bonus levels, while running
	/// out of arrows fails any level that is not complete. A completed bonus level shows its page
	/// once, because LEVELCOMPLETE is cleared right away. A completed normal level starts
	/// showlcpage once, guarded by lcplayshow.
	/// </summary>
	private void checklevelfail()
	{
		if (!GameController.bonuslevel && !GameController.LEVELCOMPLETE && GameController.revtime <= 0)
		{
			LevelFailScript.me.showpage();
			this.LevelFailAdd();
			this.sc.levelfailsoundd();
			this.bgs.StopBGSound();
			// Levels 3, 5, 8, 10, 12 and 14 have a RainEffect object whose audio has to be stopped
			// on its own; on other levels the Find would return null.
			if (GameController.currentLevel == 3 || GameController.currentLevel == 5 || GameController.currentLevel == 8 || GameController.currentLevel == 10 || GameController.currentLevel == 12 || GameController.currentLevel == 14)
			{
				GameObject.Find("RainEffect").GetComponent<AudioSource>().Stop();
			}
			beepcontrol.obj.stopBeepSound();
		}
		if (GameController.bonuslevel && GameController.LEVELCOMPLETE)
		{
			BonusLevelComplete.me.showPage();
			this.LevelCompleteAdd();
			GameController.LEVELCOMPLETE = false;
			this.sc.levelcompletesoundd();
			this.bgs.StopBGSound();
			if (GameController.currentLevel == 3 || GameController.currentLevel == 5 || GameController.currentLevel == 8 || GameController.currentLevel == 10 || GameController.currentLevel == 12 || GameController.currentLevel == 14)
			{
				GameObject.Find("RainEffect").GetComponent<AudioSource>().Stop();
			}
			beepcontrol.obj.stopBeepSound();
		}
		// totalArrows goes down when a reload finishes, not when a shot is fired. So on a level
		// with 8 arrows, the failure fires when the eighth shot's reload ends, unless a hit has
		// completed the level by then.
		if (GameController.totalArrows <= 0 && !GameController.LEVELCOMPLETE)
		{
			LevelFailScript.me.showpage();
			this.LevelFailAdd();
			this.sc.levelfailsoundd();
			this.bgs.StopBGSound();
			if (GameController.currentLevel == 3 || GameController.currentLevel == 5 || GameController.currentLevel == 8 || GameController.currentLevel == 10 || GameController.currentLevel == 12 || GameController.currentLevel == 14)
			{
				GameObject.Find("RainEffect").GetComponent<AudioSource>().Stop();
			}
			beepcontrol.obj.stopBeepSound();
		}
		if (!GameController.bonuslevel && GameController.LEVELCOMPLETE && !this.lcplayshow)
		{
			StartCoroutine("showlcpage");
			this.lcplayshow = true;
		}
	}

	/// <summary>
	/// Waits 0.7 seconds before showing the end page. Level 15 shows the game-won page instead of
	/// the level-complete page and requests no level-complete ad.
	/// </summary>
	private IEnumerator showlcpage()
	{
		yield return new WaitForSeconds(0.7f);
		if (GameController.currentLevel == 15)
		{
			GameWin.gameWinRef.showWinGame();
		}
		else
		{
			levelcompleteScript.me.showPage();
			this.LevelCompleteAdd();
		}
		this.sc.levelcompletesoundd();
		this.bgs.StopBGSound();
		if (GameController.currentLevel == 3 || GameController.currentLevel == 5 || GameController.currentLevel == 8 || GameController.currentLevel == 10 || GameController.currentLevel == 12 || GameController.currentLevel == 14)
		{
			GameObject.Find("RainEffect").GetComponent<AudioSource>().Stop();
		}
		beepcontrol.obj.stopBeepSound();
	}

	/// <summary>
	/// Handles aiming and firing input, but only while an arrow is ready; otherwise the aim does
	/// not move and the camera is left where it is.
	/// </summary>
	private void directionController()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A press while the hand is in the hand-down state zeroes nextCounter, so the next
			// throwArrow call finishes the reload at once instead of waiting up to 150 frames.
			if (this.handAnim.GetCurrentAnimatorStateInfo(0).nameHash == this.handdownHash)
			{
				GameController.nextCounter = 0;
			}
		}
		if (this.arrowReady)
		{
			if (Input.GetMouseButtonDown(0))
			{
				// A press outside the pause button starts a drag and raises the hand. A press on
				// the pause button opens the pause screen instead.
				if (!this.pauseButton.GetScreenRect().Contains(Input.mousePosition) && !GameController.LEVELCOMPLETE && !GameController.LEVELFAIL)
				{
					this.scroller = true;
					this.init = Input.mousePosition;
					this.handAnim.SetBool("handUp", true);
					this.handAnim.SetBool("wrongShoot", false);
					this.sc.bowpull();
					if (GameController.nextCounter > 0)
					{
						GameController.nextCounter = 0;
					}
				}
				if (this.pauseButton.GetScreenRect().Contains(Input.mousePosition))
				{
					this.showPauseScreen();
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				this.scroller = false;
				this.finalpos = this.mainAim.transform.position;
				// An arrow fires only if the hand animator has reached the ready state by the time
				// the button is released; releasing earlier plays the wrong-shot animation and
				// fires nothing.
				if (this.handAnim.GetCurrentAnimatorStateInfo(0).nameHash == this.readyArrowHash)
				{
					GameController.arrow.SetActive(false);
					// The shot flies from the held arrow's position toward targetPoint. The held
					// arrow is hidden, and a fresh copy is loaded from Resources, made
					// non-kinematic and pushed with a force of bowStrength.
					Vector3 direction = (this.targetObject.transform.position - GameController.arrow.transform.position).normalized;
					GameController.shootArrow = Instantiate(Resources.Load("arr")) as GameObject;
					GameController.shootArrow.rigidbody.isKinematic = false;
					GameController.shootArrow.transform.position = GameController.arrow.transform.position;
					GameController.shootArrow.transform.rotation = GameController.arrow.transform.rotation;
					GameController.shootArrow.rigidbody.AddForce(direction * GameController.bowStrength);
					// Adding the arrow here, before PointArrowDirection runs in the same frame,
					// lets that method destroy the previous arrow right away.
					GameController.Arrows.Add(GameController.shootArrow);
					this.arrowReady = false;
					GameController.nextCounter = 150;
					GameController.releasedArrow = true;
					this.handAnim.SetBool("handUp", false);
					this.handAnim.SetBool("handDown", true);
					this.handAnim.SetBool("makeReady", false);
					this.sc.bowreleasee();
				}
				else
				{
					this.handAnim.SetBool("wrongShoot", true);
					this.handAnim.SetBool("handUp", false);
					this.handAnim.SetBool("handDown", false);
					soundcontroller.bowBool = true;
				}
			}
			if (this.scroller)
			{
				// The aim target moves 0.05 world units per pixel dragged; for example, 40 pixels
				// to the right moves finalpos 2 units along x.
				this.diff = Input.mousePosition - this.init;
				this.init = Input.mousePosition;
				this.finalpos += this.diff * 0.05f;
				// Every level clamps x to -10..10 and y to at least 18. The top limit is 21 for
				// levels 1 to 13, 23 for levels 14 and 15, and 22 for levels 16 to 20. Clamping
				// only happens while dragging.
				if (this.levelno == 1)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 2)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 3)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 4)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 5)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 6)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 7)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 8)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 9)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 10)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 11)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 12)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 13)
				{
					this.restrictBoundaries(-10, 10, 21, 18);
				}
				if (this.levelno == 14)
				{
					this.restrictBoundaries(-10, 10, 23, 18);
				}
				if (this.levelno == 15)
				{
					this.restrictBoundaries(-10, 10, 23, 18);
				}
				if (this.levelno == 16)
				{
					this.restrictBoundaries(-10, 10, 22, 18);
				}
				if (this.levelno == 17)
				{
					this.restrictBoundaries(-10, 10, 22, 18);
				}
				if (this.levelno == 18)
				{
					this.restrictBoundaries(-10, 10, 22, 18);
				}
				if (this.levelno == 19)
				{
					this.restrictBoundaries(-10, 10, 22, 18);
				}
				if (this.levelno == 20)
				{
					this.restrictBoundaries(-10, 10, 22, 18);
				}
			}
			// The aim covers 2% of the remaining gap to finalpos each frame; with a 10-unit gap it
			// moves 0.2 units, then 0.196 on the next frame, and so on.
			this.mainAim.transform.position += (this.finalpos - this.mainAim.transform.position) * 0.02f;
			Camera.main.transform.LookAt(this.mainAim.transform);
		}
	}

	/// <summary>
	/// Clamps the current aim position rather than finalpos. When the aim is past a bound, finalpos
	/// is set to the aim's unclamped position, which drops any pending drag movement. The aim is
	/// then snapped to the bound.
	/// </summary>
	private void restrictBoundaries(int left, int right, int top, int bottm)
	{
		this.temp.x = this.mainAim.transform.position.x;
		this.temp.y = this.mainAim.transform.position.y;
		this.temp.z = this.mainAim.transform.position.z;
		if (this.temp.x < left)
		{
			this.temp.x = left;
			this.finalpos = this.mainAim.transform.position;
		}
		if (this.temp.x > right)
		{
			this.temp.x = right;
			this.finalpos = this.mainAim.transform.position;
		}
		if (this.temp.y > top)
		{
			this.temp.y = top;
			this.finalpos = this.mainAim.transform.position;
		}
		if (this.temp.y < bottm)
		{
			this.temp.y = bottm;
			this.finalpos = this.mainAim.transform.position;
		}
		this.mainAim.transform.position = this.temp;
	}

	/// <summary>
	/// Each arrow's forward direction turns toward its velocity by a fraction of the angle equal to
	/// Time.deltaTime, about 1/60 per frame at 60 fps, so arrows tilt gradually along their arc.
	/// Null entries and arrows without a rigidbody are skipped.
	/// </summary>
	private void PointArrowDirection()
	{
		for (int i = 0; i < GameController.Arrows.Count; i++)
		{
			if (GameController.Arrows[i] != null && GameController.Arrows[i].rigidbody != null)
			{
				GameController.Arrows[i].transform.forward = Vector3.Slerp(GameController.Arrows[i].transform.forward, GameController.Arrows[i].rigidbody.velocity.normalized, Time.deltaTime);
			}
		}
		// Only one arrow is removed per call; since at most one shot is added per frame, this
		// keeps just the newest arrow in the scene.
		if (GameController.Arrows.Count > 1)
		{
			GameObject oldest = GameController.Arrows[0];
			GameController.Arrows.RemoveAt(0);
			DestroyObject(oldest);
		}
	}

	/// <summary>
	/// The reload runs only while no arrow is ready. When nextCounter reaches 0 or below, it shows
	/// the held arrow again, puts the camera back at its start position, resets the hand animation
	/// and uses up one arrow.
	/// </summary>
	private void throwArrow()
	{
		if (!this.arrowReady)
		{
			GameController.nextCounter--;
			if (GameController.nextCounter <= 0)
			{
				GameController.arrow.SetActive(true);
				this.arrowReady = true;
				GameController.releasedArrow = false;
				Camera.main.transform.position = this.cameraPos;
				Camera.main.transform.LookAt(this.mainAim.transform);
				GameController.shootArrow = null;
				this.handAnim.SetBool("makeReady", true);
				this.handAnim.SetBool("handDown", false);
				GameController.totalArrows--;
			}
		}
	}

	private void displayTime()
	{
		if (this.timertext != null)
		{
			// Time.time is cut to whole seconds both here and in startTime, so timer adds one
			// whenever a second boundary passes. With time_to_complete 80 and timer 75, revtime is
			// 5 and the display reads "00:05"; 125 seconds would read "02:05".
			GameController.timer += (int)Time.time - GameController.startTime;
			GameController.startTime = (int)Time.time;
			GameController.revtime = GameController.time_to_complete - GameController.timer;
			if (GameController.revtime < 0)
			{
				GameController.revtime = 0;
			}
			this.timertext.text = string.Format("{0:00}:{1:00}", GameController.revtime / 60, GameController.revtime % 60);
		}
		// The warning beep is asked to start on every frame with 1 to 10 seconds left, and stops
		// when time reaches 0.
		if (GameController.revtime <= 10 && GameController.revtime > 0)
		{
			beepcontrol.obj.startBeepSound();
		}
		if (GameController.revtime <= 0)
		{
			beepcontrol.obj.stopBeepSound();
		}
		this.arrowcount.text = GameController.totalArrows.ToString();
	}

	/// <summary>
	/// Opening the pause screen mutes all audio, sets gamePaused, and slides the panel and its four
	/// buttons up from below the screen. Their delays are staggered from 0.07 to 0.5 seconds, and
	/// the black overlay is set half-transparent.
	/// </summary>
	private void showPauseScreen()
	{
		AudioListener.volume = 0f;

		this.pauseScreenBg.enabled = true;
		// On levels 14 and 15 the panel gets a different GUI depth (z) from the other levels.
		if (GameController.currentLevel == 14 || GameController.currentLevel == 15)
		{
			this.pauseScreenBg.transform.position = new Vector3(0.16f, 10f, 2.8f);
		}
		else
		{
			this.pauseScreenBg.transform.position = new Vector3(0.16f, 10f, 2.6f);
		}
		iTween.MoveTo(this.pauseScreenBg.gameObject, iTween.Hash("y", 0.185f, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.07f));
		GameController.gamePaused = true;
		this.pauseButton.enabled = false;
		this.closebtn.enabled = true;
		this.closebtn.transform.position = new Vector3(0.75f, -5f, 3f);
		iTween.MoveTo(this.closebtn.gameObject, iTween.Hash("y", 0.68, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.5f));
		this.homebtn.enabled = true;
		this.homebtn.transform.position = new Vector3(0.29f, -1f, 3f);
		iTween.MoveTo(this.homebtn.gameObject, iTween.Hash("y", 0.395, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.2f));
		this.resetbtn.enabled = true;
		this.resetbtn.transform.position = new Vector3(0.455f, -1f, 3f);
		iTween.MoveTo(this.resetbtn.gameObject, iTween.Hash("y", 0.395f, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.3f));
		this.moregamesbtn.enabled = true;
		this.moregamesbtn.transform.position = new Vector3(0.62f, -1f, 3f);
		iTween.MoveTo(this.moregamesbtn.gameObject, iTween.Hash("y", 0.395f, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.4f));
		Color color = this.blackbg.color;
		color.a = 0.5f;
		this.blackbg.color = color;
	}

	/// <summary>
	/// Closing the pause screen hides its buttons, clears the overlay and brings the volume back in
	/// line with mute. It also resets startTime, so displayTime does not count the seconds spent
	/// paused.
	/// </summary>
	private void hidePauseScreen()
	{
		this.pauseScreenBg.enabled = false;
		GameController.gamePaused = false;
		this.pauseButton.enabled = true;
		GameController.startTime = (int)Time.time;
		this.homebtn.enabled = false;
		this.resetbtn.enabled = false;
		this.moregamesbtn.enabled = false;
		this.closebtn.enabled = false;
		Color color = this.blackbg.color;
		color.a = 0f;
		this.blackbg.color = color;
		if (GameController.mute)
		{
			AudioListener.volume = 0f;
		}
		else
		{
			AudioListener.volume = 1f;
        }
	}

	private void LevelCompleteAdd()
	{
		Debug.Log("Level complete");
		StartCoroutine(RequestToLoadAds(1.1f, GameState.LEVEL_COMPLETE));
	}

	private void LevelFailAdd()
	{
		Debug.Log("level fail");
		StartCoroutine(RequestToLoadAds(0.9f, GameState.LEVEL_FAIL));
	}

	/// <summary>
	/// Asks the ads manager, when one exists, to show a popup ad at once and another ad after
	/// waitTime: 1.1 seconds after a level is completed, 0.9 seconds after it fails.
	/// </summary>
	private IEnumerator RequestToLoadAds(float waitTime, GameState _state)
	{
		if (OBMENOAdsManager.Instance)
			OBMENOAdsManager.Instance.ShowPopupAd(_state);

		yield return new WaitForSeconds(waitTime);

		if (OBMENOAdsManager.Instance)
			OBMENOAdsManager.Instance.ShowAd(_state);
	}
}
