/*
 * Each frame, rotates the object by speed degrees about the axis named x, y or z, so the rate is
 * per frame rather than per second.
 */
using UnityEngine;

public class fanRotatScript : MonoBehaviour {

	public string axis = "x";
	public float speed = 1f;
	Vector3 anglee = new Vector3(0f, 0f, 0f);

	// Update is called once per frame
	void Update () {
		if (axis == "x") {
			anglee.x = speed;
		}
		if (axis == "y") {
			anglee.y = speed;
		}
		if (axis == "z") {
			anglee.z = speed;
		}
		transform.Rotate(anglee);
	}
}
