/*
 * Makes arrows named arr(Clone) stick on contact by removing their Rigidbody and parenting them
 * here.
 */
using UnityEngine;

public class GarbageCollision : MonoBehaviour {
	void OnCollisionEnter(Collision coll) {
		if (coll.gameObject.name == ("arr(Clone)")) {
				Destroy (coll.gameObject.rigidbody);
				coll.gameObject.transform.parent = gameObject.transform;
		}
	}
}
