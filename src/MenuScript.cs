/*
 * Builds the main menu: Start sizes each GUITexture from the screen size and parks it off-screen
 * or transparent. iTween then slides, fades or grows each one in, on staggered delays. Update
 * waits a set number of frames before switching on the particles. On each left-click it loads the
 * scene for whichever of the play or settings buttons was hit.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	private GUITexture menubg;
	private GUITexture title_archery;
	private GUITexture play_glow;
	private GUITexture play_btn;
	private GUITexture moregames_btn;
	private GUITexture settings_btn;
	private GUITexture title_3d;
	private GUITexture leaderboard_icon;
	private GUITexture achievement_icon;
	public ParticleSystem particles;
	private soundcontroller sc;
	/// <summary>
	/// Static, so it survives scene loads; each Start of the menu adds one.
	/// </summary>
	public static int showedtimes = 0;
	/// <summary>
	/// Counted in frames, not seconds: 110 frames is about 1.8 s at 60 frames a second.
	/// </summary>
	private int timer = 110; 
	
	// Use this for initialization

	void Start () {
		print ("start");
		menubg = GameObject.Find("menubg").guiTexture;
		// The inset spans the screen in pixels; the fade-in takes 0.5 s, which is why the other
		// items wait at least that long.
		menubg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		menubg.transform.position = new Vector3(0,0,0);
		Color tc = menubg.color;
		tc.a = 0.0f;
		menubg.color = tc;
		iTween.FadeTo(menubg.gameObject,iTween.Hash("alpha",1,"time",0.5f));
		title_archery = GameObject.Find("title_archery").guiTexture;
		// Both sides scale with screen width, which keeps the aspect ratio: at 1280 pixels wide
		// the title is 704 by 384.
		title_archery.pixelInset = new Rect(0,0,Screen.width*0.55f,Screen.width*0.30f);
		title_archery.transform.position = new Vector3(1.05f,0.49f,0.1f);
		iTween.MoveTo(title_archery.gameObject,iTween.Hash("x",0.22f,"time",1f,"delay",0.5f,"easeType","easeOutExpo"));
		title_3d = GameObject.Find("title_3d").guiTexture;
		title_3d.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
		title_3d.transform.position = new Vector3(-0.1f,0.6f,0.1f);
		iTween.MoveTo(title_3d.gameObject,iTween.Hash("x",0.67f,"time",1f,"delay",0.5f,"easeType","easeOutExpo"));
		
		play_glow = GameObject.Find("play_glow").guiTexture;
		play_glow.pixelInset= new Rect(0,0,Screen.width*0.25f,Screen.height*0.45f);
		play_glow.transform.position = new Vector3(0.4f,0.15f,0.1f);
		// A GUITexture adds its scale times the screen size to its inset, so -0.3 shrinks the glow
		// and scaling to 0 grows it to exactly its inset size.
		play_glow.transform.localScale = new Vector3(-0.3f,-0.3f,1);
		iTween.FadeTo(play_glow.gameObject,iTween.Hash("alpha",0.5f,"delay",0.5f,"time",1f));
		iTween.ScaleTo(play_glow.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0.5f));
		play_btn = GameObject.Find("play_btn").guiTexture;
		play_btn.pixelInset= new Rect(0,0,Screen.width*0.27f,Screen.width*0.067f);
		play_btn.transform.position = new Vector3(0.4f,0.27f,0.2f);
		play_btn.transform.localScale = new Vector3(-0.2f,-0.1f,1);
		iTween.FadeTo(play_btn.gameObject,iTween.Hash("alpha",0.6f,"time",0.5f,"delay",0.8f));
		iTween.ScaleTo(play_btn.gameObject,iTween.Hash("x",0,"y",0,"time",0.5f,"delay",0.8f));
		settings_btn = GameObject.Find("settings_btn").guiTexture;
		settings_btn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
		// Starts below the screen; easeOutBack overshoots before settling at y 0.01, and delays of
		// 1, 1.2 and 1.6 s bring the bottom icons in one by one.
		settings_btn.transform.position= new Vector3(0.35f,-1f,0.3f);
		iTween.MoveTo(settings_btn.gameObject,iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack","delay",1f));
		moregames_btn = GameObject.Find("moregames_btn").guiTexture;
		moregames_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.083f);
		moregames_btn.transform.position= new Vector3(0.48f,-1f,0.3f);
		iTween.MoveTo(moregames_btn.gameObject,iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack","delay",1.2f));
		leaderboard_icon = GameObject.Find("leader").guiTexture;
		leaderboard_icon.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
		leaderboard_icon.transform.position= new Vector3(0.23f,-1.01f,0.4f);
		iTween.MoveTo(leaderboard_icon.gameObject,iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack","delay",1.6f));
		achievement_icon = GameObject.Find("achive").guiTexture;
		achievement_icon.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
		achievement_icon.transform.position= new Vector3(0.75f,-1.01f,0.4f);
		iTween.MoveTo(achievement_icon.gameObject,iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack","delay",1.6f));
		showedtimes += 1;

	}
	// Update is called once per frame
	void Update () {
		if(timer >0)
			{	timer--;

			}
		else{
			particles.gameObject.SetActive(true);
		}

		if(Input.GetMouseButtonDown(0)){
			// GetScreenRect and mousePosition are both in pixels from the bottom-left, so they
			// compare directly; the two button tests are independent.
			if(play_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevelAsync("chapterselection");
			}
			if(settings_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevelAsync("setting");
			}
		}
	}
}
