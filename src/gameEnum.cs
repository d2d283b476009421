using UnityEngine;

/// <summary>
/// Holds the PlayerPrefs key names; other scripts here repeat the same strings as literals, so
/// renaming a key here does not move them.
/// </summary>
public class gameEnum : MonoBehaviour {
public static string Score = "archeryscore";
public static string LevelsUnlocked = "archerylocks";
public static string Truck2UnLocked = "bow2buy";
public static string Truck3UnLocked = "bow3buy";
public static string Truck4UnLocked = "bow4buy";
public static string Truck5UnLocked = "bow5buy";
public static string NoAds = "NoAds";

	void Start () {
	}
}
