/*
 * Runs a main menu. Awake and Start each ask the ads manager, when one exists, for a menu ad.
 * Start fits the title and buttons, then slides or scales them in with staggered iTween delays.
 * Update hit-tests left clicks against each button's screen rectangle to load a scene or open more
 * games. GUITexture positions are viewport fractions, so a y of -1 or 1 starts a texture
 * off-screen.
 */
using UnityEngine;

public class menuPageNew : MonoBehaviour {


	GUITexture title_archery;
	/// <summary>
	/// This is static, so it counts menu showings across scene reloads for the whole session.
	/// </summary>
	public static int showedtimes =0;
	GUITexture play_glow;
	GUITexture	 play_btn;
	GUITexture	 moregames_btn;
	GUITexture settings_btn;
	GUITexture title_3d;
	GUITexture leaderboard_icon;
	GUITexture achievement_icon;
	int timer = 110;

	void Awake()
	{
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);

		}	
	}
 
	/// <summary>
	/// Every SetInt writes the same key, so only the last value, 15, is kept. Money is set to
	/// 100000 and copied into GameController, so the running game sees it without rereading prefs.
	/// </summary>
	void UnlockAllLevels()
	{
		
		
		PlayerPrefs.SetInt("archerylocks",2);
		PlayerPrefs.SetInt("archerylocks",3);
		PlayerPrefs.SetInt("archerylocks",4);
		PlayerPrefs.SetInt("archerylocks",5);
		PlayerPrefs.SetInt("archerylocks",6);
		PlayerPrefs.SetInt("archerylocks",7);
		PlayerPrefs.SetInt("archerylocks",8);
		PlayerPrefs.SetInt("archerylocks",9);
		PlayerPrefs.SetInt("archerylocks",10);
		PlayerPrefs.SetInt("archerylocks",11);
		PlayerPrefs.SetInt("archerylocks",12);
		PlayerPrefs.SetInt("archerylocks",13);
		PlayerPrefs.SetInt("archerylocks",14);
		PlayerPrefs.SetInt("archerylocks",15);
	

		PlayerPrefs.SetInt("archerymoney",100000);
		
			
		GameController.moneyavailable=PlayerPrefs.GetInt("archerymoney");
		
		
		
		
	}
	// Use this for initialization
	void Start () {
		
		title_archery = GameObject.Find ("title_archery").guiTexture;
		title_archery =  GUIUtils.FindAndFit("title_archery");
		
		title_archery.transform.position =    new Vector3(0.16f,1f,0.1f);
		
		iTween.MoveTo(title_archery.gameObject,iTween.Hash("y",0.6f,"time",1, "delay",0.5f,  "easeType","easeOutExpo"));
		
		//play_button
		
		play_btn = GameObject.Find ("play_btn").guiTexture;
		play_btn =  GUIUtils.FindAndFit("play_btn");
		play_btn.transform.position =   new Vector3(0.455f,0.3f,0.2f);
		// With pixelInset sizing, scale adds a fraction of the screen size, so -0.2,-0.1 shrinks
		// the button and scaling to 0 grows it back to its fitted size.
		play_btn.transform.localScale =new Vector3(-0.2f,-0.1f,1);
		
		iTween.FadeTo(play_btn.gameObject,iTween.Hash("alpha",0.6f, "time",0.5f, "delay",1.4f));
		iTween.ScaleTo(play_btn.gameObject,iTween.Hash("x",0,"y",0, "time",0.5f, "delay",1.4f));
		
		
		//settings_btn
		settings_btn = GameObject.Find ("settings_btn").guiTexture;
		settings_btn = GUIUtils.FindAndFit("settings_btn");
		settings_btn.transform.position   =    new Vector3(0.26f,-1f,0.3f);
		iTween.MoveTo(settings_btn.gameObject,iTween.Hash("y",0.1, "time",0.5f, "easeType","easeOutExpo",   "delay",1.1f));
		
		
		//moregames
		moregames_btn = GameObject.Find ("moregames_btn").guiTexture;
		moregames_btn = GUIUtils.FindAndFit("moregames_btn");
		
		moregames_btn.transform.position   =    new Vector3(0.65f,-1f,0.3f);
		iTween.MoveTo(moregames_btn.gameObject,iTween.Hash("y",0.1, "time",0.5f, "easeType","easeOutExpo",   "delay",1.2f));
		
		showedtimes++;
		
		if(OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
	
	}

	// Update is called once per frame
	void Update () {
		
		
		
		
		if (Input.GetMouseButtonDown (0)) {
			
			// These checks are separate ifs, so a click inside overlapping rectangles triggers
			// every matching action.
			if (play_btn.GetScreenRect().Contains(Input.mousePosition)) {
				
				Application.LoadLevelAsync("chapterselection");
			}
			if (moregames_btn.GetScreenRect().Contains(Input.mousePosition)) {
				print("moregames button");
				if(OBMENOAdsManager.Instance)
				{
					OBMENOAdsManager.Instance.ShowMoreGames();
				}
			}
			if (settings_btn.GetScreenRect().Contains(Input.mousePosition)) {
				Application.LoadLevelAsync("setting");
			}
		}
	}
}
