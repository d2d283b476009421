/*
 * Builds each game scene in code instead of loading a scene file. Register maps every scene name
 * to a builder for Engine.RegisterScene, and registers the prefabs and sky textures that the
 * scripts load through Resources. Each builder creates the named objects that its scripts look up,
 * fills the scripts' fields, and adds the scene's main script through Script<T>. Script<T> also
 * adds an ads manager, and every builder calls it once, so each scene gets exactly one.
 */
using UnityEngine;

/// <summary>
/// The scenes that the player builds in place of the engine's scene files: each holds the objects
/// that its scripts find, by the names in the code, and fills the scripts' inspector fields. GUI
/// objects start at scale (0, 0, 1) with a blank texture; the scripts place them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// These are the three product ids that the store scene hands to OBMENOInApps as its full SKU
	/// list.
	/// </summary>
	public static readonly string[] storeSkus = {
		"com.obrono.archerychallenge.noads",
		"com.obrono.archerychallenge.unlockallbows",
		"com.obrono.archerychallenge.unlockalllevelsandbows",
	};

	/// <summary>
	/// One texture is shared by every Gui object, so any sizing taken from the texture sees 128 by
	/// 128.
	/// </summary>
	static readonly Texture blank = new Texture(128, 128);

	// MENU picks the menu page's script: menuPageNew, else MenuScript or menuScriptNSR.
	public static void Register(string menu)
	{
		// The lambda captures the menu argument, so every load of menupage rebuilds the menu with
		// the same chosen script.
		Engine.RegisterScene("menupage", () => Menu(menu));
		Engine.RegisterScene("chapterselection", ChapterSelection);
		Engine.RegisterScene("upgrade", Upgrade);
		Engine.RegisterScene("setting", Setting);
		Engine.RegisterScene("store", Store);
		Engine.RegisterScene("testing", Testing);
		for (int level = 1; level <= 20; level++)
		{
			// The for variable is a single variable shared by every iteration, so without this
			// copy all twenty closures would see 21 and build level21.
			int n = level;
			Engine.RegisterScene("level" + n, () => Level(n));
		}
		var arrow = new GameObject("arr").AddComponent<Rigidbody>();
		// The prefab is kinematic, so Physics.Step skips the template while it sits in the scene.
		arrow.isKinematic = true;
		Resources.Register("arr", arrow.gameObject);
		Resources.Register("bottleBlast_brown", new GameObject("bottleBlast_brown").AddComponent<ParticleSystem>().gameObject);
		Resources.Register("bottleBlast_brown1", new GameObject("bottleBlast_brown1").AddComponent<ParticleSystem>().gameObject);
		// The target prefab uses the same layout as the targets in a level, placed at the origin.
		Resources.Register("targetarrow", Target("targetarrow", Vector3.zero));
		foreach (var sky in new[] { "sky_set", "SunSet", "NightSky" })
		{
			// Each sky gets its own texture carrying the sky's name.
			Resources.Register("SkyTextures/" + sky, new Texture(128, 128) { name = sky });
		}
	}

	/// <summary>
	/// The object stays at the root when no parent is given. Pages pass their own transform so that
	/// they can find their buttons with FindChild.
	/// </summary>
	static GUITexture Gui(string name, Transform parent = null)
	{
		var gui = new GameObject(name).AddComponent<GUITexture>();
		gui.texture = blank;
		gui.transform.localScale = new Vector3(0f, 0f, 1f);
		gui.transform.parent = parent;
		return gui;
	}

	static void Guis(params string[] names)
	{
		foreach (var name in names)
		{
			Gui(name);
		}
	}

	/// <summary>
	/// Unlike Gui, this leaves the scale and texture alone, because a GUIText has neither.
	/// </summary>
	static GUIText Text(string name, Transform parent = null)
	{
		var text = new GameObject(name).AddComponent<GUIText>();
		text.transform.parent = parent;
		return text;
	}

	static T Script<T>(string name) where T : Component
	{
		// Adding the ads manager first puts one in each scene built through this. The type check
		// stops the call from recursing when the manager itself is requested.
		if (typeof(T) != typeof(OBMENOAdsManager))
		{
			Script<OBMENOAdsManager>("OBMENOAdsManager");
		}
		return new GameObject(name).AddComponent<T>();
	}

	static void Menu(string menu)
	{
		Guis("menubg", "title_archery", "title_3d", "play_glow", "play_btn", "settings_btn", "moregames_btn", "leader", "achive");
		var particles = new GameObject("particles").AddComponent<ParticleSystem>();
		// The particles start inactive and are handed only to MenuScript and menuScriptNSR. Any
		// other MENU value, including null, gives menuPageNew.
		particles.gameObject.SetActive(false);
		if (menu == "MenuScript")
		{
			Script<MenuScript>("menu").particles = particles;
		}
		else if (menu == "menuScriptNSR")
		{
			Script<menuScriptNSR>("menu").particles = particles;
		}
		else
		{
			Script<menuPageNew>("menu");
		}
	}

	static void ChapterSelection()
	{
		Guis("loading..", "background", "title", "backbtn");
		for (int i = 1; i <= 16; i++)
		{
			Gui("icon" + i);
			// Only icons 2 to 16 get a lock, so the first chapter is always open: 16 icons and 15
			// locks.
			if (i > 1)
			{
				Gui("lock" + i);
			}
		}
		// The area in which icons take taps: the script fits it but leaves its place to the scene.
		var touchArea = Gui("TouchArea");
		touchArea.transform.position = new Vector3(0.5f, 0.475f, 0f);
		// GetScreenRect adds a share of the screen centred on the position. On 1280 by 720, the
		// area runs across the full width and from y 144 (342 minus 198) to y 540.
		touchArea.transform.localScale = new Vector3(1f, 0.55f, 1f);
		Script<Chapterselection>("chapterselection");
	}

	static void Upgrade()
	{
		var background = Gui("background");
		for (int i = 1; i <= 6; i++)
		{
			// Each of the six bows gets three objects; bow 1, for example, gives boww1, bow01 and
			// bowinfo1.
			Guis("boww" + i, "bow0" + i, "bowinfo" + i);
		}
		Guis("available_txt", "cost", "buybtn", "equip", "equiped", "moregames_btn", "nextbtn", "homebtn", "TransparentBG", "loading..");
		Text("bowcost");
		Text("money");
		Text("statustext");
		Script<bowupgradeScript>("upgrade").background = background;
	}

	static void Setting()
	{
		var bg = Gui("settings_bg");
		Guis("settings_book", "settings_bribevia", "settings_backbtn", "resetbtn", "lc_bg_black", "popupbg", "yesbtn", "nobtn", "soundoff", "soundon");
		Script<settingsController>("settings").bg = bg;
	}

	static void Store()
	{
		Guis("storebg", "StoreFrame", "noadd", "unlockbows", "levelunlock", "buyNoAds", "buyAllBows", "buyAllBowsLevels", "homebtn", "moregames_btn");
		// The product list and key are set on the billing script before the manager and store
		// objects exist.
		var inApps = Script<OBMENOInApps>("OBMENOInApps");
		inApps.allSkus = storeSkus;
		inApps.key = "stand-in billing key";
		new GameObject("OBMENOInAppManager").AddComponent<OBMENOInAppManager>();
		new GameObject("store").AddComponent<StoreScript>();
	}

	// A target: a parent with an animator, the scoring "Goal" and the camera's "campoint" before it.
	static GameObject Target(string name, Vector3 position)
	{
		var target = new GameObject(name);
		target.AddComponent<Animator>();
		var goal = new GameObject("Goal");
		goal.AddComponent<SphereCollider>().radius = 2f;
		goal.transform.parent = target.transform;
		goal.AddComponent<TargetAimScript>();
		// The local offset puts the camera point 2 above the target and 12 back toward the
		// shooter, whose camera sits at z 0.
		var campoint = new GameObject("campoint").transform;
		campoint.parent = target.transform;
		campoint.localPosition = new Vector3(0f, 2f, -12f);
		target.transform.position = position;
		return target;
	}

	static T Sound<T>(string name) where T : Component
	{
		var script = new GameObject(name).AddComponent<T>();
		// The AudioSource sits on the script's own object, beside the clip fields that the caller
		// fills in.
		script.gameObject.AddComponent<AudioSource>();
		return script;
	}

	static void Level(int n)
	{
		var camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 20f, 0f);
		new GameObject("targetPoint").transform.parent = new GameObject("MoveAim").transform;
		// The arrow starts 1 ahead of the camera, at the same height of 20.
		new GameObject("arr").transform.position = new Vector3(0f, 20f, 1f);
		var hand = new GameObject("bowarrow1").AddComponent<Animator>();
		// In the Animator stub the first rule whose bool has been held long enough wins. handDown
		// therefore takes effect at once and beats handUp, which needs half a second.
		hand.rules.Add(("handDown", "Base Layer.handDownAnim", 0f));
		hand.rules.Add(("handUp", "Base Layer.bowShaking", 0.5f));
		var bows = new GameObject("bows").AddComponent<BowSwitcher>();
		for (int i = 1; i <= 6; i++)
		{
			// BowSwitcher.switchTo finds bow1 to bow6 with FindChild, so all six children must
			// exist.
			new GameObject("bow" + i).transform.parent = bows.transform;
		}
		new GameObject("sky_set").AddComponent<Renderer>().transform.parent = new GameObject("GameBGModel").transform;
		if (n == 3 || n == 5 || n == 8 || n == 10 || n == 12 || n == 14)
		{
			var rain = new GameObject("RainEffect").AddComponent<AudioSource>();
			rain.clip = new AudioClip("rainfall");
			// The clip is set before Play, because Play marks the source as playing only when it
			// has a clip. This rain runs on levels 3, 5, 8, 10, 12 and 14.
			rain.Play();
		}

		var sounds = Sound<soundcontroller>("soundclipps");
		sounds.levelcompletesound = new AudioClip("levelcomplete");
		sounds.levelfailsound = new AudioClip("levelfail");
		sounds.bowpullsound = new AudioClip("bowpull");
		sounds.bowreleasesound = new AudioClip("bowrelease");
		sounds.arrowhitsound = new AudioClip("arrowhit");
		Sound<soundcontrollerBG>("soundbg").soundbg = new AudioClip("soundbg");
		Sound<beepcontrol>("beepcontrol").beepsound = new AudioClip("beep");

		Guis("PauseButton", "lc_bg_black", "PauseBg", "closebtn", "homebtn", "resetbtn", "moregamesbtn", "timebg", "arrowcountimg");
		Text("TimerText");
		Text("arrowcount");
		if (n == 1)
		{
			Gui("helppopup");
		}
		var complete = new GameObject("levelcomplete").AddComponent<levelcompleteScript>();
		// Several pages each own a home_btn child. Each page finds its own through FindChild, so
		// the shared name does not mix them up.
		Gui("home_btn", complete.transform);
		Guis("nextbtn_texture", "moregames_btn1", "share", "lc_main");
		foreach (var text in new[] { "score_text", "bonusscore_text", "totalscore_text", "timeplayer_text", "coinsearned_text" })
		{
			Text(text);
		}
		var fail = new GameObject("levelfail").AddComponent<LevelFailScript>();
		Gui("lf_main", fail.transform);
		Gui("retry_btn", fail.transform);
		Gui("home_btn", fail.transform);
		var bonus = new GameObject("bonuscomplete").AddComponent<BonusLevelComplete>();
		Gui("bonus_main", bonus.transform);
		Gui("next_btn", bonus.transform);
		Gui("home_btn", bonus.transform);
		Text("bonus_score_text", bonus.transform);
		var win = new GameObject("gamewin").AddComponent<GameWin>();
		Gui("win_main", win.transform);
		Gui("home_btn", win.transform);
		Text("win_total_text", win.transform);

		new GameObject("Score").AddComponent<TextMesh>().transform.parent = new GameObject("ScoreClip").transform;
		new GameObject("CoinsPos").transform.position = new Vector3(-10f, 25f, 40f);
		// Targets, jars and fans stand in a row 40 ahead, where a level shot drops to 18.8; the
		// first target is in line with the starting aim. A backstop behind takes the misses.
		for (int i = 0; i < 16; i++)
		{
			// Even i goes right at i times 2.5 and odd i goes left at (i+1) times 2.5. The first
			// five x values are 0, -5, 5, -10 and 10, and i = 15 lands at -40.
			var position = new Vector3(i % 2 == 0 ? i * 2.5f : -(i + 1) * 2.5f, 18.8f, 40f);
			if (i < 8 && i % 2 == 0)
			{
				// i = 0, 2, 4 and 6 give target1 to target4 at x 0, 5, 10 and 15.
				Target("target" + (i / 2 + 1), position);
				continue;
			}
			// The remaining eight slots below 12 become jars, and slots 12 to 15 become fans. The
			// fans also carry bottleBlastScript, so they can burst like jars.
			var jar = new GameObject(i < 12 ? "jar" : "fan");
			jar.transform.position = position;
			jar.AddComponent<SphereCollider>().radius = 1f;
			jar.AddComponent<bottleBlastScript>();
			if (i >= 12)
			{
				jar.AddComponent<fanRotatScript>().axis = "z";
			}
		}
		var backstop = new GameObject("backstop");
		backstop.transform.position = new Vector3(0f, 20f, 130f);
		// A radius of 80 centred at z 130 puts the front face at z 50, just behind the row at z
		// 40.
		backstop.AddComponent<SphereCollider>().radius = 80f;
		backstop.AddComponent<GarbageCollision>();

		// Levels 4, 8, 12 and 16 get the bonus popup and a cannon placed 3 above the row.
		if (n % 4 == 0 && n <= 16)
		{
			Gui("bonus_popup", new GameObject("bonuspopup").AddComponent<bonusPopupScript>().transform);
			new GameObject("canon").AddComponent<generateCanonScript>().transform.position = new Vector3(0f, 23f, 40f);
		}
		new GameObject("StatusCheck").AddComponent<StatusCheck>();
		Script<GameController>("GameController");
	}

	static void Testing()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		// Camera.main finds only the object named Main Camera, so this second camera is never
		// returned by it.
		new GameObject("Camera").AddComponent<Camera>();
		Script<testing>("testing");
	}
}
