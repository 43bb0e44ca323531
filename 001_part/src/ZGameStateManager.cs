/*
 * Holds the one shared game session: the chosen mode, a packed options word, up to four player
 * slots with score, lives and stats, round counters, and the scene objects that register as
 * listeners, goals, co-op tiles and paths. Rounds change in paired steps: EnterNextRound or
 * EnterStartScreen set the pause state, freeze time, start a fade and notify listeners, and
 * DelayedNextRound or DelayedEnterStartScreen later restore time and restart players. Scoring,
 * goal filling, player game-over and the death timer call into those steps when a target, goal
 * count or player count is reached. Freakout mode replaces fixed settings with a random mode,
 * level and score target for each round, capped at m_FreakoutMaxRounds. Player profiles are read
 * from and written to profiles.xml under the persistent data path, keyed by the Game Center alias
 * or "default".
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// Main State Manager for the game
public class ZGameStateManager
{
	/// <summary>
	/// Top-level screen state; IsGameMenuOpen treats MENU and OPTIONS as menu, and round changes
	/// put the state back to MENU until ExitStartScreen sets GAME.
	/// </summary>
	public enum GameState 
	{
		MENU = 0,
		GAME,
		CUBE,
		OPTIONS,
		OVERLAY_SCENE
	};
	
	/// <summary>
	/// The numeric values matter: FreakoutInit draws a random int and casts it to a mode, and
	/// SpawnerSetup indexes m_SpawnTypes by the mode number.
	/// </summary>
	public enum GameMode
	{
		TILE_CAPTURE = 0,
		HI_SCORE,
		GOAL_CAPTURE,
		LADY_FROG,
		TWO_FROG,
		BATTLE,
		PAINT,
		TILE_RACE,
		DEBUG,
		MENU
	}

	/// <summary>
	/// Each flag is one bit of m_GameplayOptions, bits 0 to 8; bits 9 and 10 hold the AI difficulty
	/// and bits 12 to 15 the level type, so new flags must stay below bit 9.
	/// </summary>
	public enum GameplayOptions
	{
		MULTIPLAYER = 1 << 0,
		AI = 1 << 1,
		BULLETTIME = 1 << 2,
		INF_LIVES = 1 << 3,
		INF_TIME = 1 << 4,
		TIMER_BAR = 1 << 5,
		CLASSIC_CONTROLS = 1 << 6,
		FREAKOUT = 1 << 7,
		COOP = 1 << 8
	}

	/// <summary>
	/// Values are indices into m_Levels; CREDIT is 12 so it lands on the "Credits" entry, and the
	/// battle scenes for levels 0 to 4 sit at the value plus 7 (see LoadAsync).
	/// </summary>
	public enum LevelType
	{
		CASTLEVANIA = 0,
		CONTRA,
		DDR,
		EIGHT_BIT,
		TRON,
		PAINT,
		MENU,
		BATTLE,
		CREDIT = 12
	};
	
	//! Paint tiles: 1 to 4 are the pattern's colours, painted is the material after them.
	public enum FrogState
	{
		STATE_NONE = 0,
		STATE_PAINTED = 5
	}
	/// <summary>
	/// Raised by SetTimeScale with no arguments, so subscribers read the new value back through
	/// GetTimeScale; EmptyListeners drops every subscriber.
	/// </summary>
	public delegate void TimeChange();
	public event TimeChange m_TimeScaleObjects;
	
	
	/// <summary>
	/// Compared against m_TotalRounds in EnterNextRound and FreakoutNextRound; reaching it sends a
	/// freakout run back to the start screen.
	/// </summary>
	public const uint m_FreakoutMaxRounds = 50;
	
	public ZPlayerProfileData m_ProfileData;
	
	public bool m_bIsDemo;

	/// <summary>
	/// Index of the entry GetFroggerMovie returns next from m_Movies.
	/// </summary>
	public int m_currentMovie = 0;
	

	
	// Constructor is private, means players cannot directly instantiate the GameStateManager
	private ZGameStateManager ()
	{
	}
	
	/// <summary>
	/// Runs once before the class is first used, so the registration lists exist before any
	/// Register call; they are static and persist until EmptyListeners clears them.
	/// </summary>
	static ZGameStateManager ()
	{
		m_Listeners = new List<ZIGameStateListener> ();
		m_Goals = new List<ZIGameStateListener> ();
		m_Instance = new ZGameStateManager ();
		m_CoopTiles = new List<ZCoopTileBehaviour> ();
		m_Paths = new List<ZSyncPathBehaviour> ();
	}
	
	/// <summary>
	/// The only way to reach the instance, since the constructor is private.
	/// </summary>
	public static ZGameStateManager m_InstanceRef {
		get { return m_Instance; }
	}
	
	/// <summary>
	/// Guarded by bPlayerProfileInitted so only the first call writes defaults and later calls
	/// leave user changes alone; unlike setPlayerDefaults it doesn't touch the overscan offsets or
	/// any achievement field.
	/// </summary>
	public void	InitPlayerProfileDefaults()
	{
		if ( !bPlayerProfileInitted )
		{
			m_ProfileData.m_bHyperControls = true;
			m_ProfileData.m_MusicVolume = 0.7f;
			m_ProfileData.m_FxVolume = 0.7f;
			m_ProfileData.m_OverScan = 0.0f;
			m_ProfileData.m_Challenges = 0;
			m_ProfileData.m_GammaSetting = 0;
			
			bPlayerProfileInitted = true;
		}
	}
	
	/// <summary>
	/// Loads profiles.xml, creating it with one profile if it is absent, finds the profile whose
	/// name matches the current alias, and copies its fields into m_ProfileData. If no profile
	/// matches, createDefaultProfile appends one, resets m_ProfileData to defaults and saves. Must
	/// run before savePlayerData, since profileCollection and profileIndex are set only here and in
	/// createDefaultProfile.
	/// </summary>
	public void loadPlayerData()
	{
		string saveFile = Application.persistentDataPath + "/profiles.xml";
		System.IO.FileInfo file = new System.IO.FileInfo(saveFile);
		
		// A missing file gets a fresh container plus one profile; createDefaultProfile saves it so
		// the Load below reads it straight back.
		if (file == null || !file.Exists) {
			 Debug.Log("*************Creating profiles.xml!************");
			 string an_alias;
			    if (GameCenterBinding.isGameCenterAvailable() && (GameCenterBinding.isPlayerAuthenticated()) ){
		      an_alias = GameCenterBinding.playerAlias();
			    }else{
				  an_alias = "default";  
				   }
			  
			  // A null or empty alias from Game Center falls back to "default".
			  if ((an_alias == null) || (an_alias == "") ){
				  an_alias = "default";
			  } 
			profileCollection = new ProfileContainer();
			createDefaultProfile(an_alias);
        }		
		  
		Debug.Log("*************Loading profiles.xml!************");
		
		profileCollection = ProfileContainer.Load (saveFile);
		string alias1 = string.Empty;
		
		 bool found = false;
	    // Here only authentication is checked; when the resulting alias matches no stored name, a
	    // new profile is created for it below.
	    if (GameCenterBinding.isPlayerAuthenticated()){
		  	alias1 = GameCenterBinding.playerAlias();
		  }
		else{
			alias1 = "default";
		}
	     Debug.Log("alias is :: " + alias1);  		

		// Linear search where the first match wins, so duplicate names resolve to the earliest
		// entry.
		for(int i = 0; i < profileCollection.Profiles.Count; i++)
		{
			if(profileCollection.Profiles[i].name == alias1)
			{
				found = true;
				profileIndex = i;
               break;				
			}
		}
		
		if(found == false)
		    createDefaultProfile(alias1);	
		else
		{		
           Debug.Log("loaded name :: " + profileCollection.Profiles[profileIndex].name);
           Debug.Log("loaded index :: " + profileIndex);
           Debug.Log("loaded musicVolume :: " + profileCollection.Profiles[profileIndex].m_MusicVolume);
           Debug.Log("loaded fxVolume :: " + profileCollection.Profiles[profileIndex].m_FxVolume);		
		
		    // Field-by-field copy; any field added to Profile must also be added here, in
		    // createDefaultProfile and in savePlayerData, or it won't survive a save and load.
		    m_ProfileData.m_MusicVolume = profileCollection.Profiles[profileIndex].m_MusicVolume;
		    m_ProfileData.m_FxVolume = profileCollection.Profiles[profileIndex].m_FxVolume;
		    m_ProfileData.m_bHyperControls = profileCollection.Profiles[profileIndex].m_bHyperControls;
		    m_ProfileData.m_OverScan = profileCollection.Profiles[profileIndex].m_OverScan;
		    m_ProfileData.m_OverScanOffset_X = profileCollection.Profiles[profileIndex].m_OverScanOffset_X;
            m_ProfileData.m_OverScanOffset_Y = profileCollection.Profiles[profileIndex].m_OverScanOffset_Y;
		    m_ProfileData.m_Challenges = profileCollection.Profiles[profileIndex].m_Challenges;
		    m_ProfileData.m_GammaSetting = profileCollection.Profiles[profileIndex].m_GammaSetting;
		    m_ProfileData.ach_score = profileCollection.Profiles[profileIndex].ach_score;
		    m_ProfileData.ach_numberOfClassicBeaten = profileCollection.Profiles[profileIndex].ach_numberOfClassicBeaten;
		    m_ProfileData.ach_playedClassic = profileCollection.Profiles[profileIndex].ach_playedClassic;
		    m_ProfileData.ach_playedTwin = profileCollection.Profiles[profileIndex].ach_playedTwin;
		    m_ProfileData.ach_playedBattle = profileCollection.Profiles[profileIndex].ach_playedBattle;
		    m_ProfileData.ach_playedRescue = profileCollection.Profiles[profileIndex].ach_playedRescue;
		    m_ProfileData.ach_playedTile = profileCollection.Profiles[profileIndex].ach_playedTile;
		    m_ProfileData.ach_playedPaint = profileCollection.Profiles[profileIndex].ach_playedPaint;
		    m_ProfileData.ach_playedFreakout = profileCollection.Profiles[profileIndex].ach_playedFreakout;
		    m_ProfileData.ach_clearedPaint = profileCollection.Profiles[profileIndex].ach_clearedPaint;
		    m_ProfileData.ach_beatOne = profileCollection.Profiles[profileIndex].ach_beatOne;
		    m_ProfileData.ach_beatFive = profileCollection.Profiles[profileIndex].ach_beatFive;
		    m_ProfileData.ach_completedBattleRoyale = profileCollection.Profiles[profileIndex].ach_completedBattleRoyale;
		    m_ProfileData.ach_playedCV = profileCollection.Profiles[profileIndex].ach_playedCV;
		    m_ProfileData.ach_playedContra = profileCollection.Profiles[profileIndex].ach_playedContra;
		    m_ProfileData.ach_playedHyper = profileCollection.Profiles[profileIndex].ach_playedHyper;
		    m_ProfileData.ach_postedSN = profileCollection.Profiles[profileIndex].ach_postedSN;
		    m_ProfileData.ach_startedCredit = profileCollection.Profiles[profileIndex].ach_startedCredit;
			m_ProfileData.ach_8Bit = profileCollection.Profiles[profileIndex].ach_8Bit;
            m_ProfileData.ach_hyper = profileCollection.Profiles[profileIndex].ach_hyper;
            m_ProfileData.ach_contra = profileCollection.Profiles[profileIndex].ach_contra;
            m_ProfileData.ach_cv = profileCollection.Profiles[profileIndex].ach_cv;
            m_ProfileData.ach_ddr = profileCollection.Profiles[profileIndex].ach_ddr;   
            m_ProfileData.Unlocked_Contra = profileCollection.Profiles[profileIndex].Unlocked_Contra;  
		}		
	}
	
	/// <summary>
	/// Resets m_ProfileData to defaults first, so creating a profile also discards whatever was in
	/// memory; the new entry becomes the current profile through profileIndex and the whole
	/// collection is written at once.
	/// </summary>
	private void createDefaultProfile(string alias)
	{		
		string saveFile = Application.persistentDataPath + "/profiles.xml";
		setPlayerDefaults();
				
		Profile profile = new Profile ();
		profile.name = alias;
		profile.m_MusicVolume = m_ProfileData.m_MusicVolume;
        profile.m_FxVolume = m_ProfileData.m_FxVolume;
        profile.m_bHyperControls = m_ProfileData.m_bHyperControls;
        profile.m_OverScan = m_ProfileData.m_OverScan;
        profile.m_OverScanOffset_X = m_ProfileData.m_OverScanOffset_X;
        profile.m_OverScanOffset_Y = m_ProfileData.m_OverScanOffset_Y;
        profile.m_Challenges = m_ProfileData.m_Challenges;
        profile.m_GammaSetting = m_ProfileData.m_GammaSetting;
        profile.ach_score = m_ProfileData.ach_score;
        profile.ach_numberOfClassicBeaten = m_ProfileData.ach_numberOfClassicBeaten;
        profile.ach_playedClassic = m_ProfileData.ach_playedClassic;
        profile.ach_playedTwin = m_ProfileData.ach_playedTwin;
        profile.ach_playedBattle = m_ProfileData.ach_playedBattle;
        profile.ach_playedRescue = m_ProfileData.ach_playedRescue;
        profile.ach_playedTile = m_ProfileData.ach_playedTile;
        profile.ach_playedPaint = m_ProfileData.ach_playedPaint;
        profile.ach_playedFreakout = m_ProfileData.ach_playedFreakout;
        profile.ach_clearedPaint = m_ProfileData.ach_clearedPaint;
        profile.ach_beatOne = m_ProfileData.ach_beatOne;
        profile.ach_beatFive = m_ProfileData.ach_beatFive;
        profile.ach_completedBattleRoyale = m_ProfileData.ach_completedBattleRoyale;
        profile.ach_playedCV = m_ProfileData.ach_playedCV;
        profile.ach_playedContra = m_ProfileData.ach_playedContra;
        profile.ach_playedHyper = m_ProfileData.ach_playedHyper;
        profile.ach_postedSN = m_ProfileData.ach_postedSN;
        profile.ach_startedCredit = m_ProfileData.ach_startedCredit;
   	    profile.ach_8Bit = m_ProfileData.ach_8Bit;
        profile.ach_hyper = m_ProfileData.ach_hyper;
        profile.ach_contra = m_ProfileData.ach_contra;
        profile.ach_cv = m_ProfileData.ach_cv;
        profile.ach_ddr = m_ProfileData.ach_ddr;
        profile.Unlocked_Contra = m_ProfileData.Unlocked_Contra;
		
		profileCollection.Profiles.Add(profile);
		profileIndex = profileCollection.Profiles.Count - 1;
		profileCollection.Save(saveFile);
	}
	
	/// <summary>
	/// Resets every profile field, including achievement flags and the best score; used when a
	/// profile is created, unlike the lighter InitPlayerProfileDefaults.
	/// </summary>
	public void setPlayerDefaults()
	{
		m_ProfileData.m_MusicVolume = 0.7f;
        m_ProfileData.m_FxVolume = 0.7f;
        m_ProfileData.m_bHyperControls = true;
        m_ProfileData.m_OverScan = 0.0f;
        m_ProfileData.m_OverScanOffset_X = 0.0f;
        m_ProfileData.m_OverScanOffset_Y = 0.0f;
        m_ProfileData.m_Challenges = 0;
        m_ProfileData.m_GammaSetting = 0;	
        m_ProfileData.ach_score = 0;
        m_ProfileData.ach_numberOfClassicBeaten = 0;
        m_ProfileData.ach_playedClassic = false;
        m_ProfileData.ach_playedTwin = false;
        m_ProfileData.ach_playedBattle = false;
        m_ProfileData.ach_playedRescue = false;
        m_ProfileData.ach_playedTile = false;
        m_ProfileData.ach_playedPaint = false;
        m_ProfileData.ach_playedFreakout = false;
        m_ProfileData.ach_clearedPaint = false;
        m_ProfileData.ach_beatOne = false;
        m_ProfileData.ach_beatFive = false;
        m_ProfileData.ach_completedBattleRoyale = false;
        m_ProfileData.ach_playedCV = false;
        m_ProfileData.ach_playedContra = false;
        m_ProfileData.ach_playedHyper = false;
        m_ProfileData.ach_postedSN = false;
        m_ProfileData.ach_startedCredit = false;
			
		m_ProfileData.ach_8Bit = false;
        m_ProfileData.ach_hyper = false;
        m_ProfileData.ach_contra = false;
        m_ProfileData.ach_cv = false;
        m_ProfileData.ach_ddr = false;
        m_ProfileData.Unlocked_Contra = false;
	}
	
	/// <summary>
	/// Writes m_ProfileData back into the current profile entry and saves the whole collection;
	/// checkAchievements calls it each time a played-mode flag first turns true.
	/// </summary>
	public void savePlayerData()
	{
		string saveFile = Application.persistentDataPath + "/profiles.xml";
            
		profileCollection.Profiles[profileIndex].m_MusicVolume = m_ProfileData.m_MusicVolume;
        profileCollection.Profiles[profileIndex].m_FxVolume = m_ProfileData.m_FxVolume;
        profileCollection.Profiles[profileIndex].m_bHyperControls = m_ProfileData.m_bHyperControls;
        profileCollection.Profiles[profileIndex].m_OverScan = m_ProfileData.m_OverScan;
        profileCollection.Profiles[profileIndex].m_OverScanOffset_X = m_ProfileData.m_OverScanOffset_X;
        profileCollection.Profiles[profileIndex].m_OverScanOffset_Y = m_ProfileData.m_OverScanOffset_Y;
        profileCollection.Profiles[profileIndex].m_Challenges = m_ProfileData.m_Challenges;
        profileCollection.Profiles[profileIndex].m_GammaSetting = m_ProfileData.m_GammaSetting;
        profileCollection.Profiles[profileIndex].ach_score = m_ProfileData.ach_score;
        profileCollection.Profiles[profileIndex].ach_numberOfClassicBeaten = m_ProfileData.ach_numberOfClassicBeaten;
        profileCollection.Profiles[profileIndex].ach_playedClassic = m_ProfileData.ach_playedClassic;
        profileCollection.Profiles[profileIndex].ach_playedTwin = m_ProfileData.ach_playedTwin;
        profileCollection.Profiles[profileIndex].ach_playedBattle = m_ProfileData.ach_playedBattle;
        profileCollection.Profiles[profileIndex].ach_playedRescue = m_ProfileData.ach_playedRescue;
        profileCollection.Profiles[profileIndex].ach_playedTile = m_ProfileData.ach_playedTile;
        profileCollection.Profiles[profileIndex].ach_playedPaint = m_ProfileData.ach_playedPaint;
        profileCollection.Profiles[profileIndex].ach_playedFreakout = m_ProfileData.ach_playedFreakout;
        profileCollection.Profiles[profileIndex].ach_clearedPaint = m_ProfileData.ach_clearedPaint;
        profileCollection.Profiles[profileIndex].ach_beatOne = m_ProfileData.ach_beatOne;
        profileCollection.Profiles[profileIndex].ach_beatFive = m_ProfileData.ach_beatFive;
        profileCollection.Profiles[profileIndex].ach_completedBattleRoyale = m_ProfileData.ach_completedBattleRoyale;
        profileCollection.Profiles[profileIndex].ach_playedCV = m_ProfileData.ach_playedCV;
        profileCollection.Profiles[profileIndex].ach_playedContra = m_ProfileData.ach_playedContra;
        profileCollection.Profiles[profileIndex].ach_playedHyper = m_ProfileData.ach_playedHyper;
        profileCollection.Profiles[profileIndex].ach_postedSN = m_ProfileData.ach_postedSN;
        profileCollection.Profiles[profileIndex].ach_startedCredit = m_ProfileData.ach_startedCredit;
        profileCollection.Profiles[profileIndex].ach_8Bit = m_ProfileData.ach_8Bit;
        profileCollection.Profiles[profileIndex].ach_hyper = m_ProfileData.ach_hyper;
        profileCollection.Profiles[profileIndex].ach_contra = m_ProfileData.ach_contra;
        profileCollection.Profiles[profileIndex].ach_cv = m_ProfileData.ach_cv;
        profileCollection.Profiles[profileIndex].ach_ddr = m_ProfileData.ach_ddr;
		profileCollection.Profiles[profileIndex].Unlocked_Contra = m_ProfileData.Unlocked_Contra; 
        
        profileCollection.Save(saveFile);
	}

// Sets up bgm
	public void CreateMusicManager ()
	{
		ZAudioManager.m_InstanceRef.StartAudioManager ();
	} //Create Audio Manager

	
//Loading frog styles from the resource file
	public void LoadFrogStyles ()
	{
		// Unity's null test on the component; the prefab is instantiated once and the component is
		// reused by the Get accessors below.
		if (!m_FrogStyles) {
			GameObject FrogStyles = (GameObject)GameObject.Instantiate (Resources.Load ("_FrogStyles"));
			m_FrogStyles = FrogStyles.GetComponent<ZFrogStyles> ();
		}
	} //Load Frog Style
	
// Obtains frog texture with playerId = 0..3
	public Material GetFrogTexture (uint playerId)
	{
		// Returns null until LoadFrogStyles has run; playerId is a direct array index, so it must
		// be within the style arrays.
		if (m_FrogStyles) {
			return m_FrogStyles.m_NextGenMaterials [playerId];
		}
		return null;
	} // Get Frog Texture
	
//obtains frog mesh 
	public GameObject GetFrogMesh (uint playerId)
	{
		if (m_FrogStyles) {
			return m_FrogStyles.m_MeshModels [playerId];
		}
		return null;
	} // Get Frog Mesh
	
//obtains goal mesh
	public GameObject GetGoalMesh (uint playerId)
	{
		if (m_FrogStyles) {
			return m_FrogStyles.m_GoalModels [playerId];
		}
		return null;
	} // Get Goal Mesh
	
//obtains particles for goal
	public GameObject[] GetGoalParticles ()
	{
		// TRON levels use the separate hyper particle set; every other level type gets the normal
		// set.
		if (m_FrogStyles) {
			if (GetLevelType () != (uint)LevelType.TRON) {
				return m_FrogStyles.m_GoalParticles;
			} else {
				return m_FrogStyles.m_HyperGoalParticles;
			}
		}

		return null;
	} // Get Goal Particles

	public bool IsMultiplayer ()
	{
		// Same test as CheckOption(MULTIPLAYER); the flag is set by SetNumPlayers.
		return (m_GameplayOptions & (uint)GameplayOptions.MULTIPLAYER) != 0;
	} //Return multiplayer 
	
	/// <summary>
	/// Listeners receive game and round events from StartGame, ResetGame, EnterNextRound,
	/// DelayedNextRound and the start-screen methods; there is no duplicate check, so registering
	/// twice delivers each event twice.
	/// </summary>
	public void Register (ZIGameStateListener listener)
	{
		m_Listeners.Add (listener);
	} //Register game state listener
	
	/// <summary>
	/// Tiles registered here are what GameLockTiles, GameUnLockTiles and the tile-capture restarts
	/// iterate over.
	/// </summary>
	public void RegisterCoopTile (ZCoopTileBehaviour tile)
	{
		m_CoopTiles.Add (tile);
	} // Register tiles
	
	public void RegisterPath (ZSyncPathBehaviour path)
	{
		m_Paths.Add (path);
	} // register paths
	
	/// <summary>
	/// All UI message calls go to the single ZUIMessage created with the manager.
	/// </summary>
	public void LoadUIMessage ()
	{
		m_TextMessage.OnSceneLoad ();
	} // load Ui message
	
	public void DisplayUiMessage (string message)
	{
		m_TextMessage.OnDisplayUiMessage (message);
	} // display ui message
	
	public void HideUiMessage ()
	{
		m_TextMessage.OnHideUiMessage ();
	} // hide ui message
	
	public void ChangeUiFontColor (Color color)
	{
		m_TextMessage.SetFontColor (color);
	} // Change ui font color message
	
	/// <summary>
	/// Call before another level loads: clears every registration list, zeroes m_TotalGoals (which
	/// RegisterGoal counts up), drops every time-scale subscriber and empties the spawners. Without
	/// it, objects from the previous scene would keep getting events and goals would be counted
	/// twice.
	/// </summary>
	public void EmptyListeners ()
	{
		m_Listeners.Clear ();
		m_Goals.Clear ();
		m_CoopTiles.Clear ();
		m_Paths.Clear ();
		m_TotalGoals = 0;

		m_TimeScaleObjects = null;
		
		m_SpawnManager.EmptySpawners ();
	}
	
	/// <summary>
	/// Switches the player object and all its children; on activation the player state is told so
	/// it can set itself up again. The slot must already be filled.
	/// </summary>
	public void PlayerActivation (uint id, bool activate)
	{
		Debug.Log ("Setting player " + id + " active");
		m_Players [id].m_PlayerObject.SetActiveRecursively (activate);
		if (activate) {
			ZPlayerStateBehaviour state = m_Players [id].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
			if (state) {
				state.OnActivatePlayer ();
			}
		}
	}
	
	/// <summary>
	/// Prepares a game from the start screen: clamps life thresholds, resets counters, shows the
	/// freakout goal message, finds every object tagged Player, fills its slot and lives, refreshes
	/// tiles and paths, clears stats and extra-life tracking, and leaves the state at MENU.
	/// </summary>
	public void StartGame ()
	{
		for (int i = 0; i < m_Players.Length; ++i) {
			if (m_Players [i] != null) {
				m_Players [i].m_DeltaScore = 0;
				// Clamp to 20000..100000: a fresh slot with a threshold of 0 gets 20000, and
				// 150000 becomes 100000.
				m_Players [i].m_NextLife = (uint)Mathf.Clamp (m_Players [i].m_NextLife, 20000, 100000);
			}
		}
		
		// 4 is one past the last player index, so GetPlayerEliminated reports no player until
		// PlayerGameOver sets it.
		m_LastEliminated = 4;
		
		// The round number is kept in freakout and challenge mode so their progression carries
		// over.
		if (!CheckOption (GameplayOptions.FREAKOUT)) {
			if (m_ChallengeMode == null) {
				SetRoundNumber (0);
			}
		}
		
		m_GameOverPlayers = 0;
		// Counts humans only; PlayerGameOver decrements it for humans and returns to the start
		// screen at zero. The subtraction is unsigned, so m_NumAi must not exceed m_NumPlayers.
		m_PlayerAlive = m_NumPlayers - m_NumAi;
		
		HideUiMessage ();
		
		
		// Tells the freakout player what this round needs, chosen by mode and m_ScoreTarget.
		if (CheckOption (ZGameStateManager.GameplayOptions.FREAKOUT)) {
			GameMode mode = ZGameStateManager.m_InstanceRef.GetGameMode ();
			if (mode == GameMode.BATTLE) {
				DisplayUiMessage ("Survive to advance to the next round");
			} else if (mode == GameMode.PAINT) {
                DisplayUiMessage("Finish the pattern to advance to the next round");
            } else if (mode == GameMode.GOAL_CAPTURE){
                  DisplayUiMessage("Capture " + m_ScoreTarget + " goals to advance to the next round.");
                  
			} else {
				DisplayUiMessage (m_ScoreTarget + " points required to advance to next round.");
			}
		}
		
		if (m_GameMode == GameMode.PAINT || m_GameMode == GameMode.TILE_RACE) {
			if (m_Paint) {
				m_Paint.OnReset ();
			}
		}
		
		SetTimeScale (1.0f);
		SetBulletTime (false);
		m_GoalsFilled = 0;
		
		// Players are looked up by tag on every call, so the slots always point at the current
		// scene's objects.
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		
		for (int i = 0; i < players.Length; ++i) {
			ZPlayerStateBehaviour pState = players [i].GetComponent<ZPlayerStateBehaviour> ();
			uint id = 0;
			
			if (pState) {
				pState.Init ();
				// A negative id is only logged; that object gets no slot and no lives.
				if (pState.m_PlayerId < 0) {
					Debug.Log ("m_PlayerID :: " + pState.m_PlayerId);
				} else {
					// In TWO_FROG the slot comes from m_TwoFrogId rather than m_PlayerId.
					if (m_GameMode != GameMode.TWO_FROG) {
						id = (uint)pState.m_PlayerId;
					} else {
						id = (uint)pState.m_TwoFrogId;
						Debug.Log ("ID :: " + id);
					}
					if (CheckOption (GameplayOptions.MULTIPLAYER)) {
						DisableOption (GameplayOptions.BULLETTIME);
					} else {
						DisableOption (GameplayOptions.BULLETTIME);
					}
					
					
					
					// InitializePlayer must come first: AddPlayer writes lives into the slot that
					// InitializePlayer may have just created.
					InitializePlayer (id, players [i]);
					AddPlayer ((int)id );
				}
			}
		}
		
		
		if (m_GameMode == ZGameStateManager.GameMode.TILE_CAPTURE || m_GameMode == ZGameStateManager.GameMode.TILE_RACE) {
			foreach (ZCoopTileBehaviour tile in m_CoopTiles) {
				tile.OnEnableTileMaterialsEvent ();
			}
		}
		
		// Paths advance for every mode except BATTLE and PAINT, and not on the menu level or when
		// no path manager is registered.
		if (m_GameMode != ZGameStateManager.GameMode.BATTLE && m_GameMode != ZGameStateManager.GameMode.PAINT && ZGameStateManager.m_InstanceRef.GetLevelType () != (uint)LevelType.MENU && m_PathManager != null) {
			m_PathManager.OnNextRound ();
		}
		
		ResetStats ();
		ResetScoreTarget ();
		
		// MENU holds until ExitStartScreen switches to GAME.
		SetGameState (GameState.MENU);
	} //Start the game
	
	/// <summary>
	/// Creates the slot on first use. Time is kept in freakout so seconds banked by AddTimeToPlayer
	/// carry over between rounds.
	/// </summary>
	public void InitializePlayer (uint id, GameObject player)
	{
		if (m_Players [id] == null) {
			m_Players [id] = new ZGamePlayerState ();
		}
		m_Players [id].m_PlayerObject = player;
		m_Players [id].m_DeltaScore = 0;
		if (!CheckOption (GameplayOptions.FREAKOUT)) {
			m_Players [id].m_Time = 0.0f;
		}
	} //Initialize player 
	
	
	public void ResetTotalRounds ()
	{
		m_TotalRounds = 0;
	} //Reset round number
	
	/// <summary>
	/// Restarts the session without reloading the scene: paint and race setups reset, every
	/// listener and goal gets OnRestartGameEvent, tile-capture tiles reset, life thresholds drop to
	/// 20000, and RestartReset then zeroes scores and refills lives; in freakout scores are also
	/// cleared in the loop here.
	/// </summary>
	public void ResetGame ()
	{
		Debug.Log("********ResetGame!");
		
		if (m_GameMode == GameMode.PAINT || m_GameMode == GameMode.TILE_RACE) {
			// Requires a paint setup registered through RegisterPaintPattern in these modes, as it
			// is used without a check.
			m_Paint.OnReset ();
		}
		

		
		foreach (ZIGameStateListener listener in m_Listeners) {
			listener.OnRestartGameEvent ();
		}
		
		foreach (ZIGameStateListener listener in m_Goals) {
			listener.OnRestartGameEvent ();
		}
		
		if (m_GameMode == ZGameStateManager.GameMode.TILE_CAPTURE) {
			foreach (ZCoopTileBehaviour tile in m_CoopTiles) {
				tile.OnRestartGameEvent ();
			}
		}
		
		for (int i = 0; i < m_Players.Length; ++i) {
			if (m_Players [i] != null) {
				m_Players [i].m_DeltaScore = 0;
				m_Players [i].m_NextLife = 20000;
				if (CheckOption (ZGameStateManager.GameplayOptions.FREAKOUT)) {
					ResetScore (i);
				}
			}
		}
		if (!CheckOption (GameplayOptions.FREAKOUT)) {
			if (m_ChallengeMode == null) {
				SetRoundNumber (0);
			}
		}
		m_LocalHighScore = 0;
		m_MostGoals = 0;
		m_GoalsFilled = 0;
		
		RestartReset ();
	} // Reset game
	
	/// <summary>
	/// Locks every tile this player owns and hands them to a new ZTileUnlockBehaviour on the player
	/// object. Tile material ids are the player index plus one, so player 0 owns tiles with id 1.
	/// </summary>
	public void GameLockTiles (int player)
	{
		ZPlayerStateBehaviour pState = m_Players [player].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
		if (pState) {
			ZAudioManager.m_InstanceRef.PlayPlayerSoundEffect (ZAudioManager.ZSoundEffect.SE_LockTiles, pState.m_PlayerAudio);
		}
		
		Queue<ZCoopTileBehaviour> tiles = new Queue<ZCoopTileBehaviour> ();
		foreach (ZCoopTileBehaviour tile in m_CoopTiles) {
			if (tile.m_CurrentMaterialId == (uint)(player + 1)) {
				tile.LockTile (); // Lock tile
				tiles.Enqueue (tile); // place on queue
			}
		}
		
		// An existing unlocker is destroyed and replaced, so locking again restarts the unlock
		// sequence with the newly locked set instead of running two at once.
		ZTileUnlockBehaviour unlocker = m_Players [player].m_PlayerObject.GetComponent<ZTileUnlockBehaviour> ();
		
		// destory unlock tile if already running otherwise start the coroutine
		if (unlocker) {
			GameObject.Destroy (unlocker);
		} 
		
		unlocker = m_Players [player].m_PlayerObject.AddComponent<ZTileUnlockBehaviour> ();
		unlocker.m_Player = m_Players [player].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
		// The component gets its own copy of the queue.
		unlocker.m_Tiles = new Queue<ZCoopTileBehaviour> (tiles);
	} // Lock tiles
	
	// respawn players
	public void ResetPlayers ()
	{
		// Every filled slot's object must carry a ZPlayerStateBehaviour, since the result is used
		// without a check.
		for (int i = 0; i < m_Players.Length; ++i) {
			if (m_Players [i] != null && m_Players [i].m_PlayerObject != null) {
				ZPlayerStateBehaviour state = m_Players [i].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
				state.PlayDeathAnim ();
			}
		}
	} //Reset Player Stats
	
	/// <summary>
	/// Takes one life from playerId, then sends every other player whose m_TwoFrogId differs into
	/// its death volume, so in two-frog play losing one frog takes the partner down too. Players
	/// already dying are skipped so their death isn't triggered twice.
	/// </summary>
	public void KillPlayers (uint playerId)
	{
		m_InstanceRef.AddLifeCount ((int)playerId, -1);
		for (int i = 0; i < m_Players.Length; ++i) {
			if (m_Players [i] != null && m_Players [i].m_PlayerObject != null) {
				ZPlayerStateBehaviour state = m_Players [i].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
				if (state && state.m_TwoFrogId != playerId) {
					if (!state.m_Dying) {
						state.OnEnterDeathVolume (m_Players [i].m_PlayerObject);
					}
				}
			}
		}
	} // Kill player after death
	
	/// <summary>
	/// Returns true as soon as any player's trace of length 0.75 along dir hits a blocking volume;
	/// start is a local copy, so passing it by ref doesn't move the player.
	/// </summary>
	public bool BlockingTraceAll (Vector3 dir)
	{
		for (int i = 0; i < m_Players.Length; ++i) {
			if (m_Players [i] != null && m_Players [i].m_PlayerObject != null) {
				Vector3 start = m_Players [i].m_PlayerObject.transform.position;
				if (ZTraceWorld.TraceBlockingVolume (ref start, ref dir, 0.75f)) {
					return true;
				}
			}
		}
		return false;
	} // trace for blocking volumes
	
	public void RespawnPlayer (uint id)
	{
		if (m_Players [id] != null && m_Players [id].m_PlayerObject != null) {
			ZPlayerStateBehaviour state = m_Players [id].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
			state.OnRespawn ();
		}
	} // Respawn player
	
	/// <summary>
	/// Copies the style prefab's colours onto the live player's meshes, matching the two
	/// ZMeshSwapAnimationBehaviour components by mesh and material index, so the live model needs
	/// the same layout as the prefab. Without either component it tints the view model's skinned
	/// renderers white instead.
	/// </summary>
	public void ResetToMeshColor (uint id)
	{
		GameObject player = m_Players [id].m_PlayerObject;
		if (player) {
			ZMeshSwapAnimationBehaviour frogMesh = GetFrogMesh (id).GetComponent<ZMeshSwapAnimationBehaviour> ();
			ZMeshSwapAnimationBehaviour controller = player.GetComponentInChildren<ZMeshSwapAnimationBehaviour> ();
			if (frogMesh && controller) {
				for (int i = 0; i < controller.m_Meshes.Length; ++i) {
					for (int j = 0; j < controller.m_Meshes[i].renderer.materials.Length; ++j) {
						controller.m_Meshes [i].renderer.materials [j].SetColor ("_Color", frogMesh.m_Meshes [i].renderer.materials [j].GetColor ("_Color"));
					}
				}
			} else {
				ZInputControllerBehaviour input = m_Players [id].m_PlayerObject.GetComponent<ZInputControllerBehaviour> ();
				if (input && input.m_ViewModel) {
					SkinnedMeshRenderer[] renderers = input.m_ViewModel.GetComponentsInChildren<SkinnedMeshRenderer> ();
					for (int i = 0; i < renderers.Length; ++i) {
						renderers [i].material.SetColor ("_Color", Color.white);
					}
				}
			}
		}
	} // Reset to normal
	
	/// <summary>
	/// Used on PAINT and TRON levels: the first material of each mesh takes the registered player
	/// colour and the rest turn black; nothing changes when either mesh-swap component is missing.
	/// </summary>
	public void ResetToPlayerColor (uint id)
	{
		GameObject player = m_Players [id].m_PlayerObject;
		if (player) {
			ZMeshSwapAnimationBehaviour frogMesh = GetFrogMesh (id).GetComponent<ZMeshSwapAnimationBehaviour> ();
			ZMeshSwapAnimationBehaviour controller = player.GetComponentInChildren<ZMeshSwapAnimationBehaviour> ();
			if (frogMesh && controller) {
				for (int i = 0; i < controller.m_Meshes.Length; ++i) {
					for (int j = 0; j < controller.m_Meshes[i].renderer.materials.Length; ++j) {
						if (j == 0) {
							controller.m_Meshes [i].renderer.materials [j].SetColor ("_Color", GetPlayerColor (id));
						} else {
							
							controller.m_Meshes [i].renderer.materials [j].SetColor ("_Color", Color.black);
						}
					}
				}
			}
		}
	} // Reset to player color
	
	/// <summary>
	/// A toggle: an existing colour loop is removed and the level's normal colours restored;
	/// otherwise an inverted cycling loop over all three channels at speed 2 is added, so two calls
	/// return to the original look.
	/// </summary>
	public void InvertPlayerColor (uint id)
	{
		ZColorLoop loop = m_Players [id].m_PlayerObject.GetComponent<ZColorLoop> ();
		if (loop != null) {
			if ((GetLevelType () != (uint)LevelType.PAINT) && (GetLevelType () != (uint)LevelType.TRON)) {
				ResetToMeshColor (id);
			} else {
				ResetToPlayerColor (id);
			}
			GameObject.Destroy (loop);
		} else {
			loop = m_Players [id].m_PlayerObject.AddComponent<ZColorLoop> ();
			loop.m_MatColor = "_Color";
			loop.m_BaseColor = m_PlayerColors [id];
			loop.m_CycleB = loop.m_CycleG = loop.m_CycleR = true;
			loop.m_Invert = true;
			loop.m_Speed = 2.0f;
		}
	} // invert player color
	
	/// <summary>
	/// Controls and colour flip together, so the colour loop marks inverted input; a second call
	/// undoes both.
	/// </summary>
	public void InvertPlayerController (uint id)
	{
		if (m_Players [id] != null && m_Players [id].m_PlayerObject != null) {
			ZInputControllerBehaviour input = m_Players [id].m_PlayerObject.GetComponent<ZInputControllerBehaviour> ();
			input.InvertControls ();
			InvertPlayerColor (id);
		}
	} // Inver buttons
	
	public void ActivateFrogSteal (uint id, bool activate)
	{
		if (m_Players [id] != null && m_Players [id].m_PlayerObject != null) {
			ZFrogSteal frog = m_Players [id].m_PlayerObject.GetComponentInChildren<ZFrogSteal> ();
			frog.StealActivate (activate);
		}
	} // Steal frogs
	
	/// <summary>
	/// Uses the same owner rule as GameLockTiles (material id equals player plus one) and leaves
	/// the unlock component alone.
	/// </summary>
	public void GameUnLockTiles (int player)
	{
		foreach (ZCoopTileBehaviour tile in m_CoopTiles) {
			if (tile.m_CurrentMaterialId == (uint)(player + 1)) {
				tile.UnLockTile ();
			}
		}
	} // unlock tiles
	
	/// <summary>
	/// One entry per player 0..m_NumPlayers-1, and every such slot must be filled; a player object
	/// without ZPlayerStateBehaviour reads 0.
	/// </summary>
	public uint[] GetGoals ()
	{
		uint[] goals = new uint[m_NumPlayers];
		for (uint i = 0; i < m_NumPlayers; ++i) {
			
			ZPlayerStateBehaviour player = m_Players [i].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
			if (player) {
				goals [i] = player.GetGoalCount ();
			}
		}
		return goals;
	} // Freakout goals
	
	public uint[] GetLocalHighScore ()
	{
		uint[] scores = new uint[m_NumPlayers];
		
		// Two-frog play shares one score in slot 0, so the other entries stay 0.
		if (m_GameMode == GameMode.TWO_FROG) {
			scores [0] = m_Players [0].m_Score;				
		} else {
			for (int i = 0; i < m_NumPlayers; ++i) {
				scores [i] = m_Players [i].m_Score;
			}
		}
		return scores;
	} // Get Local High Score
	
	//main ingame menu
	public bool IsGameMenuOpen ()
	{
		return GetGameState () == GameState.MENU || GetGameState () == GameState.OPTIONS;
	} // Is the game menu open
	
	public void SetPlayerColors (Color[] playerColors)
	{
		m_PlayerColors = playerColors;
	} // Set player colors
	
	public Color GetPlayerColor (uint playerId)
	{
		return m_PlayerColors [playerId];
	} // Return player color
	
	/// <summary>
	/// Freakout: player 0 running out ends the run and any other id moves on to the next round.
	/// Otherwise BATTLE gives every other player 1 point, a human loss lowers m_PlayerAlive and
	/// returns to the start screen once no humans remain, and the eliminated player is respawned
	/// and then deactivated after 1 second.
	/// </summary>
	public void PlayerGameOver (uint playerId)
	{
		m_LastEliminated = playerId;
		
		if (CheckOption (GameplayOptions.FREAKOUT)) {
			if ( playerId == 0 ) {
				FreakoutEnd ();
			} else {
				EnterNextRound ();
			}
		} else {
			if ( GetGameMode() == GameMode.BATTLE ) {
					ChangeUiFontColor( GetPlayerColor( playerId ) );
					
					for (uint i = 0; i < m_NumPlayers; ++i) {
						if (i != playerId) {
							AddToScore (1, i);
						}
					}
				
		}

			// AI players don't count toward m_PlayerAlive, so the game only ends early when every
			// human is out.
			if ( !ZMobileInputManager.m_InstanceRef.IsAi( playerId ) ) {
				m_PlayerAlive--;
				if ( m_PlayerAlive <= 0 ) {
					EnterStartScreen ();
					return;
				}
			}
			
			m_GameOverPlayers++;   		
			
			ZPlayerStateBehaviour state = m_Players[ playerId ].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
			if ( state ) {
				state.InstantRespawn();
				ZDelayedEvent.CreateDelayedEvent( m_Players[ playerId ].m_PlayerObject, new DelayedEvent.PlayerEvent( state.DeactivatePlayer ), 1.0f, false );
			}
			
			// Ends the game when every player is out, or in BATTLE when one survivor remains: with
			// 4 players the third elimination makes m_GameOverPlayers 3, which meets 4 − 1. Active
			// survivors set the UI colour, and player 0 surviving BATTLE against 3 AI unlocks
			// award 11.
			if ( m_GameOverPlayers >= m_NumPlayers || (GetGameMode() == GameMode.BATTLE && m_GameOverPlayers >= m_NumPlayers - 1)) {
				for (int i = 0; i < m_Players.Length; ++i) {
					if (m_Players[i] != null && m_Players[i].m_PlayerObject && m_Players[i].m_PlayerObject.active ) {
						state = m_Players[i].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
						if (state) {
							ChangeUiFontColor(m_PlayerColors[state.m_PlayerId]);
							if (GetGameMode() == GameMode.BATTLE && GetNumAi() == 3 && state.m_PlayerId == 0) {
								ZAwardManager.UnlockAward(11);
							}
						}
					}
				}
				EnterStartScreen();
			} else if ( GetGameMode() == GameMode.BATTLE ) {
				EnterNextRound();
			}
		}
	} // Player game over
	
	/// <summary>
	/// Shows the end of a game: reports the paint achievement when the round number has reached the
	/// pattern count, freezes time, fades, shows stats after a 1-second delay and sends
	/// OnGameEndEvent; DelayedEnterStartScreen does the matching restore.
	/// </summary>
	public void EnterStartScreen ()
	{
		if ( GetGameMode() == GameMode.PAINT && m_InstanceRef.GetRoundNumber() >= m_InstanceRef.GetTotalPaintPatterns()) {
			GameCenterBinding.reportAchievement("Game_Artist", 100f);
				}
		

		
		//GamplayOptions dont have to reset back to defaults
		SetTimeScale(0.0f);
		
		Fade( 2.0f, -1.0f, 0.5f);
		

		
		if( m_Stats )
		{
			ZDelayedEvent.CreateDelayedEvent(m_Stats.gameObject, new DelayedEvent.PlayerEvent(m_Stats.OnRoundEnd), 1.0f, false, 1.0f);
		}
		

		
		foreach( ZIGameStateListener listener in m_Listeners ) {
			listener.OnGameEndEvent();
		}
	} // Enter start screen

	/// <summary>
	/// Follow-up to EnterStartScreen: unfreezes time, fades in, runs StartGame, sends
	/// OnStartScreenEnter, runs ResetGame, then reactivates every player object, restarts it and
	/// refills its lives.
	/// </summary>
	public void DelayedEnterStartScreen()
	{
		SetTimeScale(1.0f);
		Fade(0.5f, 1.0f, 1.0f, 1.0f);
		
		
		StartGame();
		
		foreach( ZIGameStateListener listener in m_Listeners ) {
			listener.OnStartScreenEnter();
		}

		
		ResetGame();

		
		m_GameOverPlayers = 0;
		// Rounds are zeroed here whatever the options, freakout included, so the next run starts
		// from round 0.
		SetRoundNumber(0);
		ResetTotalRounds();
		for( int i = 0; i < m_Players.Length; ++i ) {
			if( m_Players[i] != null && m_Players[i].m_PlayerObject ) {
				if( !m_Players[i].m_PlayerObject.active ) {
					m_Players[i].m_PlayerObject.SetActiveRecursively( true );
				}
				
				ZPlayerStateBehaviour state = m_Players[i].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
				if( state ) {
					state.OnRestartGame();
				}
				m_Players[i].m_Lives = m_MaxLives;
			}
		}
	} // Delayed enter start screen
	
	
	/// <summary>
	/// Only slots below m_NumPlayers that have a player object are reset.
	/// </summary>
	public void RestartReset ()
	{
		m_GameOverPlayers = 0;
		if (!CheckOption (GameplayOptions.FREAKOUT)) {
			SetRoundNumber (0);
		}
		for ( uint i = 0; i < m_NumPlayers; ++i	) {
			if ( m_Players[ i ] != null && m_Players[ i ].m_PlayerObject ) {
				m_Players[ i ].m_Score = 0;
				m_Players[ i ].m_Lives = m_MaxLives;
			}
		}
	} // Restart game
	
	/// <summary>
	/// Starts play from the start screen: fade, hide the message, send OnStartGameEvent, then
	/// switch to GAME.
	/// </summary>
	public void ExitStartScreen ()
	{
		Fade (1.0f, 1.0f, 1.0f);
		m_InstanceRef.HideUiMessage();
        
		foreach( ZIGameStateListener listener in m_Listeners ) {
			listener.OnStartGameEvent();
		}
		
		m_InstanceRef.SetGameState( GameState.GAME );
	} // Exit start screen
	
	/// <summary>
	/// First half of a round change: pause state, fade, freeze time, advance both round counters,
	/// then decide whether the session ends here; DelayedNextRound resumes play.
	/// </summary>
	public void EnterNextRound ()
	{
		SetGameState (GameState.MENU);
		Fade (1.5f, -1.0f, 0.5f);
		SetTimeScale (0.0f);
		
		m_GoalsFilled = 0;
		m_LevelRound++;
		m_TotalRounds++;
		
		// In freakout, reaching 50 total rounds clears the count and returns to the start screen.
		if (m_TotalRounds >= m_FreakoutMaxRounds && CheckOption (GameplayOptions.FREAKOUT)) {
			ResetTotalRounds ();
			EnterStartScreen ();
			return;
		}
		
		// PAINT ends after its last pattern, TILE_RACE rounds never wrap, TWO_FROG wraps from 3 to
		// 0 and other modes from 5 to 0: round 4 becomes 5 and is reset to 0.
		if (m_GameMode == GameMode.PAINT) {
			if (m_Paint && m_LevelRound >= m_Paint.GetMaxPatterns ()) {
				EnterStartScreen ();
				return;
			}
		} else if (m_GameMode != GameMode.TILE_RACE) {
			if (m_GameMode == GameMode.TWO_FROG) {
				if (m_LevelRound >= 3) {
					SetRoundNumber (0);
				}
			} else {
				if (m_LevelRound >= 5) {
					SetRoundNumber (0);
				}
			}
		}
		
		foreach (ZIGameStateListener listener in m_Listeners) {
			listener.OnRoundEndEvent ();
		}
	} // Next round
	
	/// <summary>
	/// Banks the seconds left on the death timer into the player's time, which freakout keeps
	/// across rounds (see InitializePlayer).
	/// </summary>
	public void AddTimeToPlayer(uint playerId)
	{
		if(m_Players != null) {
			m_Players[playerId].m_Time += GetTimeRemainingDeathTimer();
		}
	} // Add time to player
	
	/// <summary>
	/// Second half of a round change: unfreezes time and fades in. Freakout chooses between loading
	/// another random round and ending; otherwise the round restarts in place, resetting the timer,
	/// paint, tiles, paths, players, listeners and goals in that order.
	/// </summary>
	public void DelayedNextRound ()
	{
		SetTimeScale (1.0f);
		Fade (0.5f, 1.0f, 1.0f, 1.0f);
		
		if (CheckOption (GameplayOptions.FREAKOUT)) {
			if (m_GameMode == ZGameStateManager.GameMode.BATTLE) {
				AddTimeToPlayer (0);
				FreakoutNextRound ();
			} else {
				// Outside BATTLE the run goes on only if player 0 met the target, except PAINT
				// which always goes on: with a target of 2500 in LADY_FROG, a score of 2400 ends
				// the run.
				if (m_Players [0].m_Score < m_ScoreTarget) {
					if (m_GameMode == GameMode.PAINT) {
						AddTimeToPlayer (0);
						FreakoutNextRound ();
					} else {
						FreakoutEnd ();
					}
				} else {
					AddTimeToPlayer (0);
					FreakoutNextRound ();
				}
			}
		} else {
			if (m_NumPlayers == 1) {
				// Goes through the setter, so a round time of 0 would run its timeout handling
				// instead of just storing the value.
				SetTimeRemainingDeathTimer ((float)m_RoundTime);
			}
			
			if (m_GameMode == GameMode.PAINT) {
				m_Paint.OnNextRound ();
			}
			
			if (m_GameMode == ZGameStateManager.GameMode.TILE_CAPTURE) {
				foreach (ZCoopTileBehaviour tile in m_CoopTiles) {
					tile.OnRestartGameEvent ();
				}
			}
			
			if (m_GameMode != GameMode.BATTLE && m_GameMode != GameMode.PAINT && (uint)LevelType.MENU != GetLevelType ()  ) {
				m_PathManager.OnNextRound ();
			}
			
			for (int i = 0; i < m_Players.Length; ++i) {
				if (m_Players [i] != null && m_Players [i].m_PlayerObject) {
					ZPlayerStateBehaviour state = m_Players [i].m_PlayerObject.GetComponent<ZPlayerStateBehaviour> ();
					state.OnRestartRound ();
				}
			}
			
			foreach (ZIGameStateListener listener in m_Listeners) {
				listener.OnStartRoundEvent ();
			}
			
			foreach (ZIGameStateListener listener in m_Goals) {
				listener.OnStartRoundEvent ();
			}
			
			// BATTLE restores full lives only for players still active.
			if (m_GameMode == GameMode.BATTLE) {
				for (int i = 0; i < m_NumPlayers; ++i) {
					if (m_Players [i] != null && m_Players [i].m_PlayerObject != null && m_Players [i].m_PlayerObject.active) {
						m_Players [i].m_Lives = m_MaxLives;
					}
				}
			}
		}
	} // New round
	
	// next movie in the cycle
	private string GetFroggerMovie ()
	{
		// Returns the current entry and then advances, wrapping after the last: with 12 movies,
		// index 11 is returned and the counter goes back to 0.
		int movie = m_currentMovie;
		m_currentMovie++;
		if (m_currentMovie >= m_Movies.Length) {
			m_currentMovie = 0;
		}
		return m_Movies [movie];
	} // Get movie
	
	// add player to information
	public void AddPlayer (int ControllerIndex)
	{
		
		// The slot must exist; StartGame calls InitializePlayer before this.
		m_Players[ControllerIndex].m_Lives = m_MaxLives;
	}//Add player
	
	//set speed
	 public void SetTimeScale(float ts) {
		// Subscribers are notified after the store so they read the new value; EnterNextRound and
		// EnterStartScreen set 0 to freeze play and the Delayed methods set 1.
		m_TimeScale = ts;
		if (null != m_TimeScaleObjects) { 
		     m_TimeScaleObjects();
		 }
	}
	
	//return speed
	 public float GetTimeScale() {
		return m_TimeScale;
	}

	//Increases score
	public void AddToScore (uint u, uint PlayerIndex)
	{
		// DEBUG mode never changes scores.
		if (m_GameMode == GameMode.DEBUG) {
			return;
		}
		
		m_Players[ PlayerIndex ].m_Score += u;
		m_Players[ PlayerIndex ].m_DeltaScore += u;
		
		GameObject extraLife = null;
		// Extra lives use points gained since the last one, and the threshold grows by 10000 each
		// time up to 100000. Example: with a threshold of 20000, a delta reaching 20500 resets to
		// 0 (the extra 500 isn't kept), the threshold becomes 30000, and a life is added if the
		// player has fewer than 9.
		if( m_Players[ PlayerIndex ].m_DeltaScore >= m_Players[ PlayerIndex ].m_NextLife ) {
			m_Players[ PlayerIndex ].m_DeltaScore = 0;
			m_Players[ PlayerIndex ].m_NextLife = (uint)Mathf.Clamp((int)m_Players[ PlayerIndex ].m_NextLife + 10000, 20000, 100000);
			if( m_Players[ PlayerIndex ].m_Lives < 9 ) {
				// Two-frog players share progress, so slots 0 and 1 both gain a life.
				if( m_GameMode == GameMode.TWO_FROG) {
					AddLifeCount(0, 1);
					AddLifeCount(1, 1);
				} else {
					AddLifeCount((int)PlayerIndex, 1);
				}
				ZPlayerStateBehaviour state = m_Players[PlayerIndex].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
				state.OnSpawnExtraLifeParticle();
			}
		}
		


		// Only one target check runs: freakout compares total score, TILE_RACE compares points
		// since the last extra life, and challenge mode checks its own target.
		if (CheckOption(GameplayOptions.FREAKOUT))
		{
            if (m_ScoreTarget > 0 && m_Players[PlayerIndex].m_Score >= m_ScoreTarget)
            {
				EnterNextRound ();
			}
		}
		else if (m_GameMode == ZGameStateManager.GameMode.TILE_RACE)
		{
			if(m_Players[PlayerIndex].m_DeltaScore >= m_ScoreTarget){
				EnterNextRound();
			}
		}
		else if(m_ChallengeMode != null)
		{
			m_ChallengeMode.CheckScoreTarget((uint)m_ScoreTarget, m_Players[PlayerIndex].m_Score);
		}
		
		if ( extraLife ) {
			extraLife.transform.position = m_Players[ PlayerIndex ].m_PlayerObject.transform.position;
			ZDespawn despawner = extraLife.AddComponent<ZDespawn>();
			despawner.m_Despawn = 1.0f;
			for( int i = 0; i < extraLife.transform.childCount; ++i ) {
				Transform child = extraLife.transform.GetChild( i );
				ParticleAnimator animator = child.gameObject.GetComponent<ParticleAnimator>();
				Color[] cycle = new Color[ animator.colorAnimation.Length ];
				for( int j = 0; j < animator.colorAnimation.Length; ++j ) {
					cycle[ j ] = animator.colorAnimation[ j ] * GetPlayerColor( PlayerIndex );
				}
				animator.colorAnimation = cycle;
				if( child.name == "ScoreParticle" ) { 
					ParticleEmitter emitter = child.gameObject.GetComponent<ParticleEmitter>();
					despawner.m_Despawn = emitter.maxEnergy;
				}
			}
		}
		
		// The local best, the overall best and the profile's best score are each raised when
		// beaten; the profile value reaches disk only on the next savePlayerData.
		if( m_Players[ PlayerIndex ].m_Score > m_LocalHighScore ) {
			m_LocalHighScore = m_Players[ PlayerIndex ].m_Score;
		}
		
		if( m_Players[ PlayerIndex ].m_Score > m_HighScore ) {
			m_HighScore = m_Players[ PlayerIndex ].m_Score;
		}
		
		if( m_Players[ PlayerIndex ].m_Score > m_ProfileData.ach_score ) {
			m_ProfileData.ach_score = (int)m_Players[ PlayerIndex ].m_Score;
		}
	} //Add point
	
	public void SubtractFromScore (uint u, uint PlayerIndex)
	{
		if (m_GameMode == GameMode.DEBUG) {
			return;
		}
		
		// The score is unsigned, so the amount taken is capped at the current score: 60 minus 100
		// leaves 0.
		m_Players[ PlayerIndex ].m_Score -= u < m_Players[ PlayerIndex ].m_Score ? u : m_Players[ PlayerIndex ].m_Score;
		if( m_Players[ PlayerIndex ].m_Score > m_HighScore ) {
			m_HighScore = m_Players[ PlayerIndex ].m_Score;
		}
	} //Remove point
	
	/// <summary>
	/// Player numbers here are tile owner ids starting at 1, with 0 meaning no owner: ScoreTile(2,
	/// 1) gives player index 1 100 points and takes 100 from index 0. Only TILE_CAPTURE and PAINT
	/// score.
	/// </summary>
	public void ScoreTile( uint PlayerToScore, uint PlayerToDecrement ) {
		if( m_GameMode == GameMode.TILE_CAPTURE || m_GameMode == ZGameStateManager.GameMode.PAINT) {
			AddToScore( 100, PlayerToScore - 1);
			if( PlayerToDecrement > 0) {
				SubtractFromScore( 100, PlayerToDecrement - 1 );
			}
		}
	} // Score tile
	
	//Bullet time
	public bool GetBulletTime() {
		return m_IsBulletTime;
	}
	
	public void SetBulletTime( bool state ) {
		m_IsBulletTime = state;
	}
	
	public void ResetScore(int PlayerIndex)
	{
		if(m_Players[ PlayerIndex ] != null) {
			m_Players[PlayerIndex].m_Score = 0;
		}
	} //Reset 
	
	public uint GetScore(int PlayerIndex)
	{
		if( m_Players[ PlayerIndex ] != null) {
			return m_Players[PlayerIndex].m_Score;
		}
		return 0;
	} //Return score
	
	/// <summary>
	/// Negative amounts work by unsigned wraparound: -1 cast to uint added to 3 lives gives 2. The
	/// zero check stops a loss at 0 lives from wrapping to a huge count.
	/// </summary>
	public void AddLifeCount(int PlayerIndex, int LifeAmount)
	{
		if(m_Players[ PlayerIndex ] != null) {
			if( m_Players[ PlayerIndex ].m_Lives == 0 && LifeAmount < 0) {
				return;
			}
			m_Players[ PlayerIndex ].m_Lives += (uint)LifeAmount;
		}
	} //Add life
	
	public void SetLifeCount(int PlayerIndex, int PlayerLives)
	{
		if(m_Players[ PlayerIndex ] != null) {
			m_Players[PlayerIndex].m_Lives = (uint)PlayerLives;
		}
	} //Set life count
	
	public int GetLifeCount(int PlayerIndex)
	{
		if(m_Players[ PlayerIndex ] != null) {
			return (int)m_Players[PlayerIndex].m_Lives;
		}
		return 0;
	} //get life count
	
	public uint GetHighScore()
	{
		return m_HighScore;
	} //Return High score
	
	public uint GetTotalGoals()
	{
		return m_TotalGoals;
	} //Return goals
	
	public uint GetTotalRounds()
	{
		return (uint)m_TotalRounds;
	} // Number of rounds
	
	/// <summary>
	/// Counts a goal toward m_GoalsFilled with no points and no round check; tile capture still
	/// locks the player's tiles.
	/// </summary>
	public void RefillGoal( int player ) {
		if( m_GameMode == ZGameStateManager.GameMode.TILE_CAPTURE ) {
			GameLockTiles( player );
		}
		m_GoalsFilled++;
	} // Refill goal event
	
	/// <summary>
	/// Gives 500 points outside BATTLE, counts the goal and may end the round: freakout ends it
	/// once filled goals reach m_ScoreTarget, and any mode ends it once every registered goal is
	/// filled.
	/// </summary>
	public void FillGoal( int player )
	{
		Debug.Log("Total goals " + m_TotalGoals);
		// Lock the tiles the player has captured.
		if( m_GameMode == ZGameStateManager.GameMode.TILE_CAPTURE ) {
			GameLockTiles( player );
		}
		if (m_GameMode != ZGameStateManager.GameMode.BATTLE) {
			AddToScore( 500, (uint)player );
		}
		m_GoalsFilled++;
		
		// increment tiles and broadcast, restart on any player filling all goals
		if (CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT)) {
			if ((uint)m_ScoreTarget <= m_GoalsFilled)  {
				EnterNextRound ();
			} 
		}
		
		ZPlayerStateBehaviour state = m_Players[player].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
		
		if (state && state.GetGoalCount () > m_MostGoals) {
			m_MostGoals = state.GetGoalCount();
		}
		
		Debug.Log("Goals Filled " + m_GoalsFilled);
		// TWO_FROG ends one goal early, so with 5 goals the round ends at 4; BATTLE refills its
		// goals instead of ending the round.
		if( m_GoalsFilled == m_TotalGoals || (m_GameMode == GameMode.TWO_FROG && m_GoalsFilled == m_TotalGoals - 1)) {
			if (m_GameMode == GameMode.BATTLE) { // no Freakout BR
				ResetGoalsFilled(); 
			} else {
				EnterNextRound();
			}
		}
	} //Fill goal event
	
	public uint GetMostGoals() {
		return m_MostGoals;
	} // Most goals
	
	public uint GetPlayerGoals(uint playerId) {
		if( m_Players[ playerId ] != null && m_Players[ playerId ].m_PlayerObject != null) {
			ZPlayerStateBehaviour playerState = m_Players[ playerId ].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
			if( playerState ) {
				return playerState.GetGoalCount();
			}
		}
		return 0;
	} // Get player goal's
	
	public uint GetLocalHighScoreNumber()
	{
		return m_LocalHighScore;
	} // Local high score
	
	public uint GetGoalsFilled()
	{
		return m_GoalsFilled;
	} // Goals filled
	
	//Resets every goals. Used for battle royale
	public void ResetGoalsFilled()
	{
		foreach (ZIGameStateListener listener in m_Goals) {
			listener.OnRestartGameEvent ();
		}
		m_GoalsFilled = 0;
	} // reset goals
	
	 /// <summary>
	 /// The total is tied to registrations; EmptyListeners resets both together.
	 /// </summary>
	 public void RegisterGoal (ZIGameStateListener goal)
	{
		m_Goals.Add (goal);
		m_TotalGoals++;
	} // Register goal event
	
	public void SetTestValue(uint u)
	{
		m_TestValue = u;
	} //Test value
	
	public uint GetTestValue()
	{
		return m_TestValue;
	} //Return test value
	

	
	public void SetPlayerPosInViewSpace(float x, float y)
	{
		m_PlayerPosInScreenSpace.x = x;
		m_PlayerPosInScreenSpace.y = y;
	} //Set player
	
	//Set timer
	public void SetTimeRemainingDeathTimer(float t) 
	{
		// A value at or below zero is a timeout: a sound plays, and freakout ends the run in PAINT
		// or when player 0 is below target outside BATTLE, otherwise it moves to the next round.
		// Outside freakout the current player times out and the value isn't stored; after the
		// freakout next-round call it still is.
		if (t <= 0) {
			ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint( ZAudioManager.ZSoundEffect.SE_TimeOut, new Vector3( 0.0f, 0.5f, -14.5f));
			if( CheckOption( ZGameStateManager.GameplayOptions.FREAKOUT ) ) {
				if( m_GameMode == GameMode.PAINT || (m_Players[0].m_Score < m_ScoreTarget && GetGameMode() != GameMode.BATTLE)) {
					FreakoutEnd();
					return;
				} else {
					EnterNextRound();
				}
			} else {			
				ZPlayerStateBehaviour state = m_Players[m_CurrentPlayer].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
				state.OnTimeOut();
				return;
			}
		}
		m_TimeRemainingDeathTimer = t;
	} // Set timer death remaining

	// Return timer 
	public float GetTimeRemainingDeathTimer() {
		return m_TimeRemainingDeathTimer;
	} // Timer
	
	//Return round timer
	public uint GetRoundTime() {
		return m_RoundTime;
	} // Round time
	
	//Setting the round timer
	public void SetRoundTime( uint RoundTime ) {
		// Ignored in freakout so the values set by FreakoutStart and FreakoutInit stay.
		if( !CheckOption(GameplayOptions.FREAKOUT) ) {
			m_RoundTime = RoundTime;
		}
	} // Set 
	
	//return lives
	public uint GetMaxLives()
	{
		return m_MaxLives;
	}  // maximum # of lives
	
	// setting lives
	public void SetMaxLives( uint lifeCount )
	{
		// Ignored in freakout for the same reason as SetRoundTime.
		if( !CheckOption(GameplayOptions.FREAKOUT) ) {
			m_MaxLives = lifeCount;
		}
	} // Setting lives
	
	// setting game mode
	public void SetGameMode(ZGameStateManager.GameMode gameMode) 
	{
		m_GameMode = gameMode;
	} // Setting game mode
	
	// getting game mode
	public ZGameStateManager.GameMode GetGameMode()
	{
		return m_GameMode;
	} // Return game mode
	
	//Set player time
	public void SetPlayerTime(uint id, float time) 
	{
		m_Players[id].m_Time = time;
	} // Set player time
	
	//Get player time
	public float GetPlayerTime(uint id)
	{
		return m_Players[ id ].m_Time;
	} // Get player time
	
	//Set level load
	public void SetLoadingLevel(bool LoadingLevel)
	{
		m_LoadingLevel = LoadingLevel;
	} // set level
	
	//Get level load
	public bool GetLoadingLevel()
	{
		return m_LoadingLevel;
	} // Level
	

	// Set current player state
	public void SetGameState(ZGameStateManager.GameState gameState)
	{
		m_GameState = gameState;
	} // Setting the gamestate
	
	// Get current player state
	public ZGameStateManager.GameState GetGameState()
	{
		return m_GameState;
	} // Return gamestate

	// Sets gameplay Option
	public void EnableOption(ZGameStateManager.GameplayOptions gameOption) {
		// ORs the flag in; the difficulty and level-type bits are untouched.
		m_GameplayOptions = m_GameplayOptions | (uint)gameOption;
	} // Enable gameplay option
	

	// Disables Gameplay option
	public void DisableOption(ZGameStateManager.GameplayOptions gameOption) {
		// OR then XOR clears the bit whether or not it was set: 0x7004 with BULLETTIME (4) becomes
		// 0x7004 and then 0x7000.
		m_GameplayOptions = m_GameplayOptions | (uint)gameOption;
		m_GameplayOptions = m_GameplayOptions ^ (uint)gameOption;
	} // Disable gameplay option
	
	// Checks gameplay Option
	public bool CheckOption(ZGameStateManager.GameplayOptions gameOption) {
		return ( m_GameplayOptions & (uint)gameOption ) != 0 ? true : false;
	} // Check gameplay option
	
	// Set Players
	public void SetNumPlayers(uint players) 
	{
		// More than one player means multiplayer without bullet time; one player, or zero, turns
		// bullet time on and multiplayer off.
		m_NumPlayers = players;
		if (m_NumPlayers > 1) {
			EnableOption( ZGameStateManager.GameplayOptions.MULTIPLAYER);
			DisableOption(ZGameStateManager.GameplayOptions.BULLETTIME);
		} else {
			EnableOption(ZGameStateManager.GameplayOptions.BULLETTIME);
			DisableOption( ZGameStateManager.GameplayOptions.MULTIPLAYER) ;
		}
	} // Set number of players
	
	
	
	// ge t# of players
	public uint GetNumPlayers() 
	{
		return m_NumPlayers;
	} // Get Number of players
	
	// setting # of ai
	public void SetNumAi( uint numAi ) 
	{
		//Cleanly downsizes ai players
		if ( numAi < m_NumAi ) {
			// When the AI count drops, every slot at or above the new count gets its controller
			// set up again: going from 3 to 1 touches slots 3, 2 and 1.
			for( int i = m_Players.Length - 1; i >= 0; --i ) {
				if ( i >= numAi ) {
					ZMobileInputManager.m_InstanceRef.InitializePlayerController( (uint)i );
				}
			}
		}
		m_NumAi = numAi;
	} // Set number of AI players
		
	// Gets # of ai
	public uint GetNumAi() 
	{
		return m_NumAi;
	} // Get number of ai players
	
	// Sets # of humans
	public void SetNumHumans( uint numHumans ) 
	{
		// Values above 4 are ignored. AI is trimmed so humans plus AI stay at most 4, and
		// m_NumPlayers is raised to that total but never lowered: 2 humans with 3 AI leaves 2 AI.
		if ( numHumans <= 4 ) {
			m_NumHumans = numHumans;
			if ( m_NumHumans + m_NumAi > 4 ) {
				m_NumAi = 4 - m_NumHumans;
			}
			
			if ( m_NumPlayers < m_NumHumans + m_NumAi ) {
				m_NumPlayers = m_NumHumans + m_NumAi;
			}
		}
	}
	
	// Gets # of humans
	public uint GetNumHumans() 
	{
		return m_NumHumans;
	} // Get number of humans
	
	//Gets player by ID with playerId = 0..3
	public GameObject GetPlayer( uint id )
	{
		// An inactive player object is reported as null, so callers skip eliminated frogs; the
		// slot itself must be filled.
		if( m_Players[ id ].m_PlayerObject != null ) {
			return m_Players[ id ].m_PlayerObject.active ?  m_Players[ id ].m_PlayerObject : null;
		}
		return null;
	} // Get player
	
	//Setting the AI difficultiy
	public void SetAiDifficulty( uint difficulty ) 
	{	 
		// Difficulty occupies bits 9 and 10, so values 0 to 3 fit: the old bits are cleared by OR
		// then XOR and 2 becomes 0x400.
		uint diffMask = difficulty << 9;
		m_GameplayOptions = m_GameplayOptions | 0x00000600;
		m_GameplayOptions = m_GameplayOptions ^ 0x00000600;
		m_GameplayOptions = m_GameplayOptions | diffMask;
	} // Set
	
	// Obtains level difficulty
	public uint GetAiDifficulty() 
	{
		uint diff = m_GameplayOptions & 0x00000600;
		diff = diff >> 9;
		return diff;
	} // Get
	
	//Setting the level type
	public void SetLevelType( uint level ) 
	{	 
		// Level type occupies bits 12 to 15, values 0 to 15; CREDIT (12) becomes 0xC000.
		uint levelMask = level << 12;
		m_GameplayOptions = m_GameplayOptions | 0x0000F000;
		m_GameplayOptions = m_GameplayOptions ^ 0x0000F000;
		m_GameplayOptions = m_GameplayOptions | levelMask;
	}
	
	public void SetCurrentPlayer( uint player )
	{
		// Ids outside the current player count fall back to player 0.
		if ( player >= m_NumPlayers ) {
			m_CurrentPlayer = 0;
			return;
		}
		m_CurrentPlayer = player;
	} // Set current player

	public uint GetCurrentPlayer()
	{

		return m_CurrentPlayer;
	} // Return current player
	
	//obtains level level
	public uint GetLevelType () 
	{
		// The default options word 0x7000 reads back as level 7.
		uint level =m_GameplayOptions & 0x0000F000;
		level >>= 12;
		return level;
	} // Return level type
	
	//Return name of level
	public string GetLevelName () 
	{
		return m_Levels[ GetLevelType() ];
	} // Return level name
	
	// Get round number
	public uint GetRoundNumber() {
		return m_LevelRound;
	} // Get round
	
	// Get total in pattern
	public uint GetTotalPaintPatterns()
	{
		if( m_Paint ) {
			return m_Paint.GetMaxPatterns();
		}
		return 0;
	} // Get paint pattern
	
	// set round number
	public void SetRoundNumber( uint round ) {
		m_LevelRound = round;
	} // Set the number
	
	// Loads in the current player levels
	public void LoadSelectedLevel () 
	{
		// The flag stays set; LateLoad fires 2 seconds later on the fade object. From the main
		// menu the fade plane is first turned flat and moved to a fixed position.
		SetLoadingLevel( true );
		if( Application.loadedLevelName == "PR_MainMenu" ) {
			Fade( 1.0f, -1.0f, 1.0f, Quaternion.Euler( new Vector3( 270.0f, 0.0f, 0.0f ) ) );
			m_Fade.transform.position = new Vector3( 0, 5, -40 );
			ZDelayedEvent.CreateDelayedEvent( m_Fade, new DelayedEvent.PlayerEvent( LateLoad ), 2.0f, true, 1.0f );
		} else {
			Fade( 1.0f, -1.0f, 1.0f );
			ZDelayedEvent.CreateDelayedEvent( m_Fade, new DelayedEvent.PlayerEvent( LateLoad ), 2.0f, true, 1.0f );
		}
		
	} // Load in level	
	
	// coroutene to load in the level
	public void LateLoad()
	{
		// delay to allow fade out and game state adjustement
		Application.LoadLevel( "UnloadResources" );
	} //Late load of level

	// begin load
	public void LoadAsync () 
	{
		m_InstanceRef.SetTimeScale(0.0f);
		uint Level = GetLevelType ();
		
		// BATTLE shifts levels to their battle scenes: Castlevania 0 becomes 7
		// "Castlevania_Battle" and TRON 4 becomes 11 "Tron_Battle", while MENU and CREDIT keep
		// their own scene.
		if( GetGameMode() == GameMode.BATTLE && Level != (uint)LevelType.MENU && Level != (uint)LevelType.CREDIT )
		{
			Level += 7;
		}
		

			// Runs before the load, so flags reflect the mode and level being entered.
			checkAchievements();

		Application.LoadLevel ( m_Levels[Level] );
	} // Load first level
	
	//Oneway function used to check achievements.
	public void checkAchievements(){
		// iPhone only. Played-mode flags are saved as soon as they are first set, while the
		// per-level flags further down stay in memory until the next save. The combined
		// achievements are reported again on every call once all their flags are true.
		if( Application.platform == RuntimePlatform.IPhonePlayer ) 
        {
				if(!m_ProfileData.ach_playedCV && m_Levels[ GetLevelType() ] == "PR_Castlevania_01" && ( GetGameMode() == GameMode.HI_SCORE  )){
					 m_ProfileData.ach_playedCV = true;	
					 savePlayerData();	
					   GameCenterBinding.reportAchievement("Skin_Castlevania", 100f);
					}
				if(!m_ProfileData.ach_playedContra && m_Levels[ GetLevelType() ] == "PR_Contra_01" && ( GetGameMode() == GameMode.HI_SCORE )){
					m_ProfileData.ach_playedContra = true;	
					m_InstanceRef.savePlayerData();
					GameCenterBinding.reportAchievement("Skin_Contra", 100f);
				}
				if(!m_ProfileData.ach_playedHyper && m_Levels[ GetLevelType() ] == "PR_TRN_01" && ( GetGameMode() == GameMode.HI_SCORE )){
					m_ProfileData.ach_playedHyper = true;
	                savePlayerData();
					GameCenterBinding.reportAchievement("Skin_Hyper", 100f);
				}
				
				
				if(!m_ProfileData.ach_playedClassic && ( GetGameMode() == GameMode.HI_SCORE )){
					m_ProfileData.ach_playedClassic = true;
					savePlayerData();
						
				}
				if(!m_ProfileData.ach_playedBattle &&     ( GetGameMode() == GameMode.BATTLE )){
					m_ProfileData.ach_playedBattle = true;
					savePlayerData();
				}	
				if(!m_ProfileData.ach_playedTile && ( GetGameMode() == GameMode.TILE_CAPTURE )){
				     m_ProfileData.ach_playedTile = true; 	
				     savePlayerData();
				}	
				if(!m_ProfileData.ach_playedPaint && ( GetGameMode() == GameMode.PAINT )){
					m_ProfileData.ach_playedPaint = true;
					savePlayerData();
				}
				if(!m_ProfileData.ach_playedTwin && ( GetGameMode() == GameMode.TWO_FROG )){
					m_ProfileData.ach_playedTwin = true;
					savePlayerData();
				}
				if(!m_ProfileData.ach_playedRescue && ( GetGameMode() == GameMode.LADY_FROG )){
					m_ProfileData.ach_playedRescue = true;
					savePlayerData();
				}
				if(!m_ProfileData.ach_playedFreakout && CheckOption( GameplayOptions.FREAKOUT )){
					m_ProfileData.ach_playedFreakout = true;
					savePlayerData();
				}
				if(m_ProfileData.ach_playedFreakout && m_ProfileData.ach_playedPaint && m_ProfileData.ach_playedRescue && m_ProfileData.ach_playedTile 
					&& m_ProfileData.ach_playedBattle && m_ProfileData.ach_playedClassic){
					GameCenterBinding.reportAchievement("Game_World", 100f);
				    }
					
				if(!m_ProfileData.ach_8Bit && ( GetGameMode() == GameMode.HI_SCORE  ) && m_Levels[ GetLevelType() ] == "PR_8bit_01" ){
					m_ProfileData.ach_8Bit = true;
				}
				if(!m_ProfileData.ach_contra && ( GetGameMode() == GameMode.HI_SCORE  ) && m_Levels[ GetLevelType() ] == "PR_Contra_01" ){
					m_ProfileData.ach_contra = true;
				}
				if(!m_ProfileData.ach_cv && ( GetGameMode() == GameMode.HI_SCORE  ) && m_Levels[ GetLevelType() ] == "PR_Castlevania_01" ){
					m_ProfileData.ach_cv = true;
				}
				if(!m_ProfileData.ach_ddr && ( GetGameMode() == GameMode.HI_SCORE  ) && m_Levels[ GetLevelType() ] == "PR_DDR_01" ){
					m_ProfileData.ach_ddr = true;
				}
				if(!m_ProfileData.ach_hyper && ( GetGameMode() == GameMode.HI_SCORE  ) && m_Levels[ GetLevelType() ] == "PR_TRN_01" ){
					m_ProfileData.ach_hyper = true;
				}
				
				if(m_ProfileData.ach_8Bit && m_ProfileData.ach_contra && m_ProfileData.ach_cv && m_ProfileData.ach_ddr && m_ProfileData.ach_hyper){
					GameCenterBinding.reportAchievement("Game_KAS", 100f);
				}
		}
	}
	
	// Real loading coroutine
	public void OnFinishLoad()
	{
		// Loads by level type alone, without LoadAsync's battle offset or achievement checks.
		uint Level = GetLevelType();
		Debug.Log("Loading level: " +  m_Levels[Level]);
		Application.LoadLevel ( m_Levels[Level] );
	} // Late load level
	
	//Setting up our path manager to use the right round and trolley settings for the level
	public void PathManagerSetup()
	{
		// Round settings come from m_RoundTypes (index 1 for TWO_FROG, otherwise 0) and trolley
		// settings from the level type; level types 5 and above skip setup entirely.
		uint levelType = GetLevelType();
		uint gameModeType = 0;
		if( GetGameMode() == GameMode.TWO_FROG ) {
			gameModeType = 1;
		}
		if( levelType < m_TrolleyTypes.Length ) {
			m_PathManager.LoadRoundSettings( m_RoundTypes[gameModeType] );
			m_PathManager.LoadTrolleySettings( m_TrolleyTypes[ levelType ] );
			m_PathManager.Init();
		}
	} // Setup path manager

	
	//Freezing a player when game pauses
	public void FreezePlayer( uint id ) {
		// Adds a non-inverted colour loop as the frozen look, completes the current move and
		// disables input; UnFreezePlayer removes the loop and restores the level's colours.
		ZColorLoop loop = m_Players[ id ].m_PlayerObject.AddComponent<ZColorLoop>();
		loop.m_MatColor = "_Color";
		loop.m_BaseColor = m_PlayerColors[id];
		loop.m_CycleB = loop.m_CycleG = loop.m_CycleR = true;
		ZInputControllerBehaviour input = m_Players[ id ].m_PlayerObject.GetComponent<ZInputControllerBehaviour>();
		input.FinishMovement();
		input.enabled = false;
	} // Freezing player
	
	//Unfreezing a players
	public void UnFreezePlayer( uint id ) {
		ZInputControllerBehaviour input = m_Players[ id ].m_PlayerObject.GetComponent<ZInputControllerBehaviour>();
		ZColorLoop loop = m_Players[ id ].m_PlayerObject.GetComponent<ZColorLoop>();
		if( (GetLevelType() != (uint)LevelType.PAINT) && (GetLevelType() != (uint)LevelType.TRON)) {
			ResetToMeshColor( id );
		} else {
			ResetToPlayerColor( id );
		}
		GameObject.Destroy( loop );
		input.enabled = true;
	} // Unfreeze
	
	// remove lady
	public void RemoveLadyFrog()
	{
		ZLogSpawner.DecrementLadyFrogCount();
	} // Remove lady frog
	
	// Register invulnerable frog
	public void RegisterInvulnFrog( uint id ) {
		m_InvulnPlayer = id;
	} // Register Invuln
	
	// This removes invuln
	public void DeRegisterInvulnFrog() { 
		// 5 means no invulnerable frog; DeactivateInvuln returns early for any value above 4.
		m_InvulnPlayer = 5;
	} // Remove invuln
	
	public uint GetInvulnFrog() {
		return m_InvulnPlayer;
	} // Return invuilt Frog
	
	// Gets paint patterns and register them
	public void RegisterPaintPattern( ZPaintModeSetup paint ) {
		m_Paint = paint;
	} // Register paint
	
	// Register path manager
	public void RegisterPathManager( ZPathManager path ) {
		m_PathManager = path;
	} // Register path manager
	
	// Turns off the invulnerable frog
	public void DeactivateInvuln() {
		if( m_InvulnPlayer > 4 ) {
			return;
		}
		ZPlayerStateBehaviour state = m_Players[ m_InvulnPlayer ].m_PlayerObject.GetComponent<ZPlayerStateBehaviour>();
		state.OnDeactivateDeathVolume();
		m_InvulnPlayer = 5;
	} // Deactivate invuln
	
	// Replace a scene name
	public void SetScene( uint scene, string sceneName ) {
		m_Levels[ scene ] = sceneName;
	} // Set scene
	
	public bool AutoSaveGameSave() {
		return true;
	} // Auto save
	
	public bool AutoSaveGameLoad() {
		return true;
	} // Auto load
	
	public void PlayMenuMusic() {
		ZAudioManager.m_InstanceRef.PlayMenuMusic();
	} // Menu music
	
	public void PlayGameMusic() {
		ZAudioManager.m_InstanceRef.PlayGameMusic();
	} // Game music
	
	public void SetMusicTrack( int NewTrack ) {
		ZAudioManager.m_InstanceRef.SetGameMusicTrack( (uint)NewTrack );
	} // Set music track
	
	// Picks a random mode and level for the next freakout round
	public void FreakoutInit()
	{
		// FreakoutStart runs first so that PAINT's 120-second round time overrides its 60.
		// Random.Range with ints excludes the max, so mode starts in 0..6 and level in 0..4; after
		// the retry loop the mode is TILE_CAPTURE, HI_SCORE, LADY_FROG, TWO_FROG or PAINT.
		int numLevels = 5;
		FreakoutStart();
		int mode = UnityEngine.Random.Range( 0, 7 );
		int level = UnityEngine.Random.Range( 0, numLevels );
		while( level == (int)LevelType.MENU || level == (int)LevelType.CREDIT || level == (int)LevelType.BATTLE ) {
			level = UnityEngine.Random.Range( 0, numLevels );
		}
		while( mode == (int)GameMode.BATTLE || mode == (int)GameMode.DEBUG || mode == (int)GameMode.GOAL_CAPTURE || mode == (int)GameMode.MENU || mode == (int)GameMode.TILE_RACE ) {
			mode = UnityEngine.Random.Range( 0, 7 );
		}
		
		// SetNumPlayers(1) also turns bullet time on.
		SetNumAi( 0 );
		SetNumPlayers( 1 );
		
		if( mode == (int)GameMode.TILE_CAPTURE ) {
			level = (int)LevelType.TRON;
			// The target grows by 500 per total round: after 6 rounds it is 2000 + 3000 = 5000, up
			// to a cap of 10000.
			m_ScoreTarget = Mathf.Clamp( 2000 + m_TotalRounds * 500, 2000, 10000 );
		} else if( mode == (int)GameMode.LADY_FROG ) {
			m_ScoreTarget = Mathf.Clamp( 5000 + m_TotalRounds * 500, 5000, 15000 );
		} else if( mode == (int)GameMode.PAINT ) {
			m_ScoreTarget = 0;
			level = (int)LevelType.PAINT;
			m_RoundTime = 120;
		} else {
			m_ScoreTarget = Mathf.Clamp( 2000 + m_TotalRounds * 500, 2000, 8000 );
		}
		
		SetLevelType( (uint)level );
		SetGameMode( (GameMode)mode );
	} // Freakout init
	
	public void FreakoutStart()
	{
		m_RoundTime = 60;
		m_MaxLives = 2;
	} // Freakout start
	
	public void FreakoutNextRound()
	{
		// Same 50-round cap as in EnterNextRound.
		if( m_TotalRounds >= m_FreakoutMaxRounds && CheckOption( GameplayOptions.FREAKOUT ) ) {
			EnterStartScreen();
			return;
		}
		
		ZInputManager.m_InstanceRef.InitializeAllToPlayer();
		FreakoutInit();
		// Registrations are cleared before the next level loads, so the new scene's objects
		// register from scratch.
		EmptyListeners();
		LoadSelectedLevel();
		
		// The round number follows total rounds: after 12 rounds TWO_FROG and the other modes use
		// 12 / 5 = 2 and PAINT uses 12; after 23, TWO_FROG stays at its cap of 2, the others reach
		// 4 and PAINT wraps to 3.
		if( m_GameMode == GameMode.TWO_FROG ) {
			SetRoundNumber( (uint)Mathf.Clamp( m_TotalRounds / 5, 0, 2 ) );
		} else if( m_GameMode == GameMode.PAINT ) {
			SetRoundNumber( (uint)(m_TotalRounds % 20) );
		} else {
			SetRoundNumber( (uint)Mathf.Clamp( m_TotalRounds / 5, 0, 4 ) );
		}
	} // Freakout next round
	
	public void FreakoutReset()
	{
		ResetTotalRounds();
		SetRoundNumber( 0 );
		for( int i = 0; i < m_NumPlayers; ++i ) {
			ResetScore( i );
		}
	} // Freakout reset
	
	public void ResetOptionsToDefault()
	{
		for( int i = 0; i < m_NumPlayers; ++i ) {
			ResetScore( i );
		}
		m_ChallengeMode = null;
		m_ScoreTarget = 0;
		ResetTotalRounds();
		// The options word goes back to its default first; SetMaxLives below only takes effect
		// because this clears the FREAKOUT bit.
		m_GameplayOptions = 0x00007000;
		SetNumPlayers( 1 );
		SetNumAi( 0 );
		SetMaxLives( 5 );
		SetGameState( GameState.MENU );
		SetRoundNumber( 0 );
		DisableOption( GameplayOptions.COOP );
		ZInputManager.m_InstanceRef.InitializeAllToPlayer();
		ZAudioManager.m_InstanceRef.ChangeMusicPitch( 1.0f );
	} // Reset options
	
	public void FreakoutEnd()
	{
		EnterStartScreen();
	} // Freakout end
	
	public void SetTrolleyType( uint level )
	{
		// Old paths are emptied unless the menu level was current; the new setup runs 1 second
		// later through a temporary object that is destroyed after the same delay.
		if( GetLevelType() != (uint)LevelType.MENU ) {
			m_PathManager.EmptyPaths();
		}
		SetLevelType( level );
		GameObject delayObject = new GameObject();
		ZDelayedEvent.CreateDelayedEvent( delayObject, new DelayedEvent.PlayerEvent( PathManagerSetup ), 1.0f, false );
		GameObject.Destroy( delayObject, 1.0f );
	} // Set trolley type
	
	public void SpawnerSetup()
	{
		uint levelType = GetLevelType();
		// Same level guard as PathManagerSetup; the spawner set is chosen by the game mode number.
		if( levelType < m_TrolleyTypes.Length ) {
			m_SpawnManager.LoadSpawnObjects( m_TrolleyTypes[ levelType ] );
			m_SpawnManager.LoadObjectSpawners( m_SpawnTypes[ (uint)GetGameMode() ] );
		}
	} // Spawner setup
	
	public void Fade( float duration, float speed, float fadeAmount )
	{
		// The FadePlane prefab is instantiated once and reused by all three overloads; without a
		// ZFadeInOut on it the call does nothing.
		if( !m_Fade ) {
			m_Fade = (GameObject)GameObject.Instantiate( Resources.Load( "FadePlane" ) );
		}
		ZFadeInOut fade = m_Fade.GetComponent<ZFadeInOut>();
		if( !fade ) {
			return;
		}
		fade.m_FadeTime = duration;
		fade.m_FadeSpeed = speed;
		fade.m_MaxFade = fadeAmount;
		fade.Init();
	} // Fade
	
	public void Fade( float duration, float speed, float fadeAmount, float alpha )
	{
		if( !m_Fade ) {
			m_Fade = (GameObject)GameObject.Instantiate( Resources.Load( "FadePlane" ) );
		}
		ZFadeInOut fade = m_Fade.GetComponent<ZFadeInOut>();
		if( !fade ) {
			return;
		}
		fade.m_FadeTime = duration;
		fade.m_FadeSpeed = speed;
		fade.m_MaxFade = fadeAmount;
		fade.Init( alpha );
	} // Fade with alpha
	
	public void Fade( float duration, float speed, float fadeAmount, Quaternion rotation )
	{
		if( !m_Fade ) {
			m_Fade = (GameObject)GameObject.Instantiate( Resources.Load( "FadePlane" ) );
		}
		m_Fade.transform.rotation = rotation;
		ZFadeInOut fade = m_Fade.GetComponent<ZFadeInOut>();
		if( !fade ) {
			return;
		}
		fade.m_FadeTime = duration;
		fade.m_FadeSpeed = speed;
		fade.m_MaxFade = fadeAmount;
		fade.Init();
	} // Fade with rotation
	
	public void IncrementStats( uint playerId, uint statType, uint amount )
	{
		// Challenge mode gets a chance to react to the updated stat.
		m_Players[ playerId ].m_Stats[ statType ] += amount;
		if( m_ChallengeMode != null ) {
			m_ChallengeMode.CheckChallengeStat( statType, playerId );
		}
	} // Increment stats
	
	public uint GetStat( uint statType, uint playerId )
	{
		if( m_Players[ playerId ] != null && m_Players[ playerId ].m_Stats != null ) {
			return m_Players[ playerId ].m_Stats[ statType ];
		}
		return 0;
	} // Get stat
	
	public uint[] GetStat( uint statType )
	{
		// Slots 0..m_NumPlayers-1 must all be filled with stat arrays.
		uint[] stats = new uint[ m_NumPlayers ];
		for( int i = 0; i < m_NumPlayers; ++i ) {
			stats[ i ] = m_Players[ i ].m_Stats[ statType ];
		}
		return stats;
	} // Get stats for all players
	
	public void ResetStats()
	{
		for( int i = 0; i < m_NumPlayers; ++i ) {
			for( int j = 0; j < m_Players[ i ].m_Stats.Length; ++j ) {
				m_Players[ i ].m_Stats[ j ] = 0;
			}
		}
	} // Reset stats
	
	public void RegisterFrogModel( GameObject obj, uint playerId )
	{
		// The clone is kept hidden; on TRON levels its "FrogPulse" particle renderers are switched
		// off.
		m_Frogs[ playerId ] = (GameObject)GameObject.Instantiate( obj );
		if( GetLevelType() == (uint)LevelType.TRON ) {
			ParticleRenderer[] renderers = m_Frogs[ playerId ].GetComponentsInChildren<ParticleRenderer>();
			foreach( ParticleRenderer particleRenderer in renderers ) {
				if( particleRenderer.name == "FrogPulse" ) {
					particleRenderer.enabled = false;
				}
			}
		}
		m_Frogs[ playerId ].SetActiveRecursively( false );
	} // Register frog model
	
	public GameObject[] GetFrogModels()
	{
		return m_Frogs;
	} // Get frog models
	
	public void SetUIParent( GameObject parent )
	{
		m_TextMessage.SetParent( parent );
	} // Set UI parent
	
	// Moves points from players above the average to the others
	public void PointSteal( uint id )
	{
		// Moves points toward the average, which uses integer division: players above it lose a
		// quarter of it and all others, those exactly at it included, gain the same. Example 1000,
		// 200, 300, 100: average 400, quarter 100, giving 900, 300, 400, 200. Requires
		// m_NumPlayers above 0.
		uint average = 0;
		for( uint i = 0; i < m_NumPlayers; ++i ) {
			average += m_Players[ i ].m_Score;
		}
		average /= m_NumPlayers;
		
		for( uint i = 0; i < m_NumPlayers; ++i ) {
			if( m_Players[ i ].m_Score > average ) {
				uint steal = (uint)(average * 0.25f);
				// Keeps the unsigned subtraction from going below zero.
				if( m_Players[ i ].m_Score < steal ) {
					m_Players[ i ].m_Score = steal;
				}
				m_Players[ i ].m_Score -= steal;
			} else {
				m_Players[ i ].m_Score += (uint)(average * 0.25f);
			}
		}
	} // Point steal
	
	public void SetScoreTarget( uint score )
	{
		m_ScoreTarget = (int)score;
	} // Set score target
	
	/// <summary>
	/// Only applies while a challenge is active.
	/// </summary>
	public void SetMaxRounds( uint rounds )
	{
		if( m_ChallengeMode != null ) {
			m_ChallengeMode.m_MaxRounds = rounds;
		}
	} // Set max rounds
	
	/// <summary>
	/// Resets extra-life tracking rather than the target: each player's delta goes to 0 and
	/// threshold to 20000.
	/// </summary>
	private void ResetScoreTarget()
	{
		for( int i = 0; i < m_NumPlayers; ++i ) {
			m_Players[ i ].m_DeltaScore = 0;
			m_Players[ i ].m_NextLife = 20000;
		}
	} // Reset score target
	
	public uint GetPlayerEliminated()
	{
		return m_LastEliminated;
	} // Last eliminated player
	
	/// <summary>
	/// Enabling keeps an existing challenge object and only changes its number; disabling drops it.
	/// </summary>
	public void SetChallengeState( bool state, uint challengeNumber )
	{
		if( state ) {
			if( m_ChallengeMode == null ) {
				m_ChallengeMode = new ZChallengeMode();
			}
			m_ChallengeMode.m_ChallengeNumber = challengeNumber;
		} else {
			m_ChallengeMode = null;
		}
	} // Set challenge state
	
	public uint GetChallengeState( uint challengeNumber )
	{
		// Nonzero when the challenge's bit is set: challenge 3 tests mask 8 and returns 8 or 0.
		return m_ProfileData.m_Challenges & (1u << (int)challengeNumber);
	} // Get challenge state
	
	GameObject m_Fade;
	ZGameStateManager.GameState m_GameState;
	/// <summary>
	/// Humans still in play; PlayerGameOver returns to the start screen when it reaches 0.
	/// </summary>
	uint m_PlayerAlive;
	public ZStatsScreen m_Stats;
	public ZRoundEndScreen m_RoundChange;
	/// <summary>
	/// Eliminations this game, humans and AI alike.
	/// </summary>
	uint m_GameOverPlayers;
	uint m_NumHumans;
	uint m_CurrentPlayer;
	uint m_NumAi;
	uint m_TestValue;
	uint m_MaxLives;
	bool m_LoadingLevel;
	ZPaintModeSetup m_Paint;
	/// <summary>
	/// Counted by FillGoal and RefillGoal and compared with m_TotalGoals.
	/// </summary>
	uint m_GoalsFilled;
	uint m_TotalGoals;
	/// <summary>
	/// Wraps per mode in EnterNextRound, while m_TotalRounds keeps counting for freakout.
	/// </summary>
	uint m_LevelRound;
	uint m_MostGoals;
	uint m_LocalHighScore;
	Vector3 m_PlayerPosInScreenSpace;
	bool m_IsBulletTime;
	ZFrogStyles m_FrogStyles;
	/// <summary>
	/// Drives the freakout cap, score targets and round numbers.
	/// </summary>
	int m_TotalRounds;
	
	/// <summary>
	/// Created in the static constructor.
	/// </summary>
	static readonly ZGameStateManager m_Instance;
	
	static List<ZIGameStateListener> m_Listeners;
	static List<ZIGameStateListener> m_Goals;
	static List<ZCoopTileBehaviour> m_CoopTiles;
	static List<ZSyncPathBehaviour> m_Paths;
	
	/// <summary>
	/// One-time guard for InitPlayerProfileDefaults.
	/// </summary>
	bool bPlayerProfileInitted = false;
	
	public ZChallengeMode	m_ChallengeMode;
	public uint	m_LastEliminated;
	
	
	
	
	/// <summary>
	/// Set by loadPlayerData; savePlayerData needs it.
	/// </summary>
	ProfileContainer profileCollection;
	/// <summary>
	/// Index of the current profile in profileCollection.
	/// </summary>
	int profileIndex;
//names of levels
   public string[] m_Levels = { "PR_Castlevania_01","PR_Contra_01","PR_DDR_01","PR_8bit_01", "PR_TRN_01", "Tron_Paint01", "PR_MainMenu", 
								 "Castlevania_Battle", "Contra_Battle", "DDR_Battle", "8bit_Battle", "Tron_Battle", "Credits"};

//Array of roads
   public string[] m_RoadLevels = { "CV_Road_FreakOut", "CTR_Road_FreakOut", "DDR_Road_FreakOut", "8bit_Road_FreakOut", "TRN_Road_FreakOut" };

//Array of rivers
   public string[] m_RiverLevels = { "CV_River_FreakOut", "CTR_River_FreakOut", "DDR_River_FreakOut", "8bit_River_FreakOut", "TRN_River_FreakOut" };
   
   /// <summary>
   /// Cycled in order by GetFroggerMovie.
   /// </summary>
   public string[] m_Movies = {"froggerlove1-1", "froggerlove1-2", "froggerlove1-3", "froggerlove2-1", "froggerlove2-2", "froggerlove2-3", 
   "froggerlove3-1", "froggerlove3-2", "froggerlove3-3","froggerlove4-1", "froggerlove4-2", "froggerlove4-3" };

//Registered player colors 
	Color[] m_PlayerColors = new Color[ 4 ];

	//registered player frog models
	GameObject[] m_Frogs = new GameObject[ 4 ];
	
	
// Array of enums to their string counterparts
	string[] m_SpawnTypes = { "TileCapture", "Classic", "GoalCapture", "LadyFrogCapture", "TwoFrog", "BattleRoyale"};
	/// <summary>
	/// Indexed by level type 0..4 for trolley and spawn setup; higher level types skip that setup.
	/// </summary>
	string[] m_TrolleyTypes = { "Castlevania", "Contra", "DDR", "8Bit", "Hyper" };
	

	
// Keeps track of game options with a bit. Bitwise operator union is used to set an option
	uint m_GameplayOptions = 0x00007000;
		
// Number of players in a state
	uint m_NumPlayers = 4;
	
	/// <summary>
	/// Index 0 for normal rounds and 1 for TWO_FROG.
	/// </summary>
	string[] m_RoundTypes = { "_RoundSettings", "_TwoFrogRound" };
	
	
	
	// new path manager for dynamic gameobject generation
	ZPathManager m_PathManager = new ZPathManager();
	ZUIMessage m_TextMessage = new ZUIMessage();
	/// <summary>
	/// Mode in effect until SetGameMode or FreakoutInit changes it.
	/// </summary>
	ZGameStateManager.GameMode m_GameMode = GameMode.HI_SCORE;

	
	/// <summary>
	/// Freakout overwrites it with 60, or 120 for PAINT; single-player rounds copy it into the
	/// death timer.
	/// </summary>
	uint m_RoundTime = 10;
	/// <summary>
	/// Current death timer value, written through SetTimeRemainingDeathTimer.
	/// </summary>
	float m_TimeRemainingDeathTimer = 30.0f;
	
	// Timer scale
	float m_TimeScale = 1.0f;
	//Controller Index as weak reference
	ZGamePlayerState[] m_Players = new ZGamePlayerState[4] ;
	
	 /// <summary>
	 /// Starting best score; AddToScore and SubtractFromScore raise it when beaten.
	 /// </summary>
	 uint m_HighScore = 1000000;
	 /// <summary>
	 /// 5 means no invulnerable frog.
	 /// </summary>
	 uint m_InvulnPlayer = 5;
	 /// <summary>
	 /// A value of 0 disables the freakout score check in AddToScore.
	 /// </summary>
	 int m_ScoreTarget = 1200;

	// managers
	public ZSpawnManager m_SpawnManager = new ZSpawnManager();
	
};
