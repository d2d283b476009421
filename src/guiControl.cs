/*
 * Static helpers chain four formulas into shared static fields; buttoncalculations runs them in
 * order, since each step reads the previous result.
 */
using UnityEngine;
public class guiControl : MonoBehaviour 
{
	public static float zval;
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float  buttonwidth;
	public static float  buttonheight;
	public static float  pageres;
	public static float  minscreen;
	
	public static void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	public static void  xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=buttonwidth*minscreen/pageres;
	}
	public static void ydashfun(float minscreen,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	public static void zfun()
	{
		zval=xval*ydashval;
	}
	
	/// <summary>
	/// The chain reduces to zval = pageres / buttonheight: width 200, height 50 and pageres 800
	/// give xval 4 and ydashval 4, so zval is 16.
	/// </summary>
	public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun (buttonwidth,buttonheight);
		xdashfun (buttonwidth,pageres,minscreen);
		ydashfun (minscreen,xdashval);
		zfun ();
	}	
}
