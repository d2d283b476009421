/*
 * Polls the shared GameController counters every frame and marks the level complete once the
 * current level's goal is met. Most levels need exact counts of hit targets and broken jars, and
 * they also set a time bonus. Levels 4, 8 and 12 instead complete when the timer reaches 50, and
 * they set no bonus. The checks run every frame, so once a condition holds, LEVELCOMPLETE and the
 * bonus are written again on each later frame it still holds.
 */
using UnityEngine;

public class StatusCheck : MonoBehaviour {
	
	void Start () {
		
		
	}
	
	// Update is called once per frame
		void Update () {
		if(GameController.currentLevel==1 && GameController.num_targets == 2 && GameController.num_jars == 1)
		{
			// The bonus is 20 points per unit of time left: with time_to_complete 60 and timer 45
			// it is (60 - 45) * 20 = 300.
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;

		}
		if(GameController.currentLevel == 3 && GameController.num_targets == 4 && GameController.num_jars == 1)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
		}
		
		if(GameController.currentLevel == 2 && GameController.num_targets == 2 && GameController.num_jars == 3)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
			
		}
		// No count check here: the level ends once timer is 50 or more, and bonusscore is left as
		// it was.
		if(GameController.currentLevel == 4 && GameController.timer >= 50)
		{
			GameController.LEVELCOMPLETE = true;
			
		}
		// Levels 6 and 7 share the same goal of 2 targets and 5 jars.
		if(GameController.currentLevel == 6 && GameController.num_targets == 2 && GameController.num_jars == 5)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
		}
		
		if(GameController.currentLevel == 5 && GameController.num_targets == 2 && GameController.num_jars == 6)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			
			GameController.LEVELCOMPLETE = true;
			
			
		}
		if(GameController.currentLevel == 7 && GameController.num_targets == 2 && GameController.num_jars == 5)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
			
		}
		if(GameController.currentLevel == 8 && GameController.timer >= 50)
		{
			GameController.LEVELCOMPLETE = true;
			
		}

		// From level 9 on, apart from the timer level 12, only the jar count is checked; targets
		// hit do not matter.
		if(GameController.currentLevel == 9 && GameController.num_jars == 8)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
		}
		if(GameController.currentLevel == 10 && GameController.num_jars == 8)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
			
			
		}
		if(GameController.currentLevel == 11  && GameController.num_jars == 4)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
			
		}
		if(GameController.currentLevel == 12 && GameController.timer >= 50)
		{
			GameController.LEVELCOMPLETE = true;
			}
		
		if(GameController.currentLevel == 13 && GameController.num_jars == 8)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
		}
		if(GameController.currentLevel == 14 && GameController.num_jars == 10)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
			
			
		}
		if(GameController.currentLevel == 15  && GameController.num_jars == 12)
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			GameController.LEVELCOMPLETE = true;
			
		}
	}
}
