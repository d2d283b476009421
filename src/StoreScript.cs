/*
 * Runs the store screen. Start stretches the background to the screen, puts each panel and button
 * just off-screen, and slides it in with iTween on a staggered delay. It also hides the no-ads
 * button if that purchase is recorded and fills the product id table. Update sends each
 * left-button press to buttonsClickFunction, which hit-tests the home, more-games and three
 * purchase buttons. A purchase tap calls GoogleIAB.purchaseProduct with the id whose index matches
 * the button, and onTimeclick lets only the first such tap through.
 */
using System;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	private GUITexture storebg;
	private GUITexture noaddimg;
	private GUITexture bowunlockimg;
	private GUITexture levelunlockimg;

	private GUITexture buyNoAds;
	private GUITexture buyAllBows;
	private GUITexture buyAllBowsLevels;

	private GUITexture homebtn;
	private GUITexture moregamesbtn;
	private GUITexture StoreFrame;

	private bool onTimeclick;
	private bool mgamesclicked;
	private string[] skus;
	
	void Start()
	{
		storebg = GameObject.Find("storebg").guiTexture;
		storebg.pixelInset = new Rect(0 ,0 ,Screen.width,Screen.height);
		storebg.transform.position = new Vector3(0,0,0);

		StoreFrame = GameObject.Find("StoreFrame").guiTexture;
		StoreFrame = GUIUtils.FindAndFit("StoreFrame");

		
		
		noaddimg = GameObject.Find ("noadd").guiTexture;
		noaddimg = GUIUtils.FindAndFit("noadd");
		// Positions are viewport fractions, so an x of -0.25 starts the panel off the left edge;
		// the three panels arrive at delays of 0.8, 0.9 and 1 seconds.
		noaddimg.transform.position = new Vector3(-0.25f,0.37f,1f);
		iTween.MoveTo(noaddimg.gameObject, iTween.Hash ("x", 0.27f, "time", 0.3f, "easeType", "easeOutExpo", "delay", .8f));
		
		bowunlockimg = GameObject.Find ("unlockbows").guiTexture;
		bowunlockimg = GUIUtils.FindAndFit("unlockbows");
		bowunlockimg.transform.position = new Vector3(.439f,1,1f);
		iTween.MoveTo(bowunlockimg.gameObject, iTween.Hash ("y", 0.37f, "time", 0.3f, "easeType", "easeOutExpo","delay",.9f));
		
		levelunlockimg = GameObject.Find ("levelunlock").guiTexture;
		levelunlockimg = GUIUtils.FindAndFit("levelunlock");
		levelunlockimg.transform.position = new Vector3(1f,0.37f,1f);
		iTween.MoveTo(levelunlockimg.gameObject, iTween.Hash ("x", 0.61f, "time", 0.5f, "easeType", "easeOutExpo","delay",1f));
		
		
		
		
		buyNoAds = GameObject.Find ("buyNoAds").guiTexture;
		buyNoAds = GUIUtils.FindAndFit("buyNoAds");
		// A y of -1 starts each buy button below the screen; delays of 1, 1.2 and 1.4 seconds make
		// them rise to y 0.28 from left to right.
		buyNoAds.transform.position = new Vector3(.29f,-1f,0.1f);
		iTween.MoveTo(buyNoAds.gameObject, iTween.Hash ("y", 0.28f, "time", 0.3f, "easeType", "easeOutExpo","delay",1f));
		
		
		buyAllBows = GameObject.Find ("buyAllBows").guiTexture;
		buyAllBows = GUIUtils.FindAndFit("buyAllBows");
		buyAllBows.transform.position = new Vector3(0.46f,-1f,0.1f);
		iTween.MoveTo(buyAllBows.gameObject, iTween.Hash ("y", 0.28f, "time", 0.3f, "easeType", "easeOutExpo","delay",1.2f));
		
		buyAllBowsLevels = GameObject.Find ("buyAllBowsLevels").guiTexture;
		buyAllBowsLevels = GUIUtils.FindAndFit("buyAllBowsLevels");
		buyAllBowsLevels.transform.position = new Vector3(0.63f,-1f,0.1f);
		iTween.MoveTo(buyAllBowsLevels.gameObject, iTween.Hash ("y", 0.28f, "time", 0.3f, "easeType", "easeOutExpo","delay",1.4f));
	
		
		// Home and Iap buttons
		homebtn = GameObject.Find("homebtn").guiTexture;
		homebtn = GUIUtils.FindAndFit("homebtn");
		homebtn.transform.position = new Vector3(0.43f,-1f,0.1f);
		iTween.MoveTo(homebtn.gameObject, iTween.Hash ("y", 0.12f, "time", 0.3f, "easeType", "easeOutExpo","delay",1.5f));

		moregamesbtn = GameObject.Find("moregames_btn").guiTexture;
		moregamesbtn = GUIUtils.FindAndFit("moregames_btn");
		moregamesbtn.transform.position = new Vector3(0.53f,-1f,0.1f);
		iTween.MoveTo(moregamesbtn.gameObject, iTween.Hash ("y", 0.12f, "time", 0.3f, "easeType", "easeOutExpo","delay",1.7f));
		
		
		// Runs after the buttons are assigned, since it may deactivate buyNoAds.
		checkLocks();
		
		
		string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
		onTimeclick = false;
		// The order is fixed: index 0 is bought by buyNoAds, 1 by buyAllBows and 2 by
		// buyAllBowsLevels.
		skus = new string[] { 
			"com.obrono.archerychallenge.noads", 
			"com.obrono.archerychallenge.unlockallbows", 
			"com.obrono.archerychallenge.unlockalllevelsandbows", 
		};
		
	}
	
	
	void checkLocks()
	{	
		// Only the exact string "true" hides the button; once inactive, it also fails the
		// activeInHierarchy test in buttonsClickFunction, so it cannot start a purchase.
		if(PlayerPrefs.GetString(gameEnum.NoAds) == "true")
		{	if(buyNoAds)
				buyNoAds.gameObject.SetActive( false );
		}
		
		if(PlayerPrefs.GetInt("archerylocks") >= 12 )
		{
		}
		
		if(PlayerPrefs.GetInt("archerylocks") >= 15 && PlayerPrefs.GetInt("bow2buy") == 1 && PlayerPrefs.GetInt("bow3buy") == 1 && PlayerPrefs.GetInt("bow4buy") == 1 && PlayerPrefs.GetInt("bow5buy") == 1 && PlayerPrefs.GetInt("bow6buy") == 1)
		{
		}
	}
	
	
	
	void buttonsClickFunction(Vector2 position)
	{

		// Screen rects and mouse coordinates are both pixels from the bottom-left; this test and
		// the more-games test read Input.mousePosition, which is the same value Update passes as
		// position.
		if(homebtn.GetScreenRect().Contains (Input.mousePosition))
		{
			// The load is asynchronous, so the remaining button tests still run in this call.
			Application.LoadLevelAsync ("menupage");
		}

		if(moregamesbtn.GetScreenRect().Contains (Input.mousePosition))
		{
			Debug.Log ("more games");
			if(OBMENOAdsManager.Instance) 			
				OBMENOAdsManager.Instance.ShowMoreGames();
		}
		
		
		// onTimeclick is set by the first purchase tap and is not cleared in this class, so any
		// later purchase tap in the scene is ignored.
		if(buyNoAds.GetScreenRect().Contains (position) && onTimeclick == false && buyNoAds.gameObject.activeInHierarchy)
		{	
			onTimeclick = true;
			GoogleIAB.purchaseProduct(skus[0]);
		}
		
		if(buyAllBows.GetScreenRect().Contains (position) && onTimeclick == false  && buyAllBows.gameObject.activeInHierarchy)
		{
			onTimeclick = true;
			GoogleIAB.purchaseProduct(skus[1]);
		}
		
		
		if(buyAllBowsLevels.GetScreenRect().Contains (position) && onTimeclick == false && buyAllBowsLevels.gameObject.activeInHierarchy)
		{
			onTimeclick = true;
			GoogleIAB.purchaseProduct(skus[2]);
		}
	}

	
	void Update()
	{
		// This is true only in the frame the button goes down, so a held press is handled once.
		if(Input.GetMouseButtonDown(0))
		{
			buttonsClickFunction(Input.mousePosition);
		}
	}
}
