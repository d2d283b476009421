/*
 * Shows the end-of-game page and saves the last level's score. Start finds the children and parks
 * them off screen. showWinGame pauses the game, tweens them in and saves the totals once. Update
 * then sends a tap on home back to the menu.
 */
using UnityEngine;

/// <summary>
/// Page after the last level, 15: the total score and a home button.
/// </summary>
public class GameWin : MonoBehaviour {
	private GUITexture background;
	private GUITexture blackbg;
	public static GameWin gameWinRef;
	GUITexture home_btn;
	bool pageenabled;
	GUIText total_t;
	private bool scoreonce;
	
	void Start () {
		gameWinRef = this;
		scoreonce = false;
		
		total_t 	= transform.FindChild("win_total_text").guiText;
		total_t.transform.position = new Vector3(1.55f,0.5f,3);
		total_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		
		home_btn 	= transform.FindChild("home_btn").guiTexture;
		home_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		// At x 0.455 the single button sits nearer the middle than the two-button pages' 0.38 and
		// 0.535.
		home_btn.transform.position = new Vector3(0.455f,-1.22f,2f);
		
		blackbg		= GameObject.Find("lc_bg_black").guiTexture;
		
		background 	= transform.FindChild("win_main").guiTexture;
		background.pixelInset = new Rect(0,0,Screen.width*0.7f,Screen.height*0.95f);
		background.transform.position = new Vector3(0.17f,1.5f,1.2f);
	}
	
	public void showWinGame(){
		GameController.gamePaused = true;
		iTween.FadeTo(blackbg.gameObject,iTween.Hash("alpha",0.5f,"time",1));
		iTween.MoveTo(background.gameObject,iTween.Hash("y",0.03f,"time",1));
		iTween.MoveTo(home_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.2f,"easeType","easeOutExpo"));
		iTween.MoveTo(total_t.gameObject,iTween.Hash("x",0.45f,"time",0.8f,"delay",1.1f,"easeType","easeOutExpo"));
		pageenabled = true;
		if(!scoreonce){
			// This reuses the bonus page's saving: the total gains the score plus the bonus, and
			// the money gains the score.
			BonusLevelComplete.saveTotals();
			scoreonce = true;
		}
		// The text is set after saving, so the total shown includes this level.
		total_t.text = GameController.totalscore.ToString();
	}
	
	void Update () {
		if(pageenabled && Input.GetMouseButtonDown(0) && home_btn.GetScreenRect().Contains(Input.mousePosition)){
			Application.LoadLevel("menupage");
		}
	}
}
