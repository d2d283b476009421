/*
 * Builds a chapter select screen with a horizontal strip of sixteen chapter icons, and starts a
 * chapter when its icon is tapped. Start reads a saved progress count into the static locks array,
 * sizes and places the GUITextures found by name, and parents the icons to a generated slider
 * object. Start also shows a lock overlay over every locked icon. Each frame, Update drags the
 * slider by the mouse's horizontal movement and lets it coast to a stop after release, keeping it
 * inside fixed bounds. On press it records which icon was hit; on release it loads the "upgrade"
 * scene with GameController.leveltoload set, but only if the press was not a drag and that chapter
 * is unlocked.
 */
using UnityEngine;

public class Chapterselection : MonoBehaviour {
	
	/// <summary>
	/// One entry per chapter, index 0 for chapter 1; true means locked. Because the field is
	/// static, its values persist across scene loads, so Start only overwrites them when the saved
	/// value is between 1 and 16.
	/// </summary>
	public static bool[] locks = {false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	// Use this for initialization
	
	void Start () {
		// GetInt returns 0 when the key is absent, and 0 matches no branch below. A value n from 1
		// to 16 unlocks entries 0 to n-1 and locks the rest; for example, 3 leaves chapters 1 to 3
		// open and 4 to 16 locked.
		int chapterno= PlayerPrefs.GetInt("archerylocks");
		// Every branch sets index 0 to false, so whenever a branch runs, chapter 1 ends up
		// unlocked.
		if(chapterno==1){
			locks[0]=false;
			locks[1]=true;
			locks[2]=true;
			locks[3]=true;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==2){
			locks[0]=false;
			locks[1]=false;
			locks[2]=true;
			locks[3]=true;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==3){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=true;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==4){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==5){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==6){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==7){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==8){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==9){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==10){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==11){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}	
		if(chapterno==12){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==13){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=false;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==14){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=false;
			locks[13]=false;
			locks[14]=true;
			locks[15]=true;
		}
		if(chapterno==15){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=false;
			locks[13]=false;
			locks[14]=false;
			locks[15]=true;
		}
		// A value of 16 unlocks every chapter; values above 16 or below 1 leave the array
		// unchanged.
		if(chapterno==16){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=false;
			locks[13]=false;
			locks[14]=false;
			locks[15]=false;
		}
		//this Loads the icons for the chapter select
		Input.multiTouchEnabled=false;
		
		// The loading overlay is stretched over the whole screen and then deactivated, so it stays
		// hidden while this scene is in use.
		loadingpage=GameObject.Find("loading..").guiTexture;
		loadingpage.pixelInset= new Rect (0,0,Screen.width,Screen.height);
		loadingpage.transform.position=new Vector3(0,0,10);
		loadingpage.gameObject.SetActive(false);
		
		// The background fills the screen at z -1, which puts it behind the other GUITextures, all
		// of which use a higher z.
		background = GameObject.Find ("background").guiTexture;
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		background.transform.position = new Vector3 (0f, 0f, -1f);
		
		title = GameObject.Find ("title").guiTexture;
		// This second assignment replaces the reference found on the line above with the result of
		// GUIUtils.FindAndFit.
		title = GUIUtils.FindAndFit ("title");
		title.transform.position = new Vector3 (0f, 0.1f, 0.1f);
		
		TouchArea = GameObject.Find ("TouchArea").guiTexture;
		// TouchArea's screen rectangle is used in Update as the region in which presses are tested
		// against the icons.
		TouchArea = GUIUtils.FindAndFit ("TouchArea");
		
		backbtn = GameObject.Find ("backbtn").guiTexture;
		// The back button is a square 8% of the screen width on each side. Its x of 1.3 is past
		// the right edge of the viewport, which runs from 0 to 1.
		backbtn.pixelInset = new Rect (0f, 0f, Screen.width * 0.08f, Screen.width * 0.08f);
		backbtn.transform.position = new Vector3 (1.3f, 0.84f, 0.2f);
		// The button then slides in to x 0.02 over 0.5 seconds, starting after a 0.2 second delay.
		iTween.MoveTo (backbtn.gameObject, iTween.Hash ("x", 0.02f, "time", 0.5f, "easeType", "easeOutExpo", "delay", 0.2f));
		
		
		//this loads the image buigld a holder for the chapters to slide horizontally
		sliderpage = new GameObject ();
		// The slider starts at x 0, which is outside the range Update allows. On the first frame,
		// Update clamps it to -0.034 and shifts every icon left by that amount.
		sliderpage.transform.position = new Vector3 (0f, 0f, 0.2f);
		sliderpage.name = "slider";
		
		icon1=GameObject.Find ("icon1").guiTexture;
		// Icons are 16% of the screen width wide and 20% of the width tall. Basing both sizes on
		// width keeps their aspect fixed on any screen.
		icon1.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		// Icons are placed 0.18 apart in viewport x, from 0.12 for icon1 to 2.82 for icon16. Only
		// about five fit inside the 0 to 1 viewport at once.
		icon1.transform.position = new Vector3 (0.12f, 0.23f, 0.1f);
		// Each icon's position is set while the slider is still at the origin, so its world x
		// equals its offset inside the slider. Moving the slider then moves all icons together.
		icon1.transform.parent=sliderpage.transform;
		
		icon2=GameObject.Find ("icon2").guiTexture;
		icon2.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon2.transform.position = new Vector3 (0.3f, 0.23f, 0.1f);
		icon2.transform.parent=sliderpage.transform;
		
		// There is no overlay for icon1; its tap in Update is not checked against locks either.
		lock2=GameObject.Find("lock2").guiTexture;
		lock2.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		// The overlay's position is set before it is parented. Assigning transform.parent keeps
		// the world position, so it does not follow the icon's offset yet. After parenting, it
		// moves along with the icon and the slider.
		lock2.transform.position=new Vector3(0.1f,0f,0.15f);
		lock2.transform.parent=icon2.transform;
		// lockN is shown exactly when chapter N is locked, which is entry N-1 of locks.
		lock2.gameObject.SetActive(locks[1]);
		
		icon3=GameObject.Find ("icon3").guiTexture;
		icon3.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon3.transform.position = new Vector3 (0.48f, 0.23f, 0.1f);
		icon3.transform.parent=sliderpage.transform;
		
		lock3=GameObject.Find("lock3").guiTexture;
		lock3.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock3.transform.position=new Vector3(0.1f,0f,0.15f);
		lock3.transform.parent=icon3.transform;
		lock3.gameObject.SetActive(locks[2]);
		
		icon4=GameObject.Find ("icon4").guiTexture;
		icon4.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon4.transform.position = new Vector3 (0.66f, 0.23f, 0.1f);
		icon4.transform.parent=sliderpage.transform;
		
		lock4=GameObject.Find("lock4").guiTexture;
		lock4.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock4.transform.position=new Vector3(0.1f,0f,0.15f);
		lock4.transform.parent=icon4.transform;
		lock4.gameObject.SetActive(locks[3]);
		
		icon5=GameObject.Find ("icon5").guiTexture;
		icon5.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon5.transform.position = new Vector3 (0.84f, 0.23f, 0.1f);
		icon5.transform.parent=sliderpage.transform;
		
		lock5=GameObject.Find("lock5").guiTexture;
		lock5.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock5.transform.position=new Vector3(0.1f,0f,0.15f);
		lock5.transform.parent=icon5.transform;
		lock5.gameObject.SetActive(locks[4]);
		
		icon6=GameObject.Find ("icon6").guiTexture;
		icon6.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon6.transform.position = new Vector3 (1.02f, 0.23f, 0.1f);
		icon6.transform.parent=sliderpage.transform;
		
		lock6=GameObject.Find("lock6").guiTexture;
		lock6.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock6.transform.position=new Vector3(0.1f,0f,0.15f);
		lock6.transform.parent=icon6.transform;
		lock6.gameObject.SetActive(locks[5]);
		
		icon7=GameObject.Find ("icon7").guiTexture;
		icon7.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon7.transform.position = new Vector3 (1.2f, 0.23f, 0.1f);
		icon7.transform.parent=sliderpage.transform;
		
		lock7=GameObject.Find("lock7").guiTexture;
		lock7.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock7.transform.position=new Vector3(0.1f,0f,0.15f);
		lock7.transform.parent=icon7.transform;
		lock7.gameObject.SetActive(locks[6]);
		
		icon8=GameObject.Find ("icon8").guiTexture;
		icon8.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon8.transform.position = new Vector3 (1.38f, 0.23f, 0.1f);
		icon8.transform.parent=sliderpage.transform;
		
		lock8=GameObject.Find("lock8").guiTexture;
		lock8.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock8.transform.position=new Vector3(0.1f,0f,0.15f);
		lock8.transform.parent=icon8.transform;
		lock8.gameObject.SetActive(locks[7]);
		
		icon9=GameObject.Find ("icon9").guiTexture;
		icon9.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon9.transform.position = new Vector3 (1.56f, 0.23f, 0.1f);
		icon9.transform.parent=sliderpage.transform;
		
		lock9=GameObject.Find("lock9").guiTexture;
		lock9.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock9.transform.position=new Vector3(0.1f,0f,0.15f);
		lock9.transform.parent=icon9.transform;
		lock9.gameObject.SetActive(locks[8]);
		
		icon10=GameObject.Find ("icon10").guiTexture;
		icon10.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon10.transform.position = new Vector3 (1.74f, 0.23f, 0.1f);
		icon10.transform.parent=sliderpage.transform;
		
		lock10=GameObject.Find("lock10").guiTexture;
		lock10.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock10.transform.position=new Vector3(0.1f,0f,0.15f);
		lock10.transform.parent=icon10.transform;	
		lock10.gameObject.SetActive(locks[9]);
		
		icon11=GameObject.Find ("icon11").guiTexture;
		icon11.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon11.transform.position = new Vector3 (1.92f, 0.23f, 0.1f);
		icon11.transform.parent=sliderpage.transform;
		
		lock11=GameObject.Find("lock11").guiTexture;
		lock11.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock11.transform.position=new Vector3(0.1f,0f,0.15f);
		lock11.transform.parent=icon11.transform;	
		lock11.gameObject.SetActive(locks[10]);
		
		icon12=GameObject.Find ("icon12").guiTexture;
		icon12.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon12.transform.position = new Vector3 (2.1f, 0.23f, 0.1f);
		icon12.transform.parent=sliderpage.transform;
		
		lock12=GameObject.Find("lock12").guiTexture;
		lock12.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock12.transform.position=new Vector3(0.1f,0f,0.15f);
		lock12.transform.parent=icon12.transform;
		lock12.gameObject.SetActive(locks[11]);
		
		icon13=GameObject.Find ("icon13").guiTexture;
		icon13.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon13.transform.position = new Vector3 (2.28f, 0.23f, 0.1f);
		icon13.transform.parent=sliderpage.transform;
		
		lock13=GameObject.Find("lock13").guiTexture;
		lock13.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock13.transform.position=new Vector3(0.1f,0f,0.15f);
		lock13.transform.parent=icon13.transform;	
		lock13.gameObject.SetActive(locks[12]);
		
		icon14=GameObject.Find ("icon14").guiTexture;
		icon14.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon14.transform.position = new Vector3 (2.46f, 0.23f, 0.1f);
		icon14.transform.parent=sliderpage.transform;
		
		lock14=GameObject.Find("lock14").guiTexture;
		lock14.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock14.transform.position=new Vector3(0.1f,0f,0.15f);
		lock14.transform.parent=icon14.transform;	
		lock14.gameObject.SetActive(locks[13]);
		
		icon15=GameObject.Find ("icon15").guiTexture;
		icon15.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		icon15.transform.position = new Vector3 (2.64f, 0.23f, 0.1f);
		icon15.transform.parent=sliderpage.transform;
		
		lock15=GameObject.Find("lock15").guiTexture;
		lock15.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock15.transform.position=new Vector3(0.1f,0f,0.15f);
		lock15.transform.parent=icon15.transform;
		lock15.gameObject.SetActive(locks[14]);
		
		icon16=GameObject.Find ("icon16").guiTexture;
		icon16.pixelInset = new Rect (0f, 0f, Screen.width * 0.16f, Screen.width * 0.2f);
		// At the slider's lowest allowed x of -1.894, icon16 sits at 2.82 - 1.894 = 0.926, just
		// inside the right edge. At the highest allowed x of -0.034, icon1 sits at 0.086.
		icon16.transform.position = new Vector3 (2.82f, 0.23f, 0.1f);
		icon16.transform.parent=sliderpage.transform;
		
		lock16=GameObject.Find("lock16").guiTexture;
		lock16.pixelInset=new Rect(0,0,Screen.width*0.07f,Screen.width*0.11f);
		lock16.transform.position=new Vector3(0.1f,0f,0.15f);
		lock16.transform.parent=icon16.transform;	
		lock16.gameObject.SetActive(locks[15]);
		
		
	}
	
	private GUITexture background;
	private GUITexture leftcurton;
	private GUITexture rightcurton;
	private GUITexture title;
	private GUITexture icon1;
	private GUITexture icon2;
	private GUITexture icon3;
	private GUITexture icon4;
	private GUITexture icon5;
	private GUITexture icon6;
	private GUITexture icon7;
	private GUITexture icon8;
	private GUITexture icon9;
	private GUITexture icon10;
	private GUITexture icon11;
	private GUITexture icon12;
	private GUITexture icon13;
	private GUITexture icon14;
	private GUITexture icon15;
	private GUITexture icon16;
	private GUITexture lock2;
	private GUITexture lock3;
	private GUITexture lock4;
	private GUITexture lock5;
	private GUITexture lock6;
	private GUITexture lock7;
	private GUITexture lock8;
	private GUITexture lock9;
	private GUITexture lock10;
	private GUITexture lock11;
	private GUITexture lock12;
	private GUITexture lock13;
	private GUITexture lock14;
	private GUITexture lock15;
	private GUITexture lock16;
	private GUITexture backbtn;
	private GUITexture loadingpage;
	private GUITexture SelectChapter;
	private GUITexture TouchArea;
	private GameObject sliderpage;
	/// <summary>
	/// Holds the name of the icon last pressed. It is reset to "none" on every release so that a
	/// stale hit cannot start a chapter.
	/// </summary>
	private string clickedon=string.Empty;
	
	/// <summary>
	/// True while a press that began inside the draggable band is held. Update drags the slider
	/// only while it is set.
	/// </summary>
	private bool mousedown;
	/// <summary>
	/// Mouse x in pixels from the previous frame. Each frame's drag compares against it and then
	/// overwrites it.
	/// </summary>
	private float inix;
	private float finx;
	private float diff;
	private Vector3 sliderpos;
	/// <summary>
	/// Slider movement per frame in viewport units. It is kept after release so the strip can
	/// coast.
	/// </summary>
	private float outspeed;
	/// <summary>
	/// Set when a press lands on an icon. It is cleared by a fast drag and by every release, and a
	/// chapter starts only if it is still set on release.
	/// </summary>
	private bool directclick;
	
	// Update is called once per frame
	void Update () {
		// While held, the slider moves by this frame's mouse movement scaled by 0.001. For
		// example, a 50 pixel move in one frame shifts the strip by 0.05 of the screen width.
		if(mousedown){
			finx=Input.mousePosition.x;
			diff=finx-inix;
			// Storing the current x makes diff a per-frame delta rather than the total distance
			// since the press.
			inix=finx;
			outspeed=diff*0.001f;
			sliderpos=sliderpage.transform.position;
			sliderpos.x=sliderpos.x+outspeed;
			
			// These clamps keep x between -1.894 and -0.034, which limits scrolling to the span
			// where the first and last icons stay on screen.
			if(sliderpos.x<-1.894f){
				sliderpos.x=-1.894f;
			}
			if(sliderpos.x>-0.034f){
				sliderpos.x=-0.034f;	
			}
			sliderpage.transform.position=sliderpos;
			// Only a single-frame move of more than 5 pixels turns a tap into a drag. A slow drag
			// of 4 pixels per frame over 20 frames (80 pixels in total) still counts as a tap on
			// release.
			if(diff>5||diff<-5){
				directclick=false;
			}
		}else{
			// After release, the last per-frame speed keeps moving the strip and shrinks by 10%
			// each frame. For example, 0.05 becomes 0.045 and then 0.0405, so the strip glides to
			// a stop.
			sliderpos=sliderpage.transform.position;
			outspeed=outspeed*0.9f;
			sliderpos.x=sliderpos.x+outspeed;
			if(sliderpos.x<-1.8941f){
				sliderpos.x=-1.894f;
			}
			if(sliderpos.x>-0.034f){
				sliderpos.x=-0.034f;	
			}
			sliderpage.transform.position=sliderpos;
		}
		
		// The release is handled before the press check below, so a press and a release in the
		// same frame are processed as release first.
		if(Input.GetMouseButtonUp(0)){
			mousedown=false;
			// The icon is taken from the press, not from where the pointer is released. Because
			// the slider can move in between, the chapter that loads is the one that was under the
			// pointer at press time.
			if(directclick){
				if(clickedon=="icon1"){
					
					// Chapter 1 has no lock check, so it can be started whatever the saved
					// progress.
					GameController.leveltoload=1;
					Application.LoadLevel("upgrade");
				}
				if(clickedon=="icon2"){
					// A tap on a locked chapter does nothing apart from the resets below. The
					// chapter number passed on is the icon number, one more than its locks index.
					if(!locks[1]){
						GameController.leveltoload=2;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon3"){
					if(!locks[2]){
						GameController.leveltoload=3;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon4"){
					if(!locks[3]){
						GameController.leveltoload=4;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon5"){
					if(!locks[4]){
						GameController.leveltoload=5;
						Application.LoadLevel("upgrade");				
					}
				}
				if(clickedon=="icon6"){
					if(!locks[5]){
						GameController.leveltoload=6;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon7"){
					if(!locks[6]){
						GameController.leveltoload=7;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon8"){
					if(!locks[7]){
						GameController.leveltoload=8;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon9"){
					if(!locks[8]){
						GameController.leveltoload=9;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon10"){
					if(!locks[9]){
						GameController.leveltoload=10;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon11"){
					if(!locks[10]){
						GameController.leveltoload=11;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon12"){
					if(!locks[11]){
						GameController.leveltoload=12;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon13"){
					if(!locks[12]){
						GameController.leveltoload=13;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon14"){
					if(!locks[13]){
						GameController.leveltoload=14;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon15"){
					if(!locks[14]){
						GameController.leveltoload=15;
						Application.LoadLevel("upgrade");
					}
				}
				if(clickedon=="icon16"){
					if(!locks[15]){
						GameController.leveltoload=16;
						Application.LoadLevel("upgrade");
					}
				}
			}
			// Clearing both fields on every release, not only after a successful tap, keeps a
			// later drag from reusing an old hit.
			directclick=false;
			clickedon="none";
		}
		
		if(Input.GetMouseButtonDown(0)){
			// The back button is tested before anything else. LoadLevel takes effect at the end of
			// the frame, so the checks below still run during this frame.
			if(backbtn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("menupage");
			}
			float inity;
			// mousePosition is in pixels with its origin at the bottom left, so dividing by the
			// height gives a fraction from 0 at the bottom to 1 at the top.
			inity=Input.mousePosition.y/Screen.height;
			// Drags start only in the band between 20% and 75% of the screen height, which keeps
			// presses near the top and bottom from scrolling the strip.
			if(inity>0.2f&&inity<0.75f){
				mousedown=true;
				inix=Input.mousePosition.x;
			}
			// Icon hits are checked only inside TouchArea's rectangle. A hit there can still set
			// directclick when the press is outside the drag band.
			if(TouchArea.GetScreenRect().Contains(Input.mousePosition)){
				// Each icon is tested in turn. If rectangles overlap, the last icon that contains
				// the point wins, because each match overwrites clickedon.
				if(icon1.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon1";
					directclick=true;
				}
				if(icon2.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon2";
					directclick=true;
				}
				if(icon3.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon3";
					directclick=true;
				}
				if(icon4.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon4";
					directclick=true;
				}
				if(icon5.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon5";
					directclick=true;
				}
				if(icon6.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon6";
					directclick=true;
				}
				if(icon7.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon7";
					directclick=true;
				}
				if(icon8.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon8";
					directclick=true;
				}
				if(icon9.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon9";
					directclick=true;
				}
				if(icon10.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon10";
					directclick=true;
				}
				if(icon11.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon11";
					directclick=true;
				}
				if(icon12.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon12";
					directclick=true;
				}
				if(icon13.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon13";
					directclick=true;
				}
				if(icon14.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon14";
					directclick=true;
				}
				if(icon15.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon15";
					directclick=true;
				}
				if(icon16.GetScreenRect().Contains(Input.mousePosition)){
					clickedon="icon16";
					directclick=true;
				}
			}
		}
	}
	/// <summary>
	/// Deactivates icons whose world x lies outside a visible window and reactivates those inside
	/// it. Deactivating an icon also hides its lock overlay, because the overlay is a child of the
	/// icon.
	/// </summary>
	void hideUnnecessary(){
		// Icons 1 to 8 use a window from -0.2 to 1. This lets an icon stay active while it is
		// partly off the left edge.
		if(icon1.transform.position.x<-0.2f||icon1.transform.position.x>1f){
			icon1.gameObject.SetActive(false);
		}else{
			icon1.gameObject.SetActive(true);
		}
		if(icon2.transform.position.x<-0.2f||icon2.transform.position.x>1f){
			icon2.gameObject.SetActive(false);
		}else{
			icon2.gameObject.SetActive(true);
		}
		if(icon3.transform.position.x<-0.2f||icon3.transform.position.x>1f){
			icon3.gameObject.SetActive(false);
		}else{
			icon3.gameObject.SetActive(true);
		}
		if(icon4.transform.position.x<-0.2f||icon4.transform.position.x>1f){
			icon4.gameObject.SetActive(false);
		}else{
			icon4.gameObject.SetActive(true);
		}
		if(icon5.transform.position.x<-0.2f||icon5.transform.position.x>1f){
			icon5.gameObject.SetActive(false);
		}else{
			icon5.gameObject.SetActive(true);
		}
		if(icon6.transform.position.x<-0.2f||icon6.transform.position.x>1f){
			icon6.gameObject.SetActive(false);
		}else{
			icon6.gameObject.SetActive(true);
		}
		if(icon7.transform.position.x<-0.2f||icon7.transform.position.x>1f){
			icon7.gameObject.SetActive(false);
		}else{
			icon7.gameObject.SetActive(true);
		}
		if(icon8.transform.position.x<-0.2f||icon8.transform.position.x>1f){
			icon8.gameObject.SetActive(false);
		}else{
			icon8.gameObject.SetActive(true);
		}
		// Icons 9 to 12 use a tighter window from 0 to 1. Icons 13 to 16 are not checked, so their
		// active state is left as it is.
		if(icon9.transform.position.x<0f||icon9.transform.position.x>1f){
			icon9.gameObject.SetActive(false);
		}else{
			icon9.gameObject.SetActive(true);
		}
		if(icon10.transform.position.x<0f||icon10.transform.position.x>1f){
			icon10.gameObject.SetActive(false);
		}else{
			icon10.gameObject.SetActive(true);
		}
		if(icon11.transform.position.x<0f||icon11.transform.position.x>1f){
			icon11.gameObject.SetActive(false);
		}else{
			icon11.gameObject.SetActive(true);
		}
		if(icon12.transform.position.x<0f||icon12.transform.position.x>1f){
			icon12.gameObject.SetActive(false);
		}else{
			icon12.gameObject.SetActive(true);
		}
		
	}
}
