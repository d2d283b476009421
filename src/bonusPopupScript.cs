using UnityEngine;
using System.Collections;
	/*
	 * General:
	 * This popup is added in the gameobject "bonus_popup" in the Game scenes 
	 * which sets the popup bg and its alpha also  set the blackbg to the full screen and its
	 * pixels and its alpha. After setting both the things it will fadeout once the player
	 * taps on the screen and will start the game.
	 */	
public class bonusPopupScript : MonoBehaviour {

	private int counter;
	
	private GUITexture blackbg;
	private GUITexture popuptexture_bg;

	private bool runonce;

	void Start () {
		
		popuptexture_bg = transform.FindChild("bonus_popup").guiTexture;
		// Popup covers 80% by 90% of the screen; placed at 0.1, 0.05 in viewport units it leaves
		// roughly equal margins, e.g. 10% each side horizontally.
		popuptexture_bg.pixelInset = new Rect(0,0,Screen.width * 0.8f,Screen.height * 0.9f);
		popuptexture_bg.transform.position = new Vector3(0.1f,0.05f,10);	

		blackbg = GameObject.Find("lc_bg_black").guiTexture;
		blackbg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		blackbg.transform.position = new Vector3(0f, 0f, 1f);

		iTween.FadeTo(popuptexture_bg.gameObject ,  iTween.Hash("alpha", 0.6f, "time", 1, "delay", .1f));	
		iTween.FadeTo(blackbg.gameObject ,  iTween.Hash("alpha", 0.5f, "time", 1, "delay", .1f));	


	
	}
	
	void Update () {
	
		if(!runonce)
		{
			// runonce makes only the first tap fade the popup and restart play; later taps do
			// nothing.
			if(Input.GetMouseButtonDown(0))
			{	
				iTween.FadeTo(popuptexture_bg.gameObject ,  iTween.Hash("alpha", 0, "time", .5f, "delay", .1f));	
				iTween.FadeTo(blackbg.gameObject ,  iTween.Hash("alpha", 0f, "time", .5f, "delay", .1f));	
					
				GameController.gamePaused = false;
				GameController.timer = 0;
				// Time is cut to whole seconds, so startTime can lag Time.time by up to one
				// second.
				GameController.startTime = (int) Time.time;
				runonce = true;
			}

		}
	}
	
	
	IEnumerator startGame()
	{
		
		yield return new WaitForSeconds(5f);		
		GameController.gamePaused = false;
		GameController.timer = 0;
		GameController.startTime = (int) Time.time;
	}
	
	
	

}
