/*
 * Breaks a jar or fan when an arrow hits it. A blast prefab is spawned and removed after 3 s, and
 * the arrow and this object are destroyed. A fixed 500 points is shown in the score popup, which
 * is placed per level and floated upward. The popup and CoinsPos references are static, shared by
 * every instance and reassigned by each Start.
 */
using UnityEngine;
using System.Collections;

public class bottleBlastScript : MonoBehaviour {
	GameObject blast;
	ParticleSystem pemit;
	public static GameObject scoreobj;
	public static GameObject CoinsPos;
	
	private TextMesh textDisplay;
	private bool iscoll;
	float distance;
	
	Vector3 arrowCamDist = new Vector3(-0.1f, -0.25f, 10.0f);
	soundcontroller sc;
	
	// Use this for initialization
	void Start () {
		
		scoreobj = GameObject.Find("ScoreClip");


		Transform text_trans = scoreobj.transform.FindChild("Score");
		
		textDisplay = text_trans.gameObject.GetComponent<TextMesh>();
		
		
		CoinsPos = GameObject.Find("CoinsPos");
		sc = GameObject.Find("soundclipps").GetComponent <soundcontroller>();
		
	}
	
	/// <summary>
	/// The object's name picks the branch; only jar and fan react. A jar calls playArrowHitSound on
	/// any collision, while a fan does so only for an arrow.
	/// </summary>
	void OnCollisionEnter(Collision coll) {
		if(transform.gameObject.name =="jar") {
			
			sc.playArrowHitSound();
			if (coll.gameObject.name == ("arr(Clone)")) {
				GameObject blast=Instantiate(Resources.Load("bottleBlast_brown1"))as GameObject;
				Destroy (blast,3);
				blast.transform.position = gameObject.transform.position;
				Destroy (coll.gameObject);
				GameController.Arrows.Remove (coll.gameObject);
				
				// Destroy takes effect at the end of the frame, so the scoring steps below still
				// run.
				Destroy (gameObject);
				// The popup must be placed before MoveCoin, which reads its y when called.
				DisplayCoinsPos();
				textDisplay.text = "500";
				GameController.score += 500;
				GameController.coinsearned++;
				MoveCoin();
				GameController.num_jars++;
				iscoll = true;
				
			}	
		}
		if (transform.gameObject.name == "fan") {
			if(coll.gameObject.name == ("arr(Clone)")) {
				sc.playArrowHitSound();
				GameObject blast=Instantiate(Resources.Load("bottleBlast_brown1"))as GameObject;
				Destroy (blast,3);
				blast.transform.position = gameObject.transform.position;
				Destroy (coll.gameObject);
				GameController.Arrows.Remove (coll.gameObject);
				Destroy (gameObject);
				DisplayCoinsPos();
				MoveCoin();
				textDisplay.text = "500";
				GameController.score += 500;
				GameController.coinsearned++;
				GameController.num_jars++;
				iscoll = true;


			}
			
		}
		
		
	}


	void MoveCoin()
	{
		iTween.MoveTo(scoreobj,iTween.Hash("y",scoreobj.transform.position.y+200,"time",1.5f,"delay",1.5f,"easeType","easeInQuint"));
	}
	
	IEnumerator DisplayCoin()
	{
		yield return new WaitForSeconds (2f);
		scoreobj.gameObject.SetActive (true);
	}
	
	
	public void DisplayCoinsPos()
	{
	
		
		// Levels 3 and 6 offset the popup from the object; 2, 5, 7, 8, 12 and 13 use the CoinsPos
		// marker; others use the object itself.
		if(GameController.currentLevel == 3)
		{
			scoreobj.transform.position = this.transform.position + new Vector3(-25,10,0);
		}
		else if(GameController.currentLevel == 2 || GameController.currentLevel == 8)
		{
			scoreobj.transform.position = CoinsPos.transform.position;
			Debug.Log("Scocre Pos 888"+scoreobj.transform.position);
		}
		else if (GameController.currentLevel == 6)
		{
			scoreobj.transform.position = this.transform.position + new Vector3(-25,10,0);
		}
		else if(GameController.currentLevel == 5 || GameController.currentLevel == 7 || GameController.currentLevel == 12 || GameController.currentLevel == 13)
		{
			scoreobj.transform.position = CoinsPos.transform.position;
		}
		
		else
		{
			scoreobj.transform.position = this.transform.position;
		}
	}
	
	void Update () {
	
		
		
	}
}
