/*
 * Starts soundbg on this object's AudioSource, or stops it after assigning the same clip again.
 */
using UnityEngine;

public class soundcontrollerBG : MonoBehaviour {
	public AudioClip soundbg;
	public AudioClip rainfallSound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void playBGSound(){
		audio.clip = soundbg;
		audio.Play();
	}
	
	public void StopBGSound(){
		
		audio.clip = soundbg;
		audio.Stop();
		
	}
}
