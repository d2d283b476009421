/*
 * Plays sound effects through this object's single AudioSource and swaps its clip before each
 * Play, so a new effect cuts off the one already playing.
 */
using UnityEngine;

public class soundcontroller : MonoBehaviour {
	
	public AudioClip menumiddle;
	public AudioClip levelcompletesound;
	public AudioClip levelfailsound;
	public AudioClip bowpullsound;
	public AudioClip bowreleasesound;
	public AudioClip arrowhitsound;
	public AudioClip bottleblastsound;
	public AudioClip potblast;
	/// <summary>
	/// This flag is static, so all instances share it. bowpull plays only while it is true and then
	/// clears it, and bowreleasee sets it again, so one pull plays its sound once.
	/// </summary>
	public static bool bowBool= true;
	public void levelcompletesoundd(){
		audio.clip = levelcompletesound;
		audio.Play();
	}
	public void levelfailsoundd(){
		audio.clip = levelfailsound;
		audio.Play();
	}
	public void bowpull(){
		if (bowBool) {
			bowBool = false;
			audio.clip = bowpullsound;
			
			audio.Play ();
		}
	}
	public void bowreleasee(){
		audio.clip = bowreleasesound;
		audio.Play();
		bowBool = true;
	}
	public void playArrowHitSound(){
		audio.clip = arrowhitsound;
		audio.Play();
	}
	public void playBottleBlastSound(){
		audio.clip = bottleblastsound;
		audio.Play();
	}
	public void playPotBlastSound(){
		audio.clip = potblast;
		audio.Play();
	}
}
