/*
 * Handles a target that an arrow can hit. On the first arrow contact it pins the arrow into the
 * target and starts the parent's FallDown animation. It scores the hit by how far the arrow landed
 * from the centre, shows that score in a floating popup and updates the GameController counters.
 * Update then waits about a third of a second, spawns a blast, destroys the target and calls
 * playArrowHitSound. Until the target is hit, Update also moves the main camera to the sibling
 * campoint while an arrow in flight is within 15 units.
 */
using UnityEngine;
using System.Collections;

public class TargetAimScript : MonoBehaviour {
	
	float distance;
	Vector3 arrowCamDist = new Vector3(0.1f, 0.25f, 6.0f);
	GameObject innerobj;
	private GameObject scoreobj;
	private GameObject CoinsPos;
	private TextMesh textDisplay;
	
	private bool iscoll;
	private float dist_from_center;
	GameObject effect;
	bool blastready;
	float timer;
	GameObject campointt;
	soundcontroller sc;
	
	void Start () {
		
		// Start needs ScoreClip with a Score child holding a TextMesh, CoinsPos, soundclipps, and
		// a campoint child under this target's parent.
		scoreobj = GameObject.Find("ScoreClip");
		
		Transform text_trans = scoreobj.transform.FindChild("Score");
		
		textDisplay = text_trans.gameObject.GetComponent<TextMesh>();
		campointt = transform.parent.FindChild("campoint").gameObject;
		CoinsPos = GameObject.Find("CoinsPos");
		sc = GameObject.Find("soundclipps").GetComponent <soundcontroller>();
	}
	
	void OnCollisionEnter(Collision coll) {
		
		if (coll.gameObject.name == "arr(Clone)") {
			blastready = true;
			
			Destroy (coll.gameObject.rigidbody);
			GameController.Arrows.Remove (coll.gameObject);
			
			this.transform.parent.GetComponent<Animator> ().SetBool ("FallDown", true);
			coll.gameObject.transform.parent = this.transform;
			// With the collider off no second arrow can hit, so each target scores once.
			collider.enabled = false;
			
			Vector3 centre = new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z - 1.5f);
			// Centre and arrow now share one z, so the distance measures only the x/y offset of
			// the hit.
			coll.gameObject.transform.position = new Vector3 (coll.gameObject.transform.position.x, coll.gameObject.transform.position.y, this.transform.position.z - 1.5f);
			//calculate the score!!
			Vector3 dist_vector = centre - coll.gameObject.transform.position;
			dist_from_center = dist_vector.magnitude;
			
			textDisplay.text = calculateScore (dist_from_center);
			
			if (GameController.currentLevel == 2) {
				StartCoroutine ("showcoin");
			} else {
				Vector3 pos = transform.position - Camera.main.transform.position;
				pos.Normalize ();
				if (GameController.currentLevel == 5) {
					scoreobj.transform.position = transform.position + new Vector3 (-50, 25, 0);
				
				} else if (GameController.currentLevel == 6) {
					scoreobj.transform.position = transform.position + new Vector3 (-55, 12, 0);
				
				} else if (GameController.currentLevel == 8 || GameController.currentLevel == 12 ||GameController.currentLevel == 13) {
					scoreobj.transform.position = CoinsPos.transform.position;
					} else {
					scoreobj.transform.position = this.transform.position;
				}
				MoveCoin ();
			}
			
			iscoll = true;
			GameController.num_targets++;
			GameController.num_targets_score += int.Parse (textDisplay.text);
			GameController.coinsearned++;		
		}
		
	}

	void MoveCoin()
	{
		iTween.MoveTo(scoreobj,iTween.Hash("y",scoreobj.transform.position.y+200,"time",1.8f,"delay", 1.5f,"easeType","easeInQuint"));
	}
	
	IEnumerator showcoin()
	{
		Debug.Log ("showcoin");
		yield return new WaitForSeconds (0.3f);
		scoreobj.transform.position = this.transform.position + new Vector3 (-10, 0, 0);
		MoveCoin ();
		
		
	}
	
	/// <summary>
	/// The score falls 200 per unit from the centre and stops at 0: 1.2 units gives 1000 - 240 =
	/// 760, and 5 or more gives 0. The total gets the truncated value and the text gets the rounded
	/// one.
	/// </summary>
	string calculateScore(float gotscore) {
		gotscore = 1000 - (gotscore * 200);
		if(gotscore < 0)
			gotscore = 0;
		GameController.score += (int) gotscore;
		return Mathf.Round (gotscore).ToString ();
		
	}

	void Update () {
		if (blastready) {
			// This is counted in seconds, so the burst comes after the 0.3 s coin coroutine at
			// any frame rate (the 21st frame after the hit at 60 frames a second).
			timer+=Time.deltaTime;
			if(timer>0.34f)
			{
				effect=Instantiate(Resources.Load("bottleBlast_brown")) as GameObject;
				effect.transform.position=this.transform.position;
				blastready = false;
				// Destroying the target also destroys the arrow parented to it.
				Destroy(this.gameObject);
				sc.playArrowHitSound();
			}
				
		}
		if (GameController.shootArrow != null) {
			if (iscoll == false) {
				if(this.gameObject.name!="Goal_steady")
				{		
				Vector3 relDist = (this.transform.position - (GameController.shootArrow.transform.position));
				distance = relDist.magnitude;
				if (distance < 15) {	
					Camera.main.transform.LookAt(transform.position);
					Camera.main.transform.position = campointt.transform.position;
				}
			}			
			}
		}
	}
}
