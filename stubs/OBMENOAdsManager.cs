// Stand-in for the ad network and the share sheet, which are not rebuilt here: each request is
// logged and kept in a list, and nothing is shown.
using System.Collections.Generic;
using UnityEngine;

public class OBMENOAdsManager : MonoBehaviour
{
	public List<string> requests = new List<string>();
	private static OBMENOAdsManager _instance;

	public static OBMENOAdsManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<OBMENOAdsManager>();
			}
			return _instance;
		}
	}

	void Ask(string request)
	{
		Debug.Log("ads: " + request);
		requests.Add(request);
	}

	public void ShowAd(GameState state) => Ask("ad " + state);

	public void ShowPopupAd(GameState state) => Ask("popup ad " + state);

	public void ShowMoreGames() => Ask("more games");

	public void Share() => Ask("share");
}
