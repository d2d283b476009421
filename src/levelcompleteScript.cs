/*
 * Drives a level-complete screen built from GUITextures and GUITexts already in the scene. Start
 * finds each element by name, sizes it from the screen resolution and parks it outside the visible
 * viewport. showPage pauses the game and tweens everything into view. It then banks the level's
 * score once, saves progress to PlayerPrefs and enables input. Update then routes taps to the
 * buttons. Start must run before showPage, since showPage uses the cached references, and the
 * static me field holds the most recently started instance.
 */
using UnityEngine;

public class levelcompleteScript : MonoBehaviour {
	private GUITexture background;
	private GUITexture blackbg;
	public static levelcompleteScript me;
	GUITexture next_btn;
	GUITexture home_btn;
	GUITexture moregames_btn;
	GUITexture share;
	/// <summary>
	/// Stays false until showPage runs, so Update ignores clicks before the page is shown.
	/// </summary>
	bool pageenabled;
	GUIText score_t;
	GUIText bonus_t;
	GUIText total_t;
	GUIText time_t;
	GUIText coins_t;
	/// <summary>
	/// Keeps repeated showPage calls from adding the level's points and coins twice.
	/// </summary>
	private bool scoreonce;
	
	private GUITexture achievements;
	private GUITexture leaderboards;

	// Use this for initialization
	void Start () {
		me = this;
		scoreonce = false;
		
		// Text items start at viewport x 1.55, right of the visible 0 to 1 range, and slide to
		// 0.55 in showPage; font size is 4% of screen height, e.g. 1080 px gives CeilToInt(43.2) =
		// 44.
		score_t 	= GameObject.Find("score_text").guiText;
		score_t.transform.position = new Vector3(1.55f,0.535f,3);
		score_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		bonus_t		= GameObject.Find("bonusscore_text").guiText;
		bonus_t.transform.position = new Vector3(1.55f,0.475f,3);
		bonus_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		total_t		= GameObject.Find("totalscore_text").guiText;
		total_t.transform.position = new Vector3(1.55f,0.41f,3);
		total_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		time_t 		= GameObject.Find("timeplayer_text").guiText;
		time_t.transform.position = new Vector3(1.55f,0.66f,3);
		time_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		coins_t 	= GameObject.Find("coinsearned_text").guiText;
		coins_t.transform.position = new Vector3(1.55f,0.59f,3);
		coins_t.fontSize = Mathf.CeilToInt(Screen.height*0.04f);
		
		next_btn 	= GameObject.Find("nextbtn_texture").guiTexture;
		// Buttons are square, sized from screen width (9% for next, 8.5% for the others, e.g. 85
		// px on a 1000 px screen), and wait below the screen at y -1.22 or -1.1.
		next_btn.pixelInset = new Rect(0,0,Screen.width*0.09f,Screen.width*0.09f);
		next_btn.transform.position = new Vector3(0.405f,-1.22f,2f);
		
		home_btn 	= transform.FindChild("home_btn").guiTexture;
		home_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		home_btn.transform.position = new Vector3(0.28f,-1.1f,2f);
		
		moregames_btn = GameObject.Find("moregames_btn1").guiTexture;
		moregames_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		moregames_btn.transform.position = new Vector3(0.535f,-1.22f,2f);
		
		share = GameObject.Find("share").guiTexture;
		share.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.085f);
		share.transform.position = new Vector3(0.665f,-1.22f,2f);
		
		blackbg		= GameObject.Find("lc_bg_black").guiTexture;
		// The z values layer the elements: black backdrop 1, panel 1.2, buttons 2, texts 3.
		blackbg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		blackbg.transform.position = new Vector3(0,0,1);
		
		background 	= GameObject.Find("lc_main").guiTexture;
		// The panel covers 70% by 95% of the screen and starts at y 1.5, above view, until
		// showPage drops it to 0.03.
		background.pixelInset = new Rect(0,0,Screen.width*0.7f,Screen.height*0.95f);
		background.transform.position = new Vector3(0.17f,1.5f,1.2f);
	}
	
	public void showPage(){
		// Stop the beep sound
		beepcontrol.obj.stopBeepSound ();
		GameController.gamePaused = true;
		// The backdrop fades to half alpha over the same 1 s that the panel takes to drop.
		iTween.FadeTo(blackbg.gameObject,iTween.Hash("alpha",0.5f,"time",1));
		iTween.MoveTo(background.gameObject,iTween.Hash("y",0.03f,"time",1));
		// At level 20 or above the next button is never raised, so it stays off-screen and cannot
		// be tapped.
		if(GameController.currentLevel < 20){
			iTween.MoveTo(next_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.7f,"easeType","easeOutExpo"));
		}
		// Buttons rise after a 1.7 s delay, so they arrive after the panel and after all the text
		// items.
		iTween.MoveTo(home_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.7f,"easeType","easeOutExpo"));
		iTween.MoveTo(moregames_btn.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.7f,"easeType","easeOutExpo"));
		iTween.MoveTo(share.gameObject,iTween.Hash("y",0.07f,"time",0.8,"delay",1.7f,"easeType","easeOutExpo"));
		
		// Texts arrive staggered by 0.1 s: time at 1.1 s, coins 1.2, score 1.3, bonus 1.4, total
		// 1.5.
		iTween.MoveTo(time_t.gameObject,iTween.Hash("x",0.55f,"time",0.8f,"delay",1.1f,"easeType","easeOutExpo"));
		iTween.MoveTo(score_t.gameObject,iTween.Hash("x",0.55f,"time",0.8f,"delay",1.3f,"easeType","easeOutExpo"));
		iTween.MoveTo(bonus_t.gameObject,iTween.Hash("x",0.55f,"time",0.8f,"delay",1.4f,"easeType","easeOutExpo"));
		iTween.MoveTo(total_t.gameObject,iTween.Hash("x",0.55f,"time",0.8f,"delay",1.5f,"easeType","easeOutExpo"));
		iTween.MoveTo(coins_t.gameObject,iTween.Hash("x",0.55f,"time",0.8f,"delay",1.2f,"easeType","easeOutExpo"));
		
		pageenabled = true;
		if(!scoreonce){
			// The total gains score plus bonus, but money gains only score; e.g. score 120 and
			// bonus 30 add 150 to the total and 120 to money.
			GameController.totalscore += (GameController.score+GameController.bonusscore);
			GameController.moneyavailable += GameController.score;
			
			// Save to player preferences
			PlayerPrefs.SetInt("archeryscore",GameController.totalscore);
			PlayerPrefs.SetInt("archerymoney",GameController.moneyavailable);
			
			scoreonce = true;
		}
		
		// Shows minutes and seconds with two digits each, e.g. a timer of 125 shows 02:05.
		time_t.text = string.Format("{0:00}:{1:00}",(GameController.timer/60),(GameController.timer%60));
		score_t.text = GameController.score.ToString();
		bonus_t.text = GameController.bonusscore.ToString();
		total_t.text = GameController.totalscore.ToString();
		// The coins line repeats the score because that is the amount added to money.
		coins_t.text = GameController.score.ToString();
		
		print ("trace currentlevel:"+GameController.currentLevel+" archerylocks >>> "+PlayerPrefs.GetInt("archerylocks"));
		// The stored value is read once, and at most one branch can match the current level. That
		// branch raises archerylocks to currentLevel + 1 when the stored value does not exceed it,
		// e.g. finishing level 2 with 2 stored writes 3. Levels 4, 8, 12 and 15 and above have no
		// branch, so finishing them leaves the value unchanged.
		int archerylocks = PlayerPrefs.GetInt("archerylocks");
		if(GameController.currentLevel == 1 && archerylocks <= 2){
			PlayerPrefs.SetInt("archerylocks",2);
		}
		if(GameController.currentLevel == 2 && archerylocks <= 3){
			PlayerPrefs.SetInt("archerylocks",3);
		}
		if(GameController.currentLevel == 3 && archerylocks <= 4){
			PlayerPrefs.SetInt("archerylocks",4);
		}
		if(GameController.currentLevel == 5 && archerylocks <= 6){
			PlayerPrefs.SetInt("archerylocks",6);
		}
		if(GameController.currentLevel == 6 && archerylocks <= 7){
			PlayerPrefs.SetInt("archerylocks",7);
		}
		if(GameController.currentLevel == 7 && archerylocks <= 8){
			PlayerPrefs.SetInt("archerylocks",8);
		}
		if(GameController.currentLevel == 9 && archerylocks <= 10){
			PlayerPrefs.SetInt("archerylocks",10);
		}
		if(GameController.currentLevel == 10 && archerylocks <= 11){
			PlayerPrefs.SetInt("archerylocks",11);
		}
		if(GameController.currentLevel == 11 && archerylocks <= 12){
			PlayerPrefs.SetInt("archerylocks",12);
		}
		if(GameController.currentLevel == 13 && archerylocks <= 14){
			PlayerPrefs.SetInt("archerylocks",14);
		}
		if(GameController.currentLevel == 14 && archerylocks <= 15){
			PlayerPrefs.SetInt("archerylocks",15);
		}
		Invoke("delayrunaction",2.3f);
		Invoke("delayAchievements",0.5f);
		
		
	}
	
	/// <summary>
	/// Empty; it runs only as an Invoke target, 0.5 s after showPage.
	/// </summary>
	private void delayAchievements(){
		
	}
	
	/// <summary>
	/// Empty; it runs only as an Invoke target, 2.3 s after showPage.
	/// </summary>
	void delayrunaction(){
		
	}
	
	// Update is called once per frame
	void Update () {
		// Each button's rect is tested separately, so overlapping rects would fire every matching
		// action on one click.
		if(pageenabled && Input.GetMouseButtonDown(0)){
			if(next_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("upgrade");
				// The next level number is stored for the upgrade scene, e.g. 7 after finishing
				// level 6.
				GameController.leveltoload = GameController.currentLevel+1;
			}
			if(home_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("menupage");
			}
			
			if(moregames_btn.GetScreenRect().Contains(Input.mousePosition)){
				Debug.Log("more games");
				// When no ads manager instance exists, the tap only logs and does nothing else.
				if (OBMENOAdsManager.Instance) {
					OBMENOAdsManager.Instance.ShowMoreGames ();
				}
			}
			
			if(share.GetScreenRect().Contains(Input.mousePosition)){
				Debug.Log("share");
				if (OBMENOAdsManager.Instance) {
					OBMENOAdsManager.Instance.Share ();
				}
			}
		}
	}
}
