/*
 * Runs the settings screen. Start tweens the book, title and buttons in, shows whichever of
 * soundon or soundoff matches the current volume, and hides the reset popup. Hiding a texture
 * means parking it far off-screen, at an x of about -2.35, so the sound toggle and the popup work
 * by moving textures rather than disabling them. The popup flag routes clicks: while it is set,
 * only yes and no respond.
 */
using UnityEngine;

public class settingsController : MonoBehaviour {
	public GUITexture bg;
	public GUITexture title;
	public GUITexture glow;
	public GUITexture bookbg;
	public GUITexture bribevia_title;
	public GUITexture copyrights;
	public GUITexture backbtn;
	public GUITexture fb;
	GUITexture soundoff;
	GUITexture soundon;
	GUITexture resetbtn;
	GUITexture blackbg;
	GUITexture popupbg;
	GUITexture yesbtn;
	GUITexture nobtn;
	
	bool popup;
	// Use this for initialization
	void Start () {
		bg.pixelInset = new Rect(0, 0,  Screen.width,  Screen.height);
		
		
		
		
		bg.transform.position = new Vector3(0,0,0);
		
		iTween.FadeTo(bg.gameObject,iTween.Hash("alpha",0.6f, "time",0.8f));
		
		
		
		
		bookbg = GUIUtils.FindAndFit("settings_book");
		bookbg.transform.position =    new Vector3(0.22f,0.22f,0.2f);
		
		iTween.FadeTo(bookbg.gameObject,iTween.Hash("alpha",0.5f, "time",0.5f, "delay",0));
		
		bribevia_title = GUIUtils.FindAndFit("settings_bribevia");
		bribevia_title.transform.position =    new Vector3(0.34f,0.31f,0.2f);
		bribevia_title.transform.localScale =new Vector3(-0.12f,-0.12f,0);
		iTween.ScaleTo(bribevia_title.gameObject,iTween.Hash("x",0,"y",0, "time",0.5f, "delay",0.2f));
		
		backbtn = GUIUtils.FindAndFit("settings_backbtn");
		backbtn.transform.position =    new Vector3(0.46f,-1.02f,0.3f);
		
		iTween.MoveTo(backbtn.gameObject,iTween.Hash("y",0.04f, "time",0.8f, "delay",1.3f));
		
		
		resetbtn = GameObject.Find("resetbtn").guiTexture;
		resetbtn = GUIUtils.FindAndFit("resetbtn");
		resetbtn.transform.position =    new Vector3(0.64f,-1.01f,2);
		iTween.MoveTo(resetbtn.gameObject,iTween.Hash("y",0.04f, "time",0.5f, "delay",1.4f));
		
		
		blackbg = GameObject.Find("lc_bg_black").guiTexture;
		// The black overlay is 1.3 times the screen size and is placed at an x of -0.15 when
		// shown, so it covers every edge behind the popup.
		blackbg.pixelInset = new Rect(0, 0,  Screen.width*1.3f,  Screen.height*1.3f);
		popupbg = GameObject.Find ("popupbg").guiTexture;
    	popupbg.pixelInset =   new Rect(0, 0,  Screen.width*0.7f,  Screen.height*0.68f);
		
		yesbtn = GameObject.Find("yesbtn").guiTexture;
		yesbtn.pixelInset =   new Rect (0, 0, Screen.width*0.08f, Screen.width*0.08f);
		nobtn = GameObject.Find("nobtn").guiTexture;
		nobtn.pixelInset = new Rect(0, 0, Screen.width*0.08f, Screen.width*0.08f);
		
		
		soundoff = GameObject.Find ("soundoff").guiTexture;
		soundoff = GUIUtils.FindAndFit("soundoff");
	    
		// Only a volume of exactly 1 counts as sound on; any other value, such as 0.5, shows the
		// muted button.
		if (AudioListener.volume==1) {
			
			soundoff.transform.position =    new Vector3(-2.35f,-1.02f,1);
		}else
		{
			soundoff.transform.position =    new Vector3(0.28f,-1.02f,1);
			iTween.MoveTo(soundoff.gameObject,iTween.Hash("y",0.04f, "time",0.5f, "delay",1.2f));
		}
		
		
		soundon = GameObject.Find ("soundon").guiTexture;
		soundon = GUIUtils.FindAndFit("soundon");
		if (AudioListener.volume==1) {
			
			soundon.transform.position =    new Vector3(0.28f,-1.02f,2);
			
			iTween.MoveTo(soundon.gameObject,iTween.Hash("y",0.04f, "time",0.5f, "delay",1.2f));
		}
		else
		{
			soundon.transform.position =    new Vector3(-2.35f,0.04f,2f);
		}
		
		// This also sets popup to false, so the first click reaches the main buttons.
		hidepopup();
	}
	
	void showpopup()
	{
		// The z values 9, 10 and 11 stack the overlay, the panel and the buttons, so the buttons
		// draw on top.
		blackbg.transform.position = new Vector3(-0.15f,0f,9);
		popupbg.transform.position = new Vector3(0.135f,0.18f,10);
		yesbtn.transform.position = new Vector3(0.37f,0.26f,11);
		nobtn.transform.position = new Vector3(0.5f,0.26f,11);
		popup = true;			
	}
	void hidepopup()
	{
		
		blackbg.transform.position = new Vector3(-3.15f,0f,9);
		popupbg.transform.position =   new Vector3(-2.27f,0.26f,10);
		yesbtn.transform.position = new Vector3(-2.37f,0.33f,11);
		nobtn.transform.position =  new Vector3(-2.52f,0.33f,11);
		popup = false;			
	}
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			if(popup==false)
			{
				if (backbtn.GetScreenRect().Contains(Input.mousePosition)) {
					Application.LoadLevel("menupage");
					}
				if (resetbtn.GetScreenRect().Contains(Input.mousePosition)) {
					showpopup();
				}
				// The visible button shows the current state, and a click switches to the other
				// one. The else if matters: the button moved in here lands where the clicked one
				// was, so without it the same click would hit the new button and undo the change.
				if (soundoff.GetScreenRect().Contains(Input.mousePosition)) {
						soundoff.transform.position =    new Vector3(-2.35f,0.02f,2);
						soundon.transform.position =    new Vector3(0.28f,0.04f,1);
						AudioListener.volume = 1;
					GameController.mute = false;
				}	
				else if (soundon.GetScreenRect().Contains(Input.mousePosition)) {
					soundon.transform.position =    new Vector3(-2.35f,0.02f,2);
					soundoff.transform.position =    new Vector3(0.28f,0.04f,1);
					AudioListener.volume = 0;	
					GameController.mute = true;
				}
			}
			else
			{
				
				if (yesbtn.GetScreenRect().Contains(Input.mousePosition)) {
					// Reset writes the starting values back: levels unlocked 1, score and money 0,
					// bows 2 to 6 not bought, plus the matching GameController statics, so the
					// current session sees them too.
					PlayerPrefs.SetInt("archerylocks",1);
					GameController.currentLevel=1;
					PlayerPrefs.SetInt("archeryscore",0);
					PlayerPrefs.SetInt("archerymoney",0);	
					GameController.totalscore=0;
					GameController.moneyavailable=0;	
					PlayerPrefs.SetInt("bow2buy",0);
					PlayerPrefs.SetInt("bow3buy",0);
					PlayerPrefs.SetInt("bow4buy",0);
					PlayerPrefs.SetInt("bow5buy",0);
					PlayerPrefs.SetInt("bow6buy",0);
					hidepopup();
					
				}
				// No closes the popup without changing any saved data.
				if (nobtn.GetScreenRect().Contains(Input.mousePosition)) {
				hidepopup();
				}
				
			}
			
			
		}		
	}
}
