// The scenes and prefabs of the start: for each name the game loads, the objects that scene holds,
// with the game's own components and the fields their code reads; art is a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Build's switch matches this name first, so loading it builds the start screen: title cards,
	/// the splash and title cameras, and the hidden title text.
	/// </summary>
	public const string First = "PR_StartScreenMenus";
	// the unlock code that Mobile_EnterCode checks, as the scene sets it
	public static readonly Mobile_EnterCode.KCode[] UnlockCode = {
		Mobile_EnterCode.KCode.UP, Mobile_EnterCode.KCode.UP, Mobile_EnterCode.KCode.DOWN, Mobile_EnterCode.KCode.DOWN,
		Mobile_EnterCode.KCode.LEFT, Mobile_EnterCode.KCode.RIGHT, Mobile_EnterCode.KCode.LEFT, Mobile_EnterCode.KCode.RIGHT,
		Mobile_EnterCode.KCode.B, Mobile_EnterCode.KCode.A };
	/// <summary>
	/// Sprite puts every button on this layer, so every object made by Sprite, Button or Buttons
	/// shares it, in menus and in game alike.
	/// </summary>
	const int TouchLayer = 17;
	// the level scenes of ZGameStateManager.m_Levels that hold a board
	static readonly string[] Levels = { "PR_Castlevania_01", "PR_Contra_01", "PR_DDR_01", "PR_8bit_01", "PR_TRN_01", "Tron_Paint01",
		"Castlevania_Battle", "Contra_Battle", "DDR_Battle", "8bit_Battle", "Tron_Battle" };
	// the board: 13 rows of one unit from z = -20.5, road below the median row 6, river above it,
	// the goals on the top row; x runs from -10 to 10
	const float BottomZ = -20.5f;

	/// <summary>
	/// Hands Build and Prefab to Engine as its scene and prefab builders; the methods are private,
	/// so this is the only route from outside to them. Scene loads and played sounds are echoed to
	/// the console as well.
	/// </summary>
	public static void Hook()
	{
		Engine.SceneBuilder = Build;
		Engine.PrefabBuilder = Prefab;
		Engine.SceneLoaded = name => Console.WriteLine("scene loaded: " + name);
		// Only sounds with a clip are printed, and the volume has at most two decimals: 1 prints
		// as "1", 0.333 as "0.33".
		AudioSource.Played = s => { if (s.clip) Console.WriteLine("plays " + s.clip.name + " at volume " + s.volume.ToString("0.##")); };
	}

	/// <summary>
	/// Every object in the file is made here; a null parent is false under Unity's object-to-bool
	/// conversion, so the object stays at the scene root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The text object gets both a renderer and a TextMesh; callers that need the TextMesh itself
	/// read it back with GetComponent, as the code menu and the info screen do.
	/// </summary>
	static GameObject Text(string name, GameObject parent, string text)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	// a tk2d button: sprite, collider on the touch layer
	static GameObject Sprite(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<tk2dSprite>();
		go.AddComponent<BoxCollider>();
		// The layer is set on the object, so the BoxCollider added above is on the touch layer
		// too.
		go.layer = TouchLayer;
		return go;
	}

	// a tk2d button: pressed, it sends its message to the object that handles it
	static GameObject Button(string name, GameObject parent, GameObject target, string message)
	{
		// Built on Sprite, so every button also has a renderer, a tk2dSprite, a BoxCollider and
		// the touch layer.
		GameObject go = Sprite(name, parent);
		MenuButton button = go.AddComponent<MenuButton>();
		button.m_Target = target;
		// The message is kept as a plain method name string, such as "OnResume", next to the
		// object it is meant for.
		button.m_Message = message;
		return go;
	}

	static void Buttons(GameObject parent, GameObject target, params string[] messages)
	{
		// Each button is named after its message plus "Button", so "OnResume" gives
		// "OnResumeButton"; repeating a message under one parent would give two objects with the
		// same name.
		foreach (string message in messages) Button(message + "Button", parent, target, message);
	}

	// a button is shown while it and the panels that hold it are active and where the scene put them:
	// Mobile_MasterMenu and ZMenuInGame move a panel off screen by 100 or 20
	public static bool Shown(Transform t)
	{
		// Walks from the object up through every parent to the root; any inactive level, or any
		// level whose local offset is longer than 10, hides it. A panel moved to x = 20 has
		// magnitude 20 > 10, so false; a panel from Panel sits at zero and counts as shown.
		for (; t != null; t = t.parent) if (!t.gameObject.active || t.localPosition.magnitude > 10) return false;
		// The walk reached past the root, so every level was active and within 10 of its parent.
		return true;
	}

	/// <summary>
	/// Each camera starts at z = -10 at the scene root and carries the tag it is given,
	/// "MainCamera" or "UI_Cam".
	/// </summary>
	static GameObject Camera(string name, string tag)
	{
		GameObject go = Obj(name, null);
		go.tag = tag;
		go.AddComponent<Camera>();
		go.transform.position = new Vector3(0, 0, -10);
		return go;
	}

	/// <summary>
	/// StartScreen, MainMenu, Level and Credits each call this once with true; HowToPlay and the
	/// two loading scenes get no manager.
	/// </summary>
	static GameObject Manager(bool hasMenu)
	{
		GameObject go = Obj("_GameStateManager", null);
		go.AddComponent<ZInputManagerBehaviour>();
		go.AddComponent<ZGameStateManagerBehaviour>().m_HasMenu = hasMenu;
		return go;
	}

	/// <summary>
	/// Turns a scene name into its objects; a level name is looked up in Levels, and any other
	/// unknown name only prints a line and builds nothing.
	/// </summary>
	static void Build(string name)
	{
		switch (name)
		{
			case First: StartScreen(); break;
			case "PR_MainMenu": MainMenu(); break;
			case "HowToPlay": HowToPlay(); break;
			// The unload and loading scenes each get a single object with one behaviour.
			case "UnloadResources": Obj("_Unload", null).AddComponent<ZLoadScreenBehaviour>(); break;
			case "Loading": Obj("_Loading", null).AddComponent<ZLoadScreen>(); break;
			case "Credits": Credits(); break;
			default:
				// Array.IndexOf compares exactly and is case-sensitive, so a name must match an
				// entry of Levels character for character.
				if (Array.IndexOf(Levels, name) >= 0) Level(name);
				else Console.WriteLine("the start has no scene " + name);
				break;
		}
	}

	static void StartScreen()
	{
		Camera("Main Camera", "MainCamera");
		Manager(true);
		GameObject splash = Obj("SplashCamera", null), title = Obj("TitleCamera", null);
		GameObject titleScreen = Text("TitleScreen", null, "Tap to start");
		// The title text and all its children start inactive; ZStartScreen receives it as
		// m_TitleScreen.
		titleScreen.SetActiveRecursively(false);
		ZStartScreen start = Obj("_StartScreen", null).AddComponent<ZStartScreen>();
		// Two cards, each lasting 3 seconds. With i = 1 the loop sets cards[0].m_Next to cards[1];
		// the last card's m_Next is left unset.
		ZAnimatedTitleCardBehaviour[] cards = new ZAnimatedTitleCardBehaviour[2];
		for (int i = 0; i < cards.Length; i++)
		{
			GameObject card = Obj("TitleCard" + i, null);
			// Reading .material gives this renderer its own material, so the white _MainColor is
			// set on that card only.
			card.AddComponent<MeshRenderer>().material.SetColor("_MainColor", Color.white);
			cards[i] = card.AddComponent<ZAnimatedTitleCardBehaviour>();
			cards[i].m_Duration = 3.0f;
			if (i > 0) cards[i - 1].m_Next = cards[i];
		}
		start.SplashCameraObject = splash;
		start.m_TitleCamera = title;
		start.m_TitleScreen = titleScreen;
		// The screen is handed both ends of the chain: the first card to start it and the last
		// card as the final one.
		start.m_TitleCardChain = cards[0];
		start.m_FinalTitleCard = cards[cards.Length - 1];
	}

	static GameObject Panel(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		// A zero local position keeps the panel on screen for Shown until a menu moves it away.
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static void MainMenu()
	{
		Camera("Main Camera", "MainCamera");
		Manager(true);
		GameObject root = Obj("MasterMenu", null);
		// The master menu lives on the root. Main-menu and play-menu buttons, the back button and
		// the code button send their messages to this root, while the options, soundtrack, level
		// and code-entry buttons target their own panel.
		Mobile_MasterMenu master = root.AddComponent<Mobile_MasterMenu>();
		master.MainMenu = Panel("MainMenu", root);
		master.MainMenu.AddComponent<Mobile_MainMenu>();
		// The label starts empty; it is given the MM_Play string id.
		Text("PlayLabel", master.MainMenu, "").AddComponent<ZLocalizedTextMeshBehaviour>().m_StringId = ZStringManager.StringId.MM_Play;
		master.PlayMenu = Panel("PlayMenu", root);
		Buttons(master.MainMenu, root, "OnPlayButtonPressed", "OnPlayClassic", "OnOptionButtonPressed", "OnCredits", "OnHowToPlay");
		master.PlayMenu.AddComponent<Mobile_PlayMenu>();
		Buttons(master.PlayMenu, root, "OnFreakOutMode", "OnTwinMode", "OnBattleMode", "OnTileMode", "OnPaintMode", "OnLadyFrogRescue");
		master.CreditsMenu = Panel("CreditsMenu", root);
		master.SocialMenu = Panel("SocialMenu", root);
		// The back button hangs from the root rather than from a panel, so Shown sees it only
		// through the root.
		master.BackButton = Button("BackButton", root, root, "OnBackButtonPressed");
		master.BackText = Text("BackText", root, "Back");

		master.OptionsMenu = Panel("OptionsMenu", root);
		Mobile_OptionsMenu options = master.OptionsMenu.AddComponent<Mobile_OptionsMenu>();
		options.SoundVolText = Text("SoundVol", master.OptionsMenu, "");
		options.MusicVolText = Text("MusicVol", master.OptionsMenu, "");
		// The code button targets the root with ShowCodeMenu, while the four volume buttons below
		// target the options panel.
		options.CodeBtn = Button("CodeButton", master.OptionsMenu, root, "ShowCodeMenu");
		Buttons(master.OptionsMenu, master.OptionsMenu, "OnMusicVolLeft", "OnMusicVolRight", "OnSoundVolLeft", "OnSoundVolRight");

		master.SoundTrackMenu = Panel("SoundTrackMenu", root);
		master.SoundTrackMenu.AddComponent<Mobile_SelectTrack>().TrackNameText = Text("TrackName", master.SoundTrackMenu, "");
		Buttons(master.SoundTrackMenu, master.SoundTrackMenu, "OnTrackLeft", "OnTrackRight", "OnPlay");

		master.SelectLevelMenu = Panel("SelectLevelMenu", root);
		Mobile_SelectLevelMenu levels = master.SelectLevelMenu.AddComponent<Mobile_SelectLevelMenu>();
		// The level menu is given the soundtrack panel and the master root as references; both
		// were created above, which keeps these assignments non-null.
		levels.SoundTrackMenu = master.SoundTrackMenu;
		levels.MasterMenu = root;
		levels.ContraBtn = Button("ContraButton", master.SelectLevelMenu, master.SelectLevelMenu, "OnContra");
		levels.CastleVaniaBtn = Button("CastleButton", master.SelectLevelMenu, master.SelectLevelMenu, "OnCastle");
		Buttons(master.SelectLevelMenu, master.SelectLevelMenu, "On8bit", "OnTron", "OnDDR");

		master.CodeMenu = Panel("CodeMenu", root);
		Mobile_EnterCode code = master.CodeMenu.AddComponent<Mobile_EnterCode>();
		// The array is assigned by reference, so the ten entries of UnlockCode are the sequence
		// this panel is given.
		code.m_CodeTrigger = UnlockCode;
		code.Up = Button("Up", master.CodeMenu, master.CodeMenu, "onUp");
		code.Down = Button("Down", master.CodeMenu, master.CodeMenu, "onDown");
		code.Left = Button("Left", master.CodeMenu, master.CodeMenu, "onLeft");
		code.Right = Button("Right", master.CodeMenu, master.CodeMenu, "onRight");
		code.A = Button("A", master.CodeMenu, master.CodeMenu, "onA");
		code.B = Button("B", master.CodeMenu, master.CodeMenu, "onB");
		// Msg takes the TextMesh component, not the text's GameObject.
		code.Msg = Text("Message", master.CodeMenu, "").GetComponent<TextMesh>();
	}

	static GameObject Box(string name, GameObject parent, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject go = Obj(name, parent);
		// The position is set after parenting and in world space, so the box lands at the given
		// point whatever its parent; the size is in the box's local units.
		go.transform.position = position;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// Builds one level board: a camera on a one-point path, the boundary volumes, the lanes, the
	/// goals, the frog spawner, the tiles on tile levels, and the in-game menus and HUD.
	/// </summary>
	static void Level(string name)
	{
		// True for the one paint level name only; the paint board gets no water and no lanes, and
		// gets tiles on both halves.
		bool paint = name == "Tron_Paint01";
		GameObject path = Obj("_CameraPath", null);
		ZSyncPathBehaviour cameraPath = path.AddComponent<ZSyncPathBehaviour>();
		cameraPath.m_Waypoints = new Transform[] { Obj("CameraPoint", path).transform };
		// The path has a single waypoint at (0, 12, -24); the rig is placed on it and also aims at
		// it.
		cameraPath.m_Waypoints[0].position = new Vector3(0, 12, -24);
		GameObject rig = Obj("CameraRig", null), dolly = Obj("Dolly", rig);
		rig.transform.position = cameraPath.m_Waypoints[0].position;
		ZSyncPathCameraBehaviour rigPath = rig.AddComponent<ZSyncPathCameraBehaviour>();
		rigPath.m_GObj = dolly;
		rigPath.m_Path = cameraPath;
		rigPath.m_Target = cameraPath.m_Waypoints[0];
		GameObject camera = Camera("Main Camera", "MainCamera");
		// Setting transform.parent keeps the world position, so the camera at (0, 0, -10) sits at
		// local (0, -12, 14) under the dolly, which moved with the rig to (0, 12, -24).
		camera.transform.parent = dolly.transform;
		Camera("UI Camera", "UI_Cam");
		Manager(true);

		// water under the river rows, a blocking volume along each edge; the paint board has no water, nor
		// have the battle boards: battle sets up no logs, and its lady frogs appear on every row
		if (!paint && !name.EndsWith("_Battle")) Box("Water", null, new Vector3(0, -0.5f, BottomZ + 9), new Vector3(30, 1, 5), false).layer = ZTraceWorld.WATER_LAYER;
		// The walls close the board: the side walls at x = ±11 reach from z = -21.5 to -7.5, and
		// the bottom and top walls sit at those two depths. With BottomZ = -20.5 the water is
		// centred at z = -11.5 and spans -14 to -9, covering the river rows 7 to 11.
		Box("BlockLeft", null, new Vector3(-11, 0.5f, BottomZ + 6), new Vector3(1, 2, 14), false).layer = ZTraceWorld.BLOCKING_VOLUME_LAYER;
		Box("BlockRight", null, new Vector3(11, 0.5f, BottomZ + 6), new Vector3(1, 2, 14), false).layer = ZTraceWorld.BLOCKING_VOLUME_LAYER;
		Box("BlockBottom", null, new Vector3(0, 0.5f, BottomZ - 1), new Vector3(24, 2, 1), false).layer = ZTraceWorld.BLOCKING_VOLUME_LAYER;
		Box("BlockTop", null, new Vector3(0, 0.5f, BottomZ + 13), new Vector3(24, 2, 1), false).layer = ZTraceWorld.BLOCKING_VOLUME_LAYER;

		// the lanes: five road paths and five river paths, each one unit deep, alternating direction
		for (int row = 1; row < 12 && !paint; row++)
		{
			// Row 6 is the median and gets no lane, leaving rows 1 to 5 as road and rows 7 to 11
			// as river.
			if (row == 6) continue;
			GameObject lane = Obj("Path" + row, null);
			lane.transform.position = new Vector3(-9, 0.5f, BottomZ + row);
			ZSyncPathBehaviour lanePath = lane.AddComponent<ZSyncPathBehaviour>();
			lanePath.m_PathType = row < 6 ? ZSyncPathBehaviour.ZPathType.ROAD : ZSyncPathBehaviour.ZPathType.RIVER;
			// Even rows run reversed: row 1 forward, row 2 reversed, row 3 forward, and so on.
			lanePath.m_Reverse = row % 2 == 0;
			lanePath.m_Waypoints = new Transform[2];
			for (int w = 0; w < 2; w++)
			{
				lanePath.m_Waypoints[w] = Obj("Waypoint" + w, lane).transform;
				lanePath.m_Waypoints[w].localPosition = Vector3.zero;
			}
		}

		// the goals along the top row
		for (int g = 0; g < 5; g++)
		{
			// Five goal triggers on the top row (z = -8.5) at x = -8, -4, 0, 4 and 8; each is 3.2
			// wide, leaving 0.8 between neighbours.
			GameObject goal = Box("Goal" + g, null, new Vector3(-8 + g * 4, 0.5f, BottomZ + 12), new Vector3(3.2f, 1, 0.8f), true);
			goal.AddComponent<MeshRenderer>();
			// The view model is the renderer added on the line above.
			goal.AddComponent<ZNeoGoalTriggerBehaviour>().m_ViewModel = goal.renderer;
		}

		// the frog the spawner copies for each player, and the spawn points (the spawner's first sibling)
		GameObject spawn = Obj("_FrogSpawn", null), points = Obj("SpawnPoints", spawn);
		// Spawn0 sits at x = 0, and Spawn1 to Spawn4 at x = -2, -1, 0 and 1, all on row 0 at z =
		// -20.5.
		for (int i = 0; i < 5; i++) Obj("Spawn" + i, points).transform.position = new Vector3(i == 0 ? 0 : -3 + i * 1, 0.5f, BottomZ);
		ZFrogSpawner spawner = Obj("FrogSpawner", spawn).AddComponent<ZFrogSpawner>();
		// Four colours, one for each of up to four players.
		spawner.m_FrogColors = new Color[] { Color.green, Color.red, Color.blue, Color.yellow };
		// This load goes to Prefab, whose Frog case returns the frog built by Frog().
		spawner.m_BaseFrog = (GameObject)Resources.Load("Frog");
		// the volume around a battle frog that kills the frogs it runs into
		Box("DeathVolume", spawner.gameObject, Vector3.zero, new Vector3(0.8f, 1, 0.8f), true).AddComponent<ZPlayerDeathVolume>();

		// the hyper levels' tiles: the road rows, and on the paint board the river rows too
		if (name == "PR_TRN_01" || paint)
		{
			ZTileMaterialSettingsBehaviour settings = Obj("_TileMaterials", null).AddComponent<ZTileMaterialSettingsBehaviour>();
			settings.m_Materials = new Material[6];
			settings.m_LockMaterials = new Material[6];
			// Six plain and six lock materials, each made without a shader.
			for (int i = 0; i < 6; i++) { settings.m_Materials[i] = new Material((Shader)null); settings.m_LockMaterials[i] = new Material((Shader)null); }
			// The lower group covers rows 1 to 5; the upper group, rows 7 to 11, exists only on
			// the paint board.
			GameObject lower = Tiles("TilesLower", 1, settings), upper = paint ? Tiles("TilesUpper", 7, settings) : null;
			if (paint)
			{
				ZPaintModeSetup setup = Obj("_PaintSetup", null).AddComponent<ZPaintModeSetup>();
				setup.m_TilesLower = lower;
				setup.m_TilesUpper = upper;
				// a pattern a round: the column under the frog, one more row of it each round
				setup.m_Patterns = new ZPaintPattern[5];
				for (int p = 0; p < setup.m_Patterns.Length; p++)
				{
					ZPaintPattern pattern = setup.m_Patterns[p] = Obj("Pattern" + p, setup.gameObject).AddComponent<ZPaintPattern>();
					// Each pattern holds five rows of eleven cells, 55 entries, laid out row by
					// row; the upper pattern stays all zeros.
					pattern.m_TilesLower = new int[TileColumns * 5];
					pattern.m_TilesUpper = new int[TileColumns * 5];
					// Only the middle cell, index row × 11 + 5, is set. For pattern 2, rows 0 to 2
					// get 1 and rows 3 and 4 get 5; every other cell stays 0.
					for (int row = 0; row < 5; row++) pattern.m_TilesLower[row * TileColumns + TileColumns / 2] = row <= p ? 1 : 5;
				}
			}
		}

		// the in-game menus and the HUD
		GameObject menus = Obj("InGameMenu", null);
		ZMenuInGame inGame = menus.AddComponent<ZMenuInGame>();
		inGame.m_PauseMenu = Obj("PauseMenu", menus).AddComponent<ZMenuPage>();
		inGame.m_GameEndMenu = Obj("GameEndMenu", menus).AddComponent<ZMenuPage>();
		inGame.m_RoundEndMenu = Obj("RoundEndMenu", menus).AddComponent<ZMenuPage>();
		GameObject info = Obj("InfoScreen", menus);
		// the pre-match screen: the label it copies under each player's marker comes first
		Text("PlayerText", info, "");
		ZInfoScreen infoScreen = info.AddComponent<ZInfoScreen>();
		infoScreen.m_HeaderText = Text("Header", info, "").GetComponent<TextMesh>();
		infoScreen.m_RulesText = Text("Rules", info, "").GetComponent<TextMesh>();
		infoScreen.OnePlayerPos = Array.ConvertAll(Markers("OnePlayerPos", info, 1), m => m.transform);
		infoScreen.TwoPlayerPos = Array.ConvertAll(Markers("TwoPlayerPos", info, 2), m => m.transform);
		infoScreen.ThreePlayerPos = Array.ConvertAll(Markers("ThreePlayerPos", info, 3), m => m.transform);
		infoScreen.FourPlayerPos = Array.ConvertAll(Markers("FourPlayerPos", info, 4), m => m.transform);
		// The menu's info screen is the ZMenuStartTimer on the info object, not the ZInfoScreen
		// added above.
		inGame.m_InfoScreen = info.AddComponent<ZMenuStartTimer>();
		inGame.PauseBtn = Button("PauseButton", menus, menus, "ShowPauseMenu");
		Buttons(inGame.m_PauseMenu.gameObject, menus, "OnResume", "OnRestart", "OnMainMenu");
		Buttons(inGame.m_RoundEndMenu.gameObject, menus, "OnNext");
		Buttons(inGame.m_GameEndMenu.gameObject, menus, "OnGameEndRestart", "OnGameEndMainMenu", "OnFacebook", "OnTwitter", "ReportAch");
		// StartGame is sent to the info object itself, unlike the other in-game buttons, which
		// target the menu root.
		Buttons(inGame.m_InfoScreen.gameObject, inGame.m_InfoScreen.gameObject, "StartGame");

		// the round-end screen: the text it copies to the round's name and its changes
		GameObject roundEnd = Obj("RoundEndScreen", inGame.m_RoundEndMenu.gameObject);
		// Created before ZRoundEndScreen is added, so the text is already a child when the
		// component arrives.
		Text("RoundEndText", roundEnd, "");
		ZRoundEndScreen roundScreen = roundEnd.AddComponent<ZRoundEndScreen>();
		(roundScreen.m_RoundNamePos = Obj("RoundNamePos", roundEnd)).transform.localPosition = new Vector3(0, 0, 1);
		roundScreen.m_RoundTextPos = Obj("RoundTextPos", roundEnd);

		// the game-end page: the stats screen (the text it copies to each player's name and stats) and the win message
		GameObject gameEnd = inGame.m_GameEndMenu.gameObject, stats = Obj("StatsScreen", gameEnd);
		stats.AddComponent<MeshRenderer>();
		Text("StatsText", stats, "");
		ZStatsScreen statsScreen = stats.AddComponent<ZStatsScreen>();
		statsScreen.m_SaveText = Obj("SaveText", stats);
		statsScreen.m_Particles = Obj("StatsParticles", stats);
		statsScreen.m_1PLocations = Markers("StatsOnePlayerPos", stats, 1);
		statsScreen.m_2PLocations = Markers("StatsTwoPlayerPos", stats, 2);
		statsScreen.m_3PLocations = Markers("StatsThreePlayerPos", stats, 3);
		statsScreen.m_4PLocations = Markers("StatsFourPlayerPos", stats, 4);
		for (int i = 0; i < 4; i++)
		{
			// This indexes four slots of m_Materials and m_Frogs without creating either array, so
			// ZStatsScreen must already hold them with at least four entries.
			statsScreen.m_Materials[i] = new Material((Shader)null);
			(statsScreen.m_Frogs[i] = Obj("StatsFrog" + i, stats)).AddComponent<MeshRenderer>();
		}
		GameObject victory = Obj("VictoryScreen", gameEnd);
		victory.AddComponent<ZVictoryScreen>().m_ScoreText = Text("WinText", victory, "");
		// The victory page is stored both on its own ZVictoryScreen and on the game-end page as
		// VictoryScreen.
		inGame.m_GameEndMenu.VictoryScreen = victory;

		// the HUD's scores, one for each player along the top
		ZScoreDisplay scores = Obj("ScoreDisplay", menus).AddComponent<ZScoreDisplay>();
		// Loaded through Prefab's ScoreBase case: the score, player text, five life dots, a skull
		// and a powerup button.
		scores.m_ScoreBase = (GameObject)Resources.Load("ScoreBase");
		scores.m_ScoreLocations = Markers("ScoreLocation", scores.gameObject, 4);
		// The score display shares the stats screen built above.
		scores.m_Stats = statsScreen;

		GameObject timer = Obj("UI_Timer", menus), bar = Obj("ScaleCenter", timer);
		Obj("TimeBar", bar).AddComponent<MeshRenderer>();
		Text("TimerText", timer, "");
		ZTimerBehaviour timing = timer.AddComponent<ZTimerBehaviour>();
		timing.m_TimeScale = timer.AddComponent<ZScaleAndFade>();
		timing.m_TimeScale.m_ScaleObj = bar;
		// The bar starts at full scale on x and z, and ZScaleAndFade resizes the ScaleCenter
		// object that holds the bar.
		timing.m_BarScaleX = timing.m_BarScaleZ = 1.0f;
		// The text's parent is RoundDisplay, so ZRoundDisplay goes on that parent rather than on
		// the text.
		Text("RoundText", Obj("RoundDisplay", menus), "").transform.parent.gameObject.AddComponent<ZRoundDisplay>();
	}

	// a row of markers, one for each player
	static GameObject[] Markers(string name, GameObject parent, int count)
	{
		GameObject[] markers = new GameObject[count];
		// Markers are 3 units apart and centred on the parent: a count of 1 gives x = 0, 2 gives
		// -1.5 and 1.5, 4 gives -4.5, -1.5, 1.5 and 4.5.
		for (int i = 0; i < count; i++) (markers[i] = Obj(name + i, parent)).transform.localPosition = new Vector3((i - (count - 1) / 2.0f) * 3, 0, 0);
		return markers;
	}

	const int TileColumns = 11;

	// five rows of tiles from the given row, across the middle of the board
	static GameObject Tiles(string name, int firstRow, ZTileMaterialSettingsBehaviour settings)
	{
		GameObject group = Obj(name, null);
		for (int row = 0; row < 5; row++)
			for (int column = 0; column < TileColumns; column++)
			{
				// TileColumns / 2 is integer division to 5, so columns 0 to 10 sit at x = -5 to 5;
				// each group holds 5 × 11 = 55 trigger tiles at y = 0.
				GameObject tile = Box("Tile", group, new Vector3(column - TileColumns / 2, 0, BottomZ + firstRow + row), new Vector3(0.9f, 1, 0.9f), true);
				ZCoopTileBehaviour coop = tile.AddComponent<ZCoopTileBehaviour>();
				coop.m_Renderer = tile.AddComponent<MeshRenderer>();
				coop.m_TileMaterialSettings = settings;
			}
		return group;
	}

	// the frog prefab that the scene's spawner copies
	static GameObject Frog()
	{
		// The frog is a 0.6 trigger box tagged "Player", with its model and trace point as
		// children.
		GameObject frog = Box("Frog", null, Vector3.zero, new Vector3(0.6f, 0.6f, 0.6f), true);
		frog.tag = "Player";
		GameObject model = FrogModel("FrogModel", frog), trace = Obj("TraceAttachment", frog);
		ZInputControllerBehaviour input = frog.AddComponent<ZInputControllerBehaviour>();
		// The forward transform is a separate object at the scene root, not a child of the frog.
		input.m_DollyForward = Obj("Forward", null).transform;
		input.m_TraceAttachment = trace.transform;
		input.m_ViewModel = model;
		// The input controller uses the swap animation that FrogModel put on the model.
		input.m_MeshSwapAnim = model.GetComponent<ZMeshSwapAnimationBehaviour>();
		ZPathPlatformRiderBehaviour rider = frog.AddComponent<ZPathPlatformRiderBehaviour>();
		// The frog's root is the trolley that moves, and the model rides on it.
		rider.m_Trolley = frog;
		rider.m_Rider = model;
		ZPlayerStateBehaviour state = frog.AddComponent<ZPlayerStateBehaviour>();
		state.m_PlayerPivot = frog.transform;
		return frog;
	}

	// the credits roll: a line for each credits string, scrolling up the screen, and its back button
	static void Credits()
	{
		Camera("Main Camera", "MainCamera");
		Manager(true);
		GameObject root = Obj("Credits", null);
		// Credit_UI and ZCreditsPage share the root, and the single OnMainMenu button targets that
		// root.
		root.AddComponent<Credit_UI>();
		Buttons(root, root, "OnMainMenu");
		ZCreditsPage page = root.AddComponent<ZCreditsPage>();
		page.m_TextTemplate = Text("CreditText", null, "");
		// The template is turned 90° about x and placed at z = -5, in front of the camera at z =
		// -10.
		page.m_TextTemplate.transform.rotation = Quaternion.Euler(90, 0, 0);
		page.m_TextTemplate.transform.position = new Vector3(0, 0, -5);
		page.m_CreditsSpeed = 30.0f;
		page.m_FadeOutHeight = 5.0f;
		page.m_FadeSpeed = 5.0f;
		// Enum.GetValues returns the values sorted by value, so m_Strings gets one white entry per
		// credits id in that order, each followed by one unit of space.
		Array ids = Enum.GetValues(typeof(ZCreditsManager.StringId));
		page.m_Strings = new ZCreditsPage.ZStringSettings[ids.Length];
		for (int i = 0; i < ids.Length; i++)
		{
			page.m_Strings[i] = new ZCreditsPage.ZStringSettings();
			page.m_Strings[i].m_StringId = (ZCreditsManager.StringId)ids.GetValue(i);
			page.m_Strings[i].m_Color = Color.white;
			page.m_Strings[i].m_BlankSpace = 1.0f;
		}
	}

	static void HowToPlay()
	{
		// How to Play builds no camera and no manager, only three text cards labelled 1 to 3.
		GameObject root = Obj("HowToPlay", null);
		ZHowToPlay how = root.AddComponent<ZHowToPlay>();
		how.m_TitleCards = new GameObject[3];
		for (int i = 0; i < how.m_TitleCards.Length; i++) how.m_TitleCards[i] = Text("HowToPlayCard" + i, root, "How to play " + (i + 1));
	}

	// Resources.Load: the prefab at the path, built once
	static UnityEngine.Object Prefab(string path)
	{
		// The object is named after the last path part: "Particles/HyperTrail" gives "HyperTrail",
		// and a path without '/' keeps its whole name because LastIndexOf gives -1.
		GameObject go = Obj(path.Substring(path.LastIndexOf('/') + 1), null);
		// Any path not listed here falls through and, after the prefix checks below, comes back as
		// a bare named object.
		switch (path)
		{
			case "_FrogStyles":
				ZFrogStyles styles = go.AddComponent<ZFrogStyles>();
				for (int i = 0; i < 4; i++)
				{
					// ZFrogStyles' arrays are indexed, not created, so each must already have at
					// least four slots.
					styles.m_NextGenMaterials[i] = new Material((Shader)null);
					styles.m_MeshModels[i] = FrogModel("FrogModel" + i, go);
					styles.m_GoalModels[i] = Obj("GoalModel" + i, go);
					styles.m_GoalParticles[i] = Obj("GoalParticle" + i, go);
					styles.m_HyperGoalParticles[i] = Obj("HyperGoalParticle" + i, go);
				}
				break;
			case "MusicManager":
				ZMusicManager music = go.AddComponent<ZMusicManager>();
				// Music and UI sounds get two separate AudioSources on the same object.
				music.m_MusicAudioSource = go.AddComponent<AudioSource>();
				music.m_UIAudioSource = go.AddComponent<AudioSource>();
				music.m_MenuClip = Clip("MenuMusic");
				music.m_GameMusicTracks = new List<AudioClip>();
				music.m_TrackNames = new List<ZStringManager.StringId>();
				music.m_TrackVolumes = new List<float>();
				for (int i = 0; i < 5; i++)
				{
					music.m_GameMusicTracks.Add(Clip("GameMusic" + i));
					// Enum arithmetic: ids MM_MusicTrack0 to MM_MusicTrack0 + 4, so the names rely
					// on the next four ids following it in order.
					music.m_TrackNames.Add(ZStringManager.StringId.MM_MusicTrack0 + i);
					music.m_TrackVolumes.Add(1.0f);
				}
				music.m_CastleMusic = Clip("CastleMusic"); music.m_CastleVolume = 1.0f; music.m_CastleName = ZStringManager.StringId.MM_CastleMusicTrack;
				music.m_ContraMusic = Clip("ContraMusic"); music.m_ContraVolume = 1.0f; music.m_ContraName = ZStringManager.StringId.MM_ContraMusicTrack;
				// Enum.GetNames is ordered by value, so clip i is named after, and lines up with,
				// the i-th sound effect at volume 1.
				string[] effects = Enum.GetNames(typeof(ZAudioManager.ZSoundEffect));
				music.m_SoundEffects = new AudioClip[effects.Length];
				music.m_SoundEffectVolumes = new float[effects.Length];
				for (int i = 0; i < effects.Length; i++) { music.m_SoundEffects[i] = Clip(effects[i]); music.m_SoundEffectVolumes[i] = 1.0f; }
				break;
			case "FadePlane":
				go.AddComponent<MeshRenderer>();
				// The fade gets the renderer's own material instance as its only material.
				go.AddComponent<ZFadeInOut>().m_Materials = new Material[] { go.renderer.material };
				break;
			case "_UIMessage":
				go.AddComponent<MeshRenderer>();
				go.AddComponent<TextMesh>();
				Obj("UIBackground", go).AddComponent<MeshRenderer>();
				break;
			case "DebugObject":
				go.AddComponent<ZDebugGameplay>();
				go.AddComponent<MeshRenderer>();
				go.AddComponent<TextMesh>();
				go.AddComponent<FPS>();
				go.AddComponent<ZDebugJoystickBehaviour>();
				break;
			case "ScoreBase":
				// a player's score on the HUD: score, name, a dot for each life, skull, powerup
				ZScoringDisplayBehaviour display = go.AddComponent<ZScoringDisplayBehaviour>();
				Text("ScoreText", go, "");
				Text("PlayerText", go, "");
				display.m_LifeDots = new GameObject[5];
				for (int i = 0; i < display.m_LifeDots.Length; i++) (display.m_LifeDots[i] = Obj("LifeDot", go)).AddComponent<MeshRenderer>();
				(display.m_Skull = Obj("Skull", go)).AddComponent<MeshRenderer>();
				display.m_Background = Obj("Background", go);
				(display.m_PowerupButton = Obj("PowerupButton", go)).AddComponent<MeshRenderer>();
				break;
			case "Frog":
				return Frog();
			case "ScoreWaypoints":
				// Four score waypoints at x = -9, -3, 3 and 9, at y = 6 and z = -10.
				for (int i = 0; i < 4; i++) Obj("ScoreWaypoint" + i, go).transform.position = new Vector3(-9 + i * 6, 6, -10);
				break;
			case "Particles/LadyFrogParticles":
				// the lady frogs a frog carries (ZFrogSteal), shown as particles
				ZFrogSteal steal = go.AddComponent<ZFrogSteal>();
				go.AddComponent<BoxCollider>().isTrigger = true;
				steal.m_ParticleSystem = Obj("LadyFrogParticleSystem", go);
				steal.m_ParticleSystem.AddComponent<ParticleRenderer>();
				steal.m_ParticleSystem.AddComponent<ParticleAnimator>();
				GameObject ring = Obj("Ring", go);
				ring.AddComponent<ParticleRenderer>();
				steal.m_Ring = ring.AddComponent<ParticleEmitter>();
				// The burst emitter shares the particle-system object with its renderer and
				// animator; the ring emitter is on its own child.
				steal.m_InitialParticles = new ParticleEmitter[] { steal.m_ParticleSystem.AddComponent<ParticleEmitter>() };
				steal.m_Materials = new Material[4];
				for (int i = 0; i < steal.m_Materials.Length; i++) steal.m_Materials[i] = new Material((Shader)null);
				break;
			case "FlyPowerup":
				Obj("FlyPowerupParticle", go).AddComponent<ParticleRenderer>();
				break;
			case "Particles/FlyPickup":
			case "Particles/FlyPickupNX":
			case "Particles/FlyingFrogHeadParticle_P1":
			case "Particles/FlyingFrogHeadParticle_P2":
			case "Particles/FlyingFrogHeadParticle_P3":
			case "Particles/FlyingFrogHeadParticle_P4":
			case "Particles/HyperTrail":
				// a fly, extra-life or trail particle: flies along the frog's score path and is gone at its end
				go.AddComponent<ZSyncPathScoreBehaviour>();
				break;
			case "_RoundSettings":
			case "_TwoFrogRound":
				// Both round prefabs are built alike: five rounds, each with eleven lane settings.
				for (int round = 0; round < 5; round++)
				{
					ZPathSettings settings = Obj("Round" + round, go).AddComponent<ZPathSettings>();
					settings.m_PathSettings = new RoundSettings[11];
					for (int p = 0; p < 11; p++)
					{
						RoundSettings lane = settings.m_PathSettings[p] = new RoundSettings();
						bool road = p < 5;
						// Settings 0 to 4 are road lanes, the rest river lanes. A road lane has
						// spacing 12 and 1 + round / 2 cars, so 1, 1, 2, 2, 3 over the five
						// rounds; a river lane has spacing 5 and 4 logs. Speed grows by 0.25 a
						// round: in round 4 a road lane moves at 3.0 and a river lane at 2.5.
						lane.Spacing = road ? 12 : 5;
						lane.Count = road ? 1 + round / 2 : 4;
						lane.Speed = (road ? 2.0f : 1.5f) + 0.25f * round;
					}
				}
				break;
		}
		// These prefix checks run after the switch for every path except "Frog", which returned
		// early.
		if (path.StartsWith("Trolleys/"))
		{
			ZTrolleySettings trolleys = go.AddComponent<ZTrolleySettings>();
			// m_Trolleys is not created here, so its length comes from ZTrolleySettings; slots 0
			// to 4 get a car, every later slot a log.
			for (int p = 0; p < trolleys.m_Trolleys.Length; p++)
			{
				trolleys.m_Trolleys[p] = Obj("Trolley" + p, go).AddComponent<ZTrolleyCluster>();
				// the models are prefabs of their own, not parts of the trolley
				trolleys.m_Trolleys[p].m_Models.Add(p < 5 ? Car() : Log());
			}
		}
		else if (path.StartsWith("Spawners/SpawnObjects/"))
		{
			// This branch is tested before the plain "Spawners/" prefix, which also matches these
			// paths; in the other order spawn-object paths would get spawner children instead.
			foreach (string spawned in new[] { "Snake", "CrocHead", "PowerUpFly" }) Obj(spawned, go);
			// the lady frog and the fly are pickups: the frog that touches one is handed it
			foreach (string pickup in new[] { "LadyFrog", "Fly" })
			{
				GameObject item = Box(pickup, go, Vector3.zero, new Vector3(0.6f, 1, 0.6f), true);
				// Each pickup's m_Pickup is the trigger object itself.
				item.AddComponent<ZPickupTriggerBehaviour>().m_Pickup = item;
			}
		}
		else if (path.StartsWith("Spawners/"))
		{
			Obj("_SpawnLocations", go);
			GameObject ladyFrogs = Obj("LadyFrogSpawner", go);
			// The lady-frog spawner carries both a log spawner and a lady-frog cap spawner on one
			// object.
			ladyFrogs.AddComponent<ZLogSpawner>();
			ladyFrogs.AddComponent<ZLadyFrogCapSpawner>();
		}
		return go;
	}

	// the frog's model: a mesh for each step of the hop
	static GameObject FrogModel(string name, GameObject parent)
	{
		GameObject model = Obj(name, parent);
		ZMeshSwapAnimationBehaviour swap = model.AddComponent<ZMeshSwapAnimationBehaviour>();
		// Two meshes, each a child object with its own renderer.
		swap.m_Meshes = new GameObject[2];
		for (int i = 0; i < swap.m_Meshes.Length; i++) (swap.m_Meshes[i] = Obj("Mesh" + i, model)).AddComponent<MeshRenderer>();
		return model;
	}

	// a car: rides its lane and kills the frog it touches
	static GameObject Car()
	{
		// A 1.5 × 0.8 trigger that follows its lane and carries a moving death volume.
		GameObject car = Box("Car", null, Vector3.zero, new Vector3(1.5f, 1, 0.8f), true);
		car.AddComponent<MeshRenderer>();
		car.AddComponent<ZSyncPathAgentBehaviour>();
		car.AddComponent<ZMovingDeathVolumeBehaviour>();
		return car;
	}

	// a log: rides its lane and carries the frog on its platform
	static GameObject Log()
	{
		GameObject log = Obj("Log", null);
		log.tag = "Log";
		log.AddComponent<MeshRenderer>();
		log.AddComponent<ZSyncPathAgentBehaviour>();
		// The frog lands on the 3-wide platform child, while the log's root holds the path agent
		// and the "Log" tag.
		Box("Platform", log, Vector3.zero, new Vector3(3, 1, 0.8f), true).AddComponent<ZPathPlatformBehaviour>();
		return log;
	}

	static AudioClip Clip(string name)
	{
		// A clip with only a name, so the play echo in Hook can print which sound ran.
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	public static void PrintState()
	{
		// Reads the state through the manager's static instance reference.
		ZGameStateManager game = ZGameStateManager.m_InstanceRef;
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("game state: " + game.GetGameState() + ", mode: " + game.GetGameMode() + ", level: " + (ZGameStateManager.LevelType)game.GetLevelType() + ", round: " + game.GetRoundNumber());
		ZPlayerStateBehaviour[] frogs = (ZPlayerStateBehaviour[])UnityEngine.Object.FindObjectsOfType(typeof(ZPlayerStateBehaviour));
		for (int i = 0; i < game.GetNumPlayers(); i++)
		{
			// A player with no live frog finds null, and the position is then left out of that
			// line.
			ZPlayerStateBehaviour frog = Array.Find(frogs, f => f.m_PlayerId == i);
			Console.WriteLine("player " + (i + 1) + ": score " + game.GetScore(i) + ", lives " + game.GetLifeCount(i) + (frog ? ", at " + frog.transform.position : ""));
		}
		// Only the six menu panels are checked; the credits and social panels and the back button
		// are not printed.
		foreach (Mobile_MasterMenu master in UnityEngine.Object.FindObjectsOfType(typeof(Mobile_MasterMenu)))
			foreach (GameObject panel in new[] { master.MainMenu, master.PlayMenu, master.OptionsMenu, master.SelectLevelMenu, master.SoundTrackMenu, master.CodeMenu })
				if (Shown(panel.transform)) Console.WriteLine("menu shown: " + panel.name);
		// Prints where the profile file would be kept under the persistent data path, with the
		// stored high score and the unlock flag.
		Console.WriteLine("profile: " + Application.persistentDataPath + "/profiles.xml, hi score " + game.m_ProfileData.ach_score + ", contra unlocked " + game.m_ProfileData.Unlocked_Contra);
	}

	public static void PrintTexts()
	{
		// FindObjectsOfType returns only active objects, so hidden texts are not listed.
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
			Console.WriteLine(text.name + ": " + text.text);
	}

	public static void PrintReports()
	{
		// Prints everything the three plug-in classes recorded during the run, one line per entry.
		foreach (string s in GameCenterBinding.m_Reported) Console.WriteLine("game center: " + s);
		foreach (string s in FacebookAndroid.m_Posts) Console.WriteLine("facebook: " + s);
		foreach (string s in TwitterAndroid.m_Posts) Console.WriteLine("twitter: " + s);
	}
}

// a tk2d button's target and message (the start's own; the game's code does not read it)
public class MenuButton : MonoBehaviour
{
	/// <summary>
	/// The object whose components should handle the press.
	/// </summary>
	public GameObject m_Target;
	/// <summary>
	/// The method name sent to m_Target, set by Button.
	/// </summary>
	public string m_Message;
}
