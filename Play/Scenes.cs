// The scenes and prefabs of the start: for each name the game loads, the objects that scene holds,
// with the game's own components and the fields their code reads; art is a blank placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	public const string First = "PR_StartScreenMenus";
	// the unlock code that Mobile_EnterCode checks, as the scene sets it
	public static readonly Mobile_EnterCode.KCode[] UnlockCode = {
		Mobile_EnterCode.KCode.UP, Mobile_EnterCode.KCode.UP, Mobile_EnterCode.KCode.DOWN, Mobile_EnterCode.KCode.DOWN,
		Mobile_EnterCode.KCode.LEFT, Mobile_EnterCode.KCode.RIGHT, Mobile_EnterCode.KCode.LEFT, Mobile_EnterCode.KCode.RIGHT,
		Mobile_EnterCode.KCode.B, Mobile_EnterCode.KCode.A };
	const int TouchLayer = 17;

	public static void Hook()
	{
		Engine.SceneBuilder = Build;
		Engine.PrefabBuilder = Prefab;
		Engine.SceneLoaded = name => Console.WriteLine("scene loaded: " + name);
		AudioSource.Played = s => { if (s.clip) Console.WriteLine("plays " + s.clip.name + " at volume " + s.volume.ToString("0.##")); };
	}

	static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		return go;
	}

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
		go.layer = TouchLayer;
		return go;
	}

	static GameObject Camera(string name, string tag)
	{
		GameObject go = Obj(name, null);
		go.tag = tag;
		go.AddComponent<Camera>();
		go.transform.position = new Vector3(0, 0, -10);
		return go;
	}

	static GameObject Manager(bool hasMenu)
	{
		GameObject go = Obj("_GameStateManager", null);
		go.AddComponent<ZInputManagerBehaviour>();
		go.AddComponent<ZGameStateManagerBehaviour>().m_HasMenu = hasMenu;
		return go;
	}

	static void Build(string name)
	{
		switch (name)
		{
			case First: StartScreen(); break;
			case "PR_MainMenu": MainMenu(); break;
			case "HowToPlay": HowToPlay(); break;
			case "UnloadResources": Obj("_Unload", null).AddComponent<ZLoadScreenBehaviour>(); break;
			case "Loading": Obj("_Loading", null).AddComponent<ZLoadScreen>(); break;
			default: Console.WriteLine("the start has no scene " + name); break;
		}
	}

	static void StartScreen()
	{
		Camera("Main Camera", "MainCamera");
		Manager(true);
		GameObject splash = Obj("SplashCamera", null), title = Obj("TitleCamera", null);
		GameObject titleScreen = Text("TitleScreen", null, "Tap to start");
		titleScreen.SetActiveRecursively(false);
		ZStartScreen start = Obj("_StartScreen", null).AddComponent<ZStartScreen>();
		ZAnimatedTitleCardBehaviour[] cards = new ZAnimatedTitleCardBehaviour[2];
		for (int i = 0; i < cards.Length; i++)
		{
			GameObject card = Obj("TitleCard" + i, null);
			card.AddComponent<MeshRenderer>().material.SetColor("_MainColor", Color.white);
			cards[i] = card.AddComponent<ZAnimatedTitleCardBehaviour>();
			cards[i].m_Duration = 3.0f;
			if (i > 0) cards[i - 1].m_Next = cards[i];
		}
		start.SplashCameraObject = splash;
		start.m_TitleCamera = title;
		start.m_TitleScreen = titleScreen;
		start.m_TitleCardChain = cards[0];
		start.m_FinalTitleCard = cards[cards.Length - 1];
	}

	static GameObject Panel(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	static void MainMenu()
	{
		Camera("Main Camera", "MainCamera");
		Manager(true);
		GameObject root = Obj("MasterMenu", null);
		Mobile_MasterMenu master = root.AddComponent<Mobile_MasterMenu>();
		master.MainMenu = Panel("MainMenu", root);
		master.MainMenu.AddComponent<Mobile_MainMenu>();
		master.PlayMenu = Panel("PlayMenu", root);
		master.PlayMenu.AddComponent<Mobile_PlayMenu>();
		master.CreditsMenu = Panel("CreditsMenu", root);
		master.SocialMenu = Panel("SocialMenu", root);
		master.BackButton = Sprite("BackButton", root);
		master.BackText = Text("BackText", root, "Back");

		master.OptionsMenu = Panel("OptionsMenu", root);
		Mobile_OptionsMenu options = master.OptionsMenu.AddComponent<Mobile_OptionsMenu>();
		options.SoundVolText = Text("SoundVol", master.OptionsMenu, "");
		options.MusicVolText = Text("MusicVol", master.OptionsMenu, "");
		options.CodeBtn = Sprite("CodeButton", master.OptionsMenu);

		master.SoundTrackMenu = Panel("SoundTrackMenu", root);
		master.SoundTrackMenu.AddComponent<Mobile_SelectTrack>().TrackNameText = Text("TrackName", master.SoundTrackMenu, "");

		master.SelectLevelMenu = Panel("SelectLevelMenu", root);
		Mobile_SelectLevelMenu levels = master.SelectLevelMenu.AddComponent<Mobile_SelectLevelMenu>();
		levels.SoundTrackMenu = master.SoundTrackMenu;
		levels.MasterMenu = root;
		levels.ContraBtn = Sprite("ContraButton", master.SelectLevelMenu);
		levels.CastleVaniaBtn = Sprite("CastleButton", master.SelectLevelMenu);

		master.CodeMenu = Panel("CodeMenu", root);
		Mobile_EnterCode code = master.CodeMenu.AddComponent<Mobile_EnterCode>();
		code.m_CodeTrigger = UnlockCode;
		code.Up = Sprite("Up", master.CodeMenu);
		code.Down = Sprite("Down", master.CodeMenu);
		code.Left = Sprite("Left", master.CodeMenu);
		code.Right = Sprite("Right", master.CodeMenu);
		code.A = Sprite("A", master.CodeMenu);
		code.B = Sprite("B", master.CodeMenu);
		code.Msg = Text("Message", master.CodeMenu, "").GetComponent<TextMesh>();
	}

	static void HowToPlay()
	{
		GameObject root = Obj("HowToPlay", null);
		ZHowToPlay how = root.AddComponent<ZHowToPlay>();
		how.m_TitleCards = new GameObject[3];
		for (int i = 0; i < how.m_TitleCards.Length; i++) how.m_TitleCards[i] = Text("HowToPlayCard" + i, root, "How to play " + (i + 1));
	}

	// Resources.Load: the prefab at the path, built once
	static UnityEngine.Object Prefab(string path)
	{
		GameObject go = Obj(path.Substring(path.LastIndexOf('/') + 1), null);
		switch (path)
		{
			case "_FrogStyles":
				ZFrogStyles styles = go.AddComponent<ZFrogStyles>();
				for (int i = 0; i < 4; i++)
				{
					styles.m_NextGenMaterials[i] = new Material((Shader)null);
					styles.m_MeshModels[i] = Obj("FrogModel" + i, go);
					styles.m_GoalModels[i] = Obj("GoalModel" + i, go);
					styles.m_GoalParticles[i] = Obj("GoalParticle" + i, go);
					styles.m_HyperGoalParticles[i] = Obj("HyperGoalParticle" + i, go);
				}
				break;
			case "MusicManager":
				ZMusicManager music = go.AddComponent<ZMusicManager>();
				music.m_MusicAudioSource = go.AddComponent<AudioSource>();
				music.m_UIAudioSource = go.AddComponent<AudioSource>();
				music.m_MenuClip = Clip("MenuMusic");
				music.m_GameMusicTracks = new List<AudioClip>();
				music.m_TrackNames = new List<ZStringManager.StringId>();
				music.m_TrackVolumes = new List<float>();
				for (int i = 0; i < 5; i++)
				{
					music.m_GameMusicTracks.Add(Clip("GameMusic" + i));
					music.m_TrackNames.Add(ZStringManager.StringId.MM_MusicTrack0 + i);
					music.m_TrackVolumes.Add(1.0f);
				}
				music.m_CastleMusic = Clip("CastleMusic"); music.m_CastleVolume = 1.0f; music.m_CastleName = ZStringManager.StringId.MM_CastleMusicTrack;
				music.m_ContraMusic = Clip("ContraMusic"); music.m_ContraVolume = 1.0f; music.m_ContraName = ZStringManager.StringId.MM_ContraMusicTrack;
				string[] effects = Enum.GetNames(typeof(ZAudioManager.ZSoundEffect));
				music.m_SoundEffects = new AudioClip[effects.Length];
				music.m_SoundEffectVolumes = new float[effects.Length];
				for (int i = 0; i < effects.Length; i++) { music.m_SoundEffects[i] = Clip(effects[i]); music.m_SoundEffectVolumes[i] = 1.0f; }
				break;
			case "FadePlane":
				go.AddComponent<MeshRenderer>();
				go.AddComponent<ZFadeInOut>().m_Materials = new Material[] { go.renderer.material };
				break;
			case "_UIMessage":
				go.AddComponent<MeshRenderer>();
				go.AddComponent<TextMesh>();
				Obj("UIBackground", go).AddComponent<MeshRenderer>();
				break;
			case "DebugObject":
				go.AddComponent<ZDebugGameplay>();
				break;
		}
		return go;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	public static void PrintState()
	{
		ZGameStateManager game = ZGameStateManager.m_InstanceRef;
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Console.WriteLine("game state: " + game.GetGameState() + ", mode: " + game.GetGameMode() + ", level: " + (ZGameStateManager.LevelType)game.GetLevelType() + ", round: " + game.GetRoundNumber());
		ZPlayerStateBehaviour[] frogs = (ZPlayerStateBehaviour[])UnityEngine.Object.FindObjectsOfType(typeof(ZPlayerStateBehaviour));
		for (int i = 0; i < game.GetNumPlayers(); i++)
		{
			ZPlayerStateBehaviour frog = Array.Find(frogs, f => f.m_PlayerId == i);
			Console.WriteLine("player " + (i + 1) + ": score " + game.GetScore(i) + ", lives " + game.GetLifeCount(i) + (frog ? ", at " + frog.transform.position : ""));
		}
		foreach (Mobile_MasterMenu master in UnityEngine.Object.FindObjectsOfType(typeof(Mobile_MasterMenu)))
			foreach (GameObject panel in new[] { master.MainMenu, master.PlayMenu, master.OptionsMenu, master.SelectLevelMenu, master.SoundTrackMenu, master.CodeMenu })
				if (Mathf.Abs(panel.transform.localPosition.x) < 50) Console.WriteLine("menu shown: " + panel.name);
		Console.WriteLine("profile: " + Application.persistentDataPath + "/profiles.xml");
	}

	public static void PrintTexts()
	{
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
			Console.WriteLine(text.name + ": " + text.text);
	}

	public static void PrintReports()
	{
		foreach (string s in GameCenterBinding.m_Reported) Console.WriteLine("game center: " + s);
		foreach (string s in FacebookAndroid.m_Posts) Console.WriteLine("facebook: " + s);
		foreach (string s in TwitterAndroid.m_Posts) Console.WriteLine("twitter: " + s);
	}
}
