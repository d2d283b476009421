using UnityEngine;

/// <summary>
/// The scenes that the player builds in place of the engine's scene files: each holds the objects
/// that its scripts find, by the names in the code, and fills the scripts' inspector fields. GUI
/// objects start at scale (0, 0, 1) with a blank texture; the scripts place them.
/// </summary>
public static class Scenes
{
	public static readonly string[] storeSkus = {
		"com.obrono.archerychallenge.noads",
		"com.obrono.archerychallenge.unlockallbows",
		"com.obrono.archerychallenge.unlockalllevelsandbows",
	};

	static readonly Texture blank = new Texture(128, 128);

	// MENU picks the menu page's script: menuPageNew, else MenuScript or menuScriptNSR.
	public static void Register(string menu)
	{
		Engine.RegisterScene("menupage", () => Menu(menu));
		Engine.RegisterScene("chapterselection", ChapterSelection);
		Engine.RegisterScene("upgrade", Upgrade);
		Engine.RegisterScene("setting", Setting);
		Engine.RegisterScene("store", Store);
		Engine.RegisterScene("testing", Testing);
	}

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

	static GUIText Text(string name, Transform parent = null)
	{
		var text = new GameObject(name).AddComponent<GUIText>();
		text.transform.parent = parent;
		return text;
	}

	static T Script<T>(string name) where T : Component
	{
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
			if (i > 1)
			{
				Gui("lock" + i);
			}
		}
		// The area in which icons take taps: the script fits it but leaves its place to the scene.
		var touchArea = Gui("TouchArea");
		touchArea.transform.position = new Vector3(0.5f, 0.475f, 0f);
		touchArea.transform.localScale = new Vector3(1f, 0.55f, 1f);
		Script<Chapterselection>("chapterselection");
	}

	static void Upgrade()
	{
		var background = Gui("background");
		for (int i = 1; i <= 6; i++)
		{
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
		var inApps = Script<OBMENOInApps>("OBMENOInApps");
		inApps.allSkus = storeSkus;
		inApps.key = "stand-in billing key";
		new GameObject("OBMENOInAppManager").AddComponent<OBMENOInAppManager>();
		new GameObject("store").AddComponent<StoreScript>();
	}

	static void Testing()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("Camera").AddComponent<Camera>();
		Script<testing>("testing");
	}
}
