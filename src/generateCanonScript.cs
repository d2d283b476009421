/*
 * Spawns the targetarrow prefab from Resources at this transform on Start and then every 70
 * frames, and destroys each copy 3.3 s later; 70 frames at 60 fps is about 1.17 s.
 */
using UnityEngine;

public class generateCanonScript : MonoBehaviour {
	int counter;
	// Use this for initialization
	void Start () {
		generateCanon();
	}
	
	// Update is called once per frame
	void Update () {
		counter++;
		if(counter>=70)
		{
			generateCanon();	
			counter=0;
		}
	}
	
	GameObject generateCanon()
	{
		GameObject newTarget = Instantiate(Resources.Load("targetarrow"))as GameObject;
		newTarget.transform.position = transform.position;
		newTarget.transform.rotation = transform.rotation;
		Destroy(newTarget,3.3f);
		return newTarget;
	}
}
