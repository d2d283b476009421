using UnityEngine;

/// <summary>
/// Each tap swaps which of the two cameras renders, starting with the main camera on.
/// </summary>
public class testing : MonoBehaviour {
	private Camera cam2;
	private Camera cam1;
	private bool cam2on = false;
	// Use this for initialization
	void Start () {
		cam2 = GameObject.Find("Camera").camera;
		cam1 = Camera.main;
		cam2.enabled = cam2on;
		Camera.main.enabled = !cam2on;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			cam2.enabled = !cam2on;
			cam1.enabled = cam2on;
			cam2on = !cam2on;
		}
	}
}
