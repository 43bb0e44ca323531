// Classic play on the 8-bit level, from the title screen as the start runs it (Play/example.txt).
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Commands;

public class ClassicTests
{
	/// <summary>
	/// Loaded once for the class and also sliced by SocialTests, so the '#' headings in example.txt
	/// are looked up by their text from both files.
	/// </summary>
	internal static readonly string[] Example = File.ReadAllLines(Path.Combine(Root(), "Play", "example.txt"));
	ZGameStateManager m_Game = ZGameStateManager.m_InstanceRef;

	static string Root()
	{
		// Climbs from the test binaries' folder one parent at a time until it finds a folder
		// holding Play/example.txt. If none has it, dir becomes null past the root and
		// Path.Combine throws.
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "Play", "example.txt"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	public ClassicTests()
	{
		// xUnit builds a new instance for each test, so each test starts from a reset engine, an
		// empty temporary data folder with no saved profile, and a freshly loaded first scene.
		Engine.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Scenes.Hook();
		Engine.LoadScene(Scenes.First, false);
	}

	/// <summary>
	/// Index into Example. It only moves forward within one test, so RunExampleTo calls must name
	/// headings in the order they appear.
	/// </summary>
	int m_Line;

	// runs the example on from where it stopped, up to the line that begins with the given comment
	void RunExampleTo(string comment)
	{
		// Stops on the matching heading without running it and leaves m_Line there. Other '#'
		// lines are skipped and every other line runs as a command. A heading that never appears
		// runs the index past the end and throws.
		for (; !Example[m_Line].StartsWith("# " + comment); m_Line++)
			if (!Example[m_Line].StartsWith("#")) Program.Run(Example[m_Line].Split(' '));
	}

	Vector3 Frog() { return ((ZPlayerStateBehaviour)UnityEngine.Object.FindObjectOfType(typeof(ZPlayerStateBehaviour))).transform.position; }

	[Fact]
	public void ASwipeHopsOneRowAndScoresButNotIntoABlockingVolume()
	{
		RunExampleTo("hop across");
		Vector3 start = Frog();
		// From the heading's starting spot a hop down must be refused, leaving the frog exactly
		// where it was.
		Run("swipe down");
		Assert.Equal(start, Frog());
		// 22 frames let the hop finish. One row is one unit of z, checked to 3 decimals, and is
		// worth 100 points.
		Run("swipe up", "wait 22");
		Assert.Equal(start.z + 1, Frog().z, 3);
		Assert.Equal(100u, m_Game.GetScore(0));
	}

	[Fact]
	public void AGoalScoresAndTheRiverAndACarEachCostALife()
	{
		RunExampleTo("across the road again");
		Assert.Equal(1600u, m_Game.GetScore(0));
		// Five lives here, then one fewer after each of the next two stretches of the example.
		Assert.Equal(5, m_Game.GetLifeCount(0));
		RunExampleTo("pause");
		Assert.Equal(4, m_Game.GetLifeCount(0));
		RunExampleTo("the timer");
		Assert.Equal(3, m_Game.GetLifeCount(0));
	}

	// the frog is put in each goal in turn
	void FillGoals()
	{
		// Goals are visited in whatever order FindObjectsOfType returns them. 60 frames each let
		// the goal register, and the last 90 let the round end screen appear.
		foreach (ZNeoGoalTriggerBehaviour goal in UnityEngine.Object.FindObjectsOfType(typeof(ZNeoGoalTriggerBehaviour)))
		{
			((ZPlayerStateBehaviour)UnityEngine.Object.FindObjectOfType(typeof(ZPlayerStateBehaviour))).transform.position = goal.transform.position;
			Run("wait 60");
		}
		Run("wait 90");
	}

	[Fact]
	public void FiveGoalsEndTheRoundOnItsScreenAndRoundTwosTimerRunsAfterNext()
	{
		RunExampleTo("hop across");
		FillGoals();
		Assert.Equal("Next Round = 2", MenuTests.Shown("RoundEndText(Clone)"));
		Run("button OnNext", "wait 30");
		// Sampled after Next and again 60 frames later: a changed text shows that the new round's
		// timer runs.
		string time = MenuTests.Shown("TimerText");
		Run("wait 60");
		Assert.NotEqual(time, MenuTests.Shown("TimerText"));
	}

	[Fact]
	public void TheFifthGoalPassingTwentyThousandPointsAddsALifeAndStillEndsTheRound()
	{
		RunExampleTo("hop across");
		m_Game.AddToScore(17600, 0); // four goals bring it to 19600, the fifth past 20000
		FillGoals();
		// Five lives, plus the one earned on passing 20000.
		Assert.Equal(6, m_Game.GetLifeCount(0));
		Assert.Equal("Next Round = 2", MenuTests.Shown("RoundEndText(Clone)"));
	}

	[Fact]
	public void PauseStopsTheGameUntilResumed()
	{
		RunExampleTo("hop across");
		Run("button ShowPauseMenu", "wait 30");
		// Pause sets the time scale to 0, so the swipe below must not move the frog.
		Assert.Equal(0.0f, m_Game.GetTimeScale());
		Vector3 held = Frog();
		Run("swipe up", "wait 22");
		Assert.Equal(held, Frog());
		Run("button OnResume", "wait 60");
		Assert.Equal(1.0f, m_Game.GetTimeScale());
		Assert.Equal(ZGameStateManager.GameState.GAME, m_Game.GetGameState());
	}

	[Fact]
	public void TheTimerEndsTheGameAndTheHiScoreIsKeptInTheProfile()
	{
		RunExampleTo("across the road again");
		// 3600 frames are 120 seconds at the 30 frames a second the debug object reports, enough
		// for the round timer to end the game.
		Run("wait 3600");
		Assert.Equal(ZGameStateManager.GameState.MENU, m_Game.GetGameState());
		// The hi score of 1600 is written to the temporary profile file and also shown on some
		// TextMesh.
		Assert.Contains("<ach_score>1600<", File.ReadAllText(Application.persistentDataPath + "/profiles.xml"));
		Assert.Contains(Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)), t => ((TextMesh)t).text), t => t.Contains("Score: 1600"));
	}
}
