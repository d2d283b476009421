/*
 * Shows the fail page. Start finds the page's children and parks them off screen. showpage pauses
 * the game, flags the failure, and tweens the buttons and background in. Update turns a tap into a
 * reload of the level or a return to the menu.
 */
using UnityEngine;

/// <summary>
/// Fail page: slides in when time or arrows run out, with retry and home buttons.
/// </summary>
public class LevelFailScript : MonoBehaviour {
	private GUITexture background;
	private GUITexture blackbg;
	public static LevelFailScript me;
	GUITexture retry_btn;
	GUITexture home_btn;
	bool pageenabled;
	
	void Start () {
		me = this;
		
		retry_btn 	= transform.FindChild("retry_btn").guiTexture;
		retry_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		// Both buttons wait at y -1.22, below the screen, and showpage brings them up to 0.07.
		retry_btn.transform.position = new Vector3(0.535f,-1.22f,2f);
		
		home_btn 	= transform.FindChild("home_btn").guiTexture;
		home_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		home_btn.transform.position = new Vector3(0.38f,-1.22f,2f);
		
		blackbg		= GameObject.Find("lc_bg_black").guiTexture;
		
		background 	= transform.FindChild("lf_main").guiTexture;
		background.pixelInset = new Rect(0,0,Screen.width*0.7f,Screen.height*0.95f);
		background.transform.position = new Vector3(0.17f,1.5f,1.2f);
	}
	
	public void showpage(){
		GameController.gamePaused = true;
		// LEVELFAIL is set beside the pause, so other scripts can tell a failure from an ordinary
		// pause.
		GameController.LEVELFAIL = true;
		iTween.FadeTo(blackbg.gameObject,iTween.Hash("alpha",0.5f,"time",1));
		iTween.MoveTo(background.gameObject,iTween.Hash("y",0.03f,"time",1));
		iTween.MoveTo(retry_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.2f,"easeType","easeOutExpo"));
		iTween.MoveTo(home_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.2f,"easeType","easeOutExpo"));
		pageenabled = true;
	}
	
	void Update () {
		// Taps count only after showpage has run; before that the buttons are off screen.
		if(pageenabled && Input.GetMouseButtonDown(0)){
			if(retry_btn.GetScreenRect().Contains(Input.mousePosition)){
				// Retry loads from leveltoload, not from currentLevel, so the retried level is
				// whatever leveltoload holds.
				Application.LoadLevel("level"+GameController.leveltoload);
			}
			if(home_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("menupage");
			}
		}
	}
}
