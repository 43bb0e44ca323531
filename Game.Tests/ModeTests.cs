// The other modes, chosen in the menu as a player would and played from the start.
using System.IO;
using UnityEngine;
using Xunit;
using static Commands;

public class ModeTests
{
	ZGameStateManager m_Game = ZGameStateManager.m_InstanceRef;

	public ModeTests()
	{
		Engine.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Scenes.Hook();
		Engine.LoadScene(Scenes.First, false);
	}

	/// <summary>
	/// Goes from the title through the play menu and the mode buttons to the level. The closing
	/// StartGame leaves the info screen so that play begins.
	/// </summary>
	internal static void Choose(params string[] buttons)
	{
		Run("wait 200", "click 240 160", "wait 40", "button OnPlayButtonPressed");
		foreach (string button in buttons) Run("button " + button);
		// 150 frames cover the loading scenes before the info screen's StartGame button is shown.
		Run("button OnPlay", "wait 150", "button StartGame");
	}

	static ZPlayerStateBehaviour Player(int id)
	{
		// Returns null when no frog has that id.
		foreach (ZPlayerStateBehaviour frog in Object.FindObjectsOfType(typeof(ZPlayerStateBehaviour))) if (frog.m_PlayerId == id) return frog;
		return null;
	}

	// a lady frog appears where the frog stands, as ZLogSpawner puts one out
	void LadyFrogAt(ZPlayerStateBehaviour frog)
	{
		((GameObject)Object.Instantiate(m_Game.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.LADY_FROG), frog.transform.position, Quaternion.identity)).SetActiveRecursively(true);
	}

	// a fly of the given kind appears where the frog stands
	void FlyAt(ZPlayerStateBehaviour frog, PickupType type)
	{
		// The type is set before activation, so the pickup is of the chosen kind when the frog
		// standing on it takes it during the 2 frames that follow.
		GameObject fly = (GameObject)Object.Instantiate(m_Game.m_SpawnManager.GetSpawnObject((uint)ZSpawnManager.SpawnObjects.FLY), frog.transform.position, Quaternion.identity);
		fly.GetComponent<ZPickupTriggerBehaviour>().m_Type = type;
		fly.SetActiveRecursively(true);
		Run("wait 2");
	}

	static int Count(string name)
	{
		int n = 0;
		// Only active objects count, and names must match exactly, so only instantiated copies
		// named with '(Clone)' match.
		foreach (GameObject go in Engine.SceneObjects()) if (go.active && go.name == name) n++;
		return n;
	}

	[Fact]
	public void ALadyFrogCarriedIntoACarIsPutBackOnTheRoad()
	{
		Choose("OnLadyFrogRescue", "On8bit");
		Assert.Equal(ZGameStateManager.GameMode.LADY_FROG, m_Game.GetGameMode());
		ZPlayerStateBehaviour frog = Player(0);
		LadyFrogAt(frog);
		Run("wait 2");
		// Standing on the lady frog for 2 frames picks it up.
		Assert.Equal(1, frog.GetLadyFrogCount());
		// Counted after the pickup, so one more afterwards is the lady frog put back when the frog
		// dies.
		int before = Count("LadyFrog(Clone)");
		Run("swipe up", "wait 150");
		// The swipe up runs the frog into a car: 5 lives become 4.
		Assert.Equal(4, m_Game.GetLifeCount(0));
		Assert.Equal(before + 1, Count("LadyFrog(Clone)"));
	}

	[Fact]
	public void AFlyTakenInLadyFrogModeFliesAlongTheFrogsScorePathAndIsGoneAtItsEnd()
	{
		Choose("OnLadyFrogRescue", "On8bit");
		ZPlayerStateBehaviour frog = Player(0);
		FlyAt(frog, PickupType.FREEZE);
		ZSyncPathScoreBehaviour particle = (ZSyncPathScoreBehaviour)Object.FindObjectOfType(typeof(ZSyncPathScoreBehaviour));
		// The end of the frog's score path is waypoint 1. Within 10 frames the particle must be
		// closer to it, and within 300 frames it must be gone, removed at the path's end.
		Transform end = frog.GetComponent<ZSyncPathBehaviour>().m_Waypoints[1];
		float distance = Vector3.Distance(particle.transform.position, end.position);
		Run("wait 10");
		Assert.True(Vector3.Distance(particle.transform.position, end.position) < distance);
		Run("wait 300");
		Assert.Null(Object.FindObjectOfType(typeof(ZSyncPathScoreBehaviour)));
	}

	[Theory]
	[InlineData("Classic", "OnPlayClassic")]
	[InlineData("Twin Frogger", "OnPlayButtonPressed", "OnTwinMode")]
	public void TheInfoScreenNamesTheModeAndItsPlayersUntilTheGameStarts(string header, params string[] buttons)
	{
		// Same start as Choose, but it stops short of StartGame so the info screen can be read.
		Run("wait 200", "click 240 160", "wait 40");
		foreach (string button in buttons) Run("button " + button);
		Run("button On8bit", "button OnPlay", "wait 150");
		// The params buttons decide the mode, and Header names it: 'Classic' or 'Twin Frogger'.
		Assert.Equal(header, MenuTests.Shown("Header"));
		Assert.Equal("Human", MenuTests.Shown("PlayerText(Clone)"));
		Run("button StartGame");
		// After StartGame no Header text is left.
		Assert.Null(MenuTests.Shown("Header"));
	}

	[Fact]
	public void FreakOutGivesTwoLivesAndEndsTheGameWhenTimeRunsOutShortOfTheTarget()
	{
		Choose("OnFreakOutMode");
		Assert.True(m_Game.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT));
		// FreakOut starts with two lives rather than five.
		Assert.Equal(2, m_Game.GetLifeCount(0));
		Run("wait 3700");
		Assert.Equal(ZGameStateManager.GameState.MENU, m_Game.GetGameState());
		// The game is over by 3700 frames with both lives kept, so the timer ended it, not a
		// death.
		Assert.Equal(2, m_Game.GetLifeCount(0));
	}

	[Fact]
	public void TwinFrogsBothHopOnOneSwipeAndBothScore()
	{
		Choose("OnTwinMode", "On8bit");
		Assert.Equal(ZGameStateManager.GameMode.TWO_FROG, m_Game.GetGameMode());
		// One swipe hops both frogs; 100 points each make 200 on player 0's score.
		Run("wait 60", "swipe up", "wait 30");
		Assert.Equal(200u, m_Game.GetScore(0));
	}

	[Fact]
	public void ABattleFrogWithALadyFrogKillsTheFrogItMeets()
	{
		Choose("OnBattleMode", "On8bit");
		ZPlayerStateBehaviour frog = Player(0), other = Player(1);
		LadyFrogAt(frog);
		Run("wait 2");
		int lives = m_Game.GetLifeCount(1);
		// Moving frog 1 onto frog 0, which carries the lady frog, costs frog 1 one life.
		other.transform.position = frog.transform.position;
		Run("wait 2");
		Assert.Equal(lives - 1, m_Game.GetLifeCount(1));
	}

	[Fact]
	public void AnInvertTakenWhileAFreezeLastsStillEndsOnTime()
	{
		Choose("OnBattleMode", "On8bit");
		// Flies taken by frog 1 act on frog 0. The invert is taken 30 frames into the freeze.
		FlyAt(Player(1), PickupType.FREEZE);
		Run("wait 30");
		FlyAt(Player(1), PickupType.INVERT);
		Run("wait 200");
		ZInputControllerBehaviour input = Player(0).GetComponent<ZInputControllerBehaviour>();
		float z = Player(0).transform.position.z;
		// the other frogs' flies freeze it now and then: up is tried whenever it can hop
		for (int i = 0; i < 200 && Player(0).transform.position.z < z + 0.5f; i++) Run(input.enabled ? "swipe up" : "wait 5", "wait 22");
		// More than half a row forward within the 200 tries shows that up swipes move the frog up
		// again once the effects end.
		Assert.True(Player(0).transform.position.z > z + 0.5f);
	}

	[Fact]
	public void ComputerFrogsAreEliminatedOneARoundUntilTheBattleEnds()
	{
		Choose("OnBattleMode", "OnDDR");
		Transform gameEnd = GameObject.Find("GameEndMenu").transform;
		// At most 80 rounds of 150 frames and Next, so a battle that never ends fails on the
		// assertion below instead of looping on.
		for (int i = 0; i < 80 && !Scenes.Shown(gameEnd); i++) Run("wait 150", "button OnNext");
		Assert.True(Scenes.Shown(gameEnd));
		// The battle ends with the round number at 2 and player 0 still on 5 lives.
		Assert.Equal(2u, m_Game.GetRoundNumber());
		Assert.Equal(5, m_Game.GetLifeCount(0));
	}

	[Fact]
	public void HoppingOnACaptureTileTakesItForPointsAndLostTilesTakeNoMoreThanThereAre()
	{
		Choose("OnTileMode");
		Assert.Equal(ZGameStateManager.GameMode.TILE_CAPTURE, m_Game.GetGameMode());
		// One hop onto a capture tile takes it for 100 points.
		Run("wait 60", "swipe up", "wait 30");
		Assert.Equal(100u, m_Game.GetScore(0));
		// The score is unsigned: these two calls take the score read for player 0 from 100 down to
		// 0 and no further.
		m_Game.ScoreTile(2, 1);
		m_Game.ScoreTile(2, 1); // a score taken down past nothing stays at nothing
		Assert.Equal(0u, m_Game.GetScore(0));
	}

	[Fact]
	public void PaintingThePatternEndsTheRoundAndAnUnmarkedTileKills()
	{
		Choose("OnPaintMode");
		// After 150 frames the round number is still 1 and the score is 100. The round's end is
		// answered by the Next button below.
		Run("wait 60", "swipe up", "wait 150");
		Assert.Equal(1u, m_Game.GetRoundNumber());
		Assert.Equal(100u, m_Game.GetScore(0));
		// In round two, a hop up and then one to the left lands on an unmarked tile, which costs a
		// life: 5 lives become 4.
		Run("button OnNext", "wait 60", "swipe up", "wait 22", "swipe left", "wait 60");
		Assert.Equal(4, m_Game.GetLifeCount(0));
	}
}
