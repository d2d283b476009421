/*
 * Holds PlayerPrefs key names as static strings, so other scripts, such as the purchase handler
 * using NoAds, share them.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {
public static string Score = "archeryscore";
public static string LevelsUnlocked = "archerylocks";
public static string Bow2Unlocked = "bow2buy";
public static string Bow3Unlocked = "bow3buy";
public static string Bow4Unlocked = "bow4buy";
public static string Bow5Unlocked = "bow5buy";
public static string NoAds = "NoAds";

	void Start () {
	}
}
