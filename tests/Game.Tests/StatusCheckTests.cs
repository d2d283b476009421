using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StatusCheckTests
{
	static bool Completes(int level, int targets, int jars, int timer)
	{
		Engine.RegisterScene("statuscheck", () => new GameObject("StatusCheck").AddComponent<StatusCheck>());
		Application.LoadLevel("statuscheck");
		GameController.currentLevel = level;
		GameController.num_targets = targets;
		GameController.num_jars = jars;
		GameController.timer = timer;
		GameController.time_to_complete = 80;
		GameController.bonusscore = 0;
		GameController.LEVELCOMPLETE = false;
		Engine.Frame();
		return GameController.LEVELCOMPLETE;
	}

	[Fact]
	public void EachKindOfLevelCompletesOnlyOnItsExactGoal()
	{
		// Targets and jars: level 2 needs 2 targets and 3 jars; the bonus is 20 a second left.
		Assert.False(Completes(2, 2, 2, 30));
		Assert.True(Completes(2, 2, 3, 30));
		Assert.Equal((80 - 30) * 20, GameController.bonusscore);
		// Jars only: level 11 needs 4, whatever the targets.
		Assert.True(Completes(11, 7, 4, 10));
		Assert.Equal(1400, GameController.bonusscore);
		// A count past the goal never completes.
		Assert.False(Completes(11, 0, 5, 10));
		Assert.False(Completes(1, 3, 1, 10));
		// Bonus levels end on time alone, with no bonus points.
		Assert.False(Completes(8, 0, 0, 49));
		Assert.True(Completes(8, 0, 0, 50));
		Assert.Equal(0, GameController.bonusscore);
		// Levels without a rule never complete.
		Assert.False(Completes(16, 2, 12, 60));
	}
}
