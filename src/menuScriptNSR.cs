/*
 * Builds an animated menu. Each GUITexture's pixelInset is sized from the screen, the texture is
 * placed off-screen, and it is tweened in with a staggered delay. After a frame countdown, a
 * particle system is turned on. Update hit-tests left clicks to load chapterselection or setting.
 * Unlike menuPageNew, this menu sizes the textures itself instead of calling GUIUtils.FindAndFit.
 */
using UnityEngine;

public class menuScriptNSR : MonoBehaviour {
	
	GUITexture menubg;
	
	GUITexture title_archery;
	public static int showedtimes =0;
	GUITexture play_glow;
	GUITexture	 play_btn;
	GUITexture	 moregames_btn;
	GUITexture settings_btn;
	GUITexture title_3d;
	GUITexture leaderboard_icon;
	GUITexture achievement_icon;
	public ParticleSystem particles;
	soundcontroller sc;
	int timer = 110;
	// Use this for initialization
	void Start () {
     	print("allmenu");
		menubg = GameObject.Find ("menubg").guiTexture;
		menubg.pixelInset = new Rect(0, 0,  Screen.width,  Screen.height);
		
		menubg.transform.position = new Vector3(0,0,0);
		
		
		
		// Alpha starts at 0, so the FadeTo below fades the full-screen background in from
		// transparent over 0.5 s.
		Color temp = menubg.color;
		temp.a = 0f;
		menubg.color = temp;
		
			
		iTween.FadeTo(menubg.gameObject,iTween.Hash("alpha",1, "time",0.5f));
		
		
		title_archery = GameObject.Find ("title_archery").guiTexture;
		// Height is a fraction of Screen.width, not of the height, so the texture keeps its aspect
		// ratio; on a 1280-wide screen this gives 704 by 384 pixels.
		title_archery.pixelInset = new Rect(0, 0,  Screen.width*0.55f,  Screen.width*0.3f);
		
		// An x of 1.05 starts the title just past the right edge, and it eases to 0.22.
		title_archery.transform.position =    new Vector3(1.05f,0.49f,0.1f);
		
		iTween.MoveTo(title_archery.gameObject,iTween.Hash("x",0.22f,"time",1, "delay",0.5f,  "easeType","easeOutExpo"));
		
		//Title 3D
		title_3d = GameObject.Find ("title_3d").guiTexture;
		title_3d.pixelInset = new Rect(0, 0,  Screen.width*0.08f,  Screen.width*0.08f);
		
		// This starts just left of the screen and slides to an x of 0.67, beside the title.
		title_3d.transform.position =    new Vector3(-0.1f,0.6f,0.1f);
		
		iTween.MoveTo(title_3d.gameObject,iTween.Hash("x",0.67f,"time",1, "delay",0.5f,  "easeType","easeOutExpo"));
		
		//play_glow
		play_glow = GameObject.Find ("play_glow").guiTexture;
		play_glow.pixelInset = new Rect(0, 0, Screen.width*0.25f, Screen.height*0.45f);
		
		play_glow.transform.position =    new Vector3(0.4f,0.15f,0.1f);
		
	    // A negative scale shrinks the glow below its inset size, and ScaleTo 0 grows it back
	    // while it fades in.
	    play_glow.transform.localScale   =   new Vector3(-0.3f,-0.3f,1);
		iTween.FadeTo(play_glow.gameObject,iTween.Hash("alpha",0.5f, "delay",0.5f, "time",1f));
		iTween.ScaleTo(play_glow.gameObject,iTween.Hash("x",0,"y",0, "time",0.5f, "delay",0.5f));
		
		
		play_btn = GameObject.Find ("play_btn").guiTexture;
		play_btn.pixelInset = new Rect(0, 0, Screen.width*0.27f,Screen.width*0.067f);
		
		play_btn.transform.position =    new Vector3(0.4f,0.27f,0.2f);
		
		play_btn.transform.localScale   =   new Vector3(-0.2f,-0.1f,1);
		
		iTween.FadeTo(play_btn.gameObject,iTween.Hash("alpha",0.6f, "time",0.5f, "delay",0.8f));
		iTween.ScaleTo(play_btn.gameObject,iTween.Hash("x",0,"y",0, "time",0.5f, "delay",0.8f));
		
		//settings_btn
		settings_btn = GameObject.Find ("settings_btn").guiTexture;
		settings_btn.pixelInset   =    new Rect(0, 0,  Screen.width*0.08f,  Screen.width*0.08f);
		settings_btn.transform.position   =    new Vector3(0.35f,-1f,0.3f);
		
		// easeOutBack overshoots slightly before it settles. The bottom icons rise from a y of -1
		// with delays of 1, 1.2 and 1.6 s, so they arrive one after another.
		iTween.MoveTo(settings_btn.gameObject,iTween.Hash("y",0.01, "time",0.9f, "easeType","easeOutBack",   "delay",1f));
		
		
		//moregames
		moregames_btn = GameObject.Find ("moregames_btn").guiTexture;
		moregames_btn.pixelInset   =    new Rect(0, 0,  Screen.width*0.085f,  Screen.width*0.083f);
		
		moregames_btn.transform.position   =    new Vector3(0.48f,-1f,0.3f);
		
		iTween.MoveTo(moregames_btn.gameObject,iTween.Hash("y",0.01, "time",0.9f, "easeType","easeOutBack",   "delay",1.2f));
		
		
		
		
		leaderboard_icon = GameObject.Find ("leader").guiTexture;
		leaderboard_icon.pixelInset = new Rect(0, 0,  Screen.width*0.07f,  Screen.width*0.07f);
		leaderboard_icon.transform.position   =    new Vector3(0.23f,-1.01f,0.4f);
		
		iTween.MoveTo(leaderboard_icon.gameObject,iTween.Hash("y",0.01, "time",0.9f, "easeType","easeOutBack",   "delay",1.6f));
		
		achievement_icon = GameObject.Find ("achive").guiTexture;
		achievement_icon.pixelInset = new Rect(0, 0,  Screen.width*0.07f,  Screen.width*0.07f);
		achievement_icon.transform.position   =    new Vector3(0.75f,-1.01f,0.4f);
		
		
		iTween.MoveTo(achievement_icon.gameObject,iTween.Hash("y",0.01, "time",0.9f, "easeType","easeOutBack",   "delay",1.6f));
		
		showedtimes++;
		Invoke("delayrunaction",2);
	}
	void delayrunaction()
	{
		
	}
	// Update is called once per frame
	void Update () {
		// timer counts down 110 frames, about 1.8 s at 60 fps, before the particles are enabled;
		// after that, SetActive(true) repeats every frame.
		if(timer>0)
		{
			timer--;
		}
		else
		{
			// particles must be assigned in the Inspector, or this throws once the countdown ends.
			particles.gameObject.SetActive(true);
		}
		if (Input.GetMouseButtonDown (0)) {
			
			if (play_btn.GetScreenRect().Contains(Input.mousePosition)) {
				
				Application.LoadLevelAsync("chapterselection");
			}
			if (settings_btn.GetScreenRect().Contains(Input.mousePosition)) {
				Application.LoadLevelAsync("setting");
			}
			if (leaderboard_icon.GetScreenRect().Contains(Input.mousePosition)) {
				
			}
			if (achievement_icon.GetScreenRect().Contains(Input.mousePosition)) {
				
			}
		}
	}
}
