/*
 * Static obj, set in Start, exposes the beep player; isplaying keeps repeated startBeepSound calls
 * from restarting the clip until stopBeepSound.
 */
using UnityEngine;

public class beepcontrol : MonoBehaviour {
	public AudioClip beepsound;
	private bool isplaying;
	
	public static beepcontrol obj;
	
	// Use this for initialization
	void Start () {
		obj = this;
	}
	
	public void startBeepSound()
	{
		if(isplaying == false)
		{
			audio.clip = beepsound;
			audio.Play ();
			isplaying = true;
		}
	}
	
	public void stopBeepSound()
	{
		isplaying = false;
		audio.Stop ();
	}
	
	void Update () {
	}
}
