/*
 * Drives the game through Example.Play and Example.Do, the same calls a command line would make,
 * and checks the GameManager's panels, texts, time scale, spawned animals and saved PlayerPrefs.
 * Each Play reloads scene 2, which drops the previous test's objects. PlayerPrefs, Frames.clock
 * and Time.timeScale are static, and the shown set-up never resets them, so the cash check
 * compares against a value read before playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, run one at a time.
public class GameTests
{
	/// <summary>
	/// Play sets up scene 2 and runs a single 0.02 s frame; Game is the GameManager that set-up
	/// just made.
	/// </summary>
	static GameManager Play(int mode, int level, int dino = 0)
	{
		Example.Play(mode, level, dino);
		return Example.Game;
	}

	static void Do(string line, int times = 1)
	{
		for (int i = 0; i < times; i++)
			Example.Do(line);
	}

	/// <summary>
	/// The prefabs leave Frames.scene when Play loads scene 2, so only copies made afterwards by
	/// Instantiate are counted.
	/// </summary>
	static GameObject[] Animals() => Frames.scene.Where(o => o.GetComponent<AI>() != null).ToArray();

	static Controller Player() => GameObject.FindGameObjectWithTag("Player").GetComponent<Controller>();

	[Theory]
	[InlineData(1, 3, "Hunt 6 Dino's", "00/06")]
	[InlineData(2, 8, "Hunt 11 Soldiers", "00/11")]
	[InlineData(3, 8, "Hunt 9 Bears", "00/09")]
	public void LevelSetUpShowsTipAndKillTarget(int mode, int level, string tip, string hud)
	{
		var gm = Play(mode, level);
		Assert.Equal(tip, gm.tips.text);
		Assert.Equal(hud, gm.Enemy.text);
	}

	[Fact]
	public void OnlyTheChosenDinosaurIsShown()
	{
		var gm = Play(1, 2, 2);
		Assert.Equal(new[] { false, false, true, false }, gm.dinosaur.Select(d => d.activeSelf));
	}

	[Fact]
	public void LevelOneWaitsBehindTheInstructionsUntilCancel()
	{
		var gm = Play(1, 1);
		Assert.True(gm.istructionpanel.activeSelf);
		Assert.Equal(0.01f, Time.timeScale);
		Do("cancel");
		Assert.False(gm.istructionpanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AnimalsSpawnFromSevenSecondsUpToTheLevelsCount()
	{
		var gm = Play(1, 2);
		// 6.9 s is 345 frames of 0.02 s; with Play's own frame about 6.92 s have passed here and
		// about 7.12 s after the next wait, so the first spawn falls between.
		Do("wait 6.9");
		Assert.Empty(Animals());
		Do("wait 0.2");
		var first = Animals().Single();
		// Spawn point 1 stands at x = 5 + 20 × 1 = 25.
		Assert.Equal(gm.dinopositions[1].transform.position, first.transform.position);
		Assert.Same(gm.wavepointGroup[0], first.GetComponent<AI>().waypointGroup);
		Do("wait 100");
		Assert.Equal(4, Animals().Length);
	}

	[Fact]
	public void OnlyABiteCostsTenHitPoints()
	{
		Play(1, 2);
		// Do makes a collider tagged with the argument and sends OnTriggerEnter to the player; 100
		// − 10 leaves 90.
		Do("hit Dinohit");
		Assert.Equal(90f, Player().hitPoints);
		Do("hit Rock");
		Assert.Equal(90f, Player().hitPoints);
	}

	[Fact]
	public void NoHitPointsFailsTheLevelASecondLater()
	{
		var gm = Play(1, 2);
		// Ten bites of 10 take the 100 hit points to 0.
		Do("hit Dinohit", 10);
		Do("wait 0.9");
		Assert.False(gm.failpanel.activeSelf);
		Do("wait 0.2");
		Assert.True(gm.failpanel.activeSelf);
		Assert.False(gm.hod.activeSelf);
		Assert.Equal(0.0001f, Time.timeScale);
	}

	[Fact]
	public void ReachingTheTargetCompletesTheLevelAndSavesProgress()
	{
		int cash = PlayerPrefs.GetInt("TotalCash");
		var gm = Play(3, 5);
		Do("bonus");
		Do("wait 1.9");
		Assert.True(gm.extrapoints.activeSelf);
		Do("kill", 7);
		Do("wait 0.2");
		Assert.False(gm.extrapoints.activeSelf);
		Assert.False(gm.completepanel.activeSelf);
		Do("wait 2");
		Assert.True(gm.completepanel.activeSelf);
		Assert.Equal(cash + 100, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(5, PlayerPrefs.GetInt("Levels3"));

		// Level 2 still completes, but Levels3 keeps the higher 5 saved by level 5.
		gm = Play(3, 2);
		Do("kill", 5);
		Do("wait 2.1");
		Assert.True(gm.completepanel.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("Levels3"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestoresIt()
	{
		var gm = Play(1, 2);
		Do("click pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(gm.pausepanel.activeSelf);
		Do("click resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(gm.pausepanel.activeSelf);
		Assert.True(gm.hod.activeSelf);
	}

	[Fact]
	public void NextAndHomeReturnToTheMenu()
	{
		Play(2, 3);
		Do("click next");
		// Scene 1 has no entry in Frames.scenes, so loading it only clears the scene and sets
		// loadedLevel.
		Do("wait 1.9");
		Assert.Equal(2, Application.loadedLevel);
		Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, GameManager.islevel);

		Play(1, 2);
		Do("click home");
		Assert.True(GameManager.homeback);
		Do("wait 2.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ReplayStartsTheLevelAgainWithOneMusicObject()
	{
		Play(1, 2);
		Do("kill", 2);
		Do("wait 0.1");
		Assert.Equal("02/05", Example.Game.Enemy.text);
		Do("click replay");
		Do("wait 0.1");
		Assert.Equal("00/05", Example.Game.Enemy.text);
		// Each GameScene run makes a music object, so exactly one here means the reload does not
		// leave two.
		Assert.Single(Frames.scene, o => o.GetComponent<DontDestroy>() != null);
	}
}
