/*
 * Turns a completed purchase into rewards saved in PlayerPrefs by matching its product id against
 * allSkus by array position; Instance finds the first copy in the scene and caches it.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour {
    public string[] allSkus;
    public string key;
	private static OBMENOInApps _instance;
	
	public static OBMENOInApps Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<OBMENOInApps>();
			}
			
			return _instance;
		}
	}
	
	void Start () {
	    
	}
	
	public void purchaseSucessEvent(GooglePurchase purchase)
	{
		Debug.Log ("Purchased successfully");
		if (purchase.productId == allSkus[0]) {
			PlayerPrefs.SetString(gameEnum.NoAds, "true");
        } else if (purchase.productId == allSkus[1]) {
			unlockAllBows();
        } else if (purchase.productId == allSkus[2]) {
			unlockAllBows();
			// The level-unlock key is set to 15, which replaces whatever progress was saved
			// before.
			PlayerPrefs.SetInt("archerylocks", 15);
        } else if (purchase.productId == allSkus[3]) {
        } else if (purchase.productId == allSkus[4]) {
        } else if (purchase.productId == allSkus[5]) {
        }
	}
	
	void unlockAllBows()
	{
		// Sets bow2buy through bow6buy to 1, the same key pattern that the settings reset clears.
		for (int i = 2; i <= 6; i++) {
			PlayerPrefs.SetInt("bow" + i + "buy", 1);
		}
	}
	
}
