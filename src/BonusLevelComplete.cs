/*
 * Shows the page at the end of a bonus level and saves the level's result. Start finds the page's
 * children and parks them off screen: the score to the right, the buttons below and the background
 * above. showPage then tweens them in and adds the score to the saved totals once. Update reads
 * taps only after showPage has run. saveTotals is static because GameWin reuses it.
 */
using UnityEngine;

/// <summary>
/// Page at the end of a bonus level: the score, then next (upgrade screen for the next level) and
/// home.
/// </summary>
public class BonusLevelComplete : MonoBehaviour {
	private GUITexture background;
	private GUITexture blackbg;
	public static BonusLevelComplete me;
	GUITexture next_btn;
	GUITexture home_btn;
	bool pageenabled;
	GUIText score_t;
	private bool scoreonce;
	
	void Start () {
		me = this;
		scoreonce = false;
		
		score_t 	= transform.FindChild("bonus_score_text").guiText;
		// At x 1.55 the score waits off screen until showPage tweens it to x 0.55.
		score_t.transform.position = new Vector3(1.55f,0.5f,3);
		score_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		
		next_btn 	= transform.FindChild("next_btn").guiTexture;
		next_btn.pixelInset = new Rect(0,0,Screen.width*0.09f,Screen.width*0.09f);
		// At y -1.22 the button sits below the screen and is tweened up to 0.07.
		next_btn.transform.position = new Vector3(0.535f,-1.22f,2f);
		
		home_btn 	= transform.FindChild("home_btn").guiTexture;
		home_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		home_btn.transform.position = new Vector3(0.38f,-1.22f,2f);
		
		blackbg		= GameObject.Find("lc_bg_black").guiTexture;
		
		background 	= transform.FindChild("bonus_main").guiTexture;
		background.pixelInset = new Rect(0,0,Screen.width*0.7f,Screen.height*0.95f);
		background.transform.position = new Vector3(0.17f,1.5f,1.2f);
	}
	
	/// <summary>
	/// Adds the level's score to the saved totals and money, as levelcompleteScript does.
	/// </summary>
	public static void saveTotals(){
		// The total gains the score plus the bonus, but the money gains only the score.
		GameController.totalscore += (GameController.score+GameController.bonusscore);
		GameController.moneyavailable += GameController.score;
		PlayerPrefs.SetInt("archeryscore",GameController.totalscore);
		PlayerPrefs.SetInt("archerymoney",GameController.moneyavailable);
	}
	
	public void showPage(){
		GameController.gamePaused = true;
		iTween.FadeTo(blackbg.gameObject,iTween.Hash("alpha",0.5f,"time",1));
		iTween.MoveTo(background.gameObject,iTween.Hash("y",0.03f,"time",1));
		iTween.MoveTo(next_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.2f,"easeType","easeOutExpo"));
		iTween.MoveTo(home_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.2f,"easeType","easeOutExpo"));
		iTween.MoveTo(score_t.gameObject,iTween.Hash("x",0.55f,"time",0.8f,"delay",1.1f,"easeType","easeOutExpo"));
		pageenabled = true;
		// scoreonce is reset only in Start, so calling showPage again does not add the same score
		// twice.
		if(!scoreonce){
			saveTotals();
			scoreonce = true;
		}
		score_t.text = GameController.score.ToString();
		// The bonus levels 4, 8 and 12 open the stage after them; levelcompleteScript leaves them
		// to this page.
		if(PlayerPrefs.GetInt("archerylocks") < GameController.currentLevel+1){
			// The saved lock level is only ever raised. After level 4 it becomes 5 unless it was
			// already 5 or higher.
			PlayerPrefs.SetInt("archerylocks",GameController.currentLevel+1);
		}
	}
	
	void Update () {
		if(pageenabled && Input.GetMouseButtonDown(0)){
			// Next and home are checked separately, so each tap is tested against both buttons.
			if(next_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("upgrade");
				GameController.leveltoload = GameController.currentLevel+1;
			}
			if(home_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("menupage");
			}
		}
	}
}
