using UnityEngine;

/// <summary>
/// Shows the equipped bow model, one of this object's children "bow1" to "bow6", and hides the
/// others.
/// </summary>
public class BowSwitcher : MonoBehaviour {
	public static BowSwitcher bows;
	// Bow 1 is always owned, and the upgrade screen opens on the current bow.
	public static int currentBow = 1;
	
	void Start () {
		bows = this;
	}
	
	public void switchTo(int n){
		for(int i = 1; i <= 6; i++){
			transform.FindChild("bow"+i).gameObject.SetActive(i == n);
		}
	}
}
