using UnityEngine;

/// <summary>
/// Finds a GUI object by name and sizes its GUITexture to its texture, scaled to this screen
/// through guiControl.
/// </summary>
public class GUIUtils {
	// The screen height, in pixels, that the GUI art is drawn for.
	public static float pageres = 720;
	
	public static GUITexture FindAndFit(string name){
		GUITexture gui = GameObject.Find(name).guiTexture;
		guiControl.buttoncalculations(gui.texture.width,gui.texture.height,pageres,Mathf.Min(Screen.width,Screen.height));
		// xdashval is the fitted width; the height keeps the texture's aspect ratio xval.
		gui.pixelInset = new Rect(0,0,guiControl.xdashval,guiControl.xdashval/guiControl.xval);
		return gui;
	}
}
