/*
 * Runs a mobile front-end menu by sliding panels sideways. Every panel except MainMenu starts
 * pushed 100 units to the right, and each transition pairs one OffScreen, which pushes a panel
 * right, with one OnScreen, which pulls a panel back left. BackBtnIndex records which screen is
 * showing, so OnBackButtonPressed can choose the reverse slide and the next index. The mode
 * handlers configure the ZGameStateManager singleton before opening level select or track select.
 * Mobile_SelectLevelMenu calls ShowTrackSelection back into this class once a level is picked.
 */
using UnityEngine;
using System.Collections;

public class Mobile_MasterMenu : MonoBehaviour {

	/// <summary>
	/// Each value names the screen now showing, and with it where Back leads. The two SND_TRACK
	/// values differ only in their Back target: SelectLevelMenu or PlayMenu.
	/// </summary>
	public enum MenuNav { NONE, PLAY_MENU, CLASSIC, OPTIONS, TWIN, BATTLE, RESCUE, SND_TRACK_FROM_LEVEL_SEL, SND_TRACK_FROM_DIRECT, ENTER_CODE };

	public GameObject MainMenu;
	public GameObject PlayMenu;
	public GameObject OptionsMenu;
	public GameObject CreditsMenu;
	public GameObject SelectLevelMenu;
	public GameObject SoundTrackMenu;
	public GameObject BackButton;
	public GameObject BackText;
	public GameObject CodeMenu;
	public GameObject SocialMenu;

	/// <summary>
	/// The button is hidden and shown by setting its alpha to 0 or 1, not by deactivating it.
	/// Whenever it is hidden, BackBtnIndex is NONE, so a press on the invisible button does
	/// nothing.
	/// </summary>
	private tk2dSprite backSpriteObj;
	
	/// <summary>
	/// Starts as NONE, the enum's zero value, which matches the hidden back button set up in Start.
	/// </summary>
	private MenuNav BackBtnIndex;

	/// <summary>
	/// Set by OffScreen and cleared 0.5 s after OnScreen. While it is true, back presses are
	/// ignored so a slide can't be reversed halfway.
	/// </summary>
	private bool inProgress;

	// Use this for initialization
	void Start () 
	{
		ZGameStateManager.m_InstanceRef.ResetOptionsToDefault();
		ZGameStateManager.m_InstanceRef.PlayMenuMusic();
		
		// This 100-unit offset must match the distances in OffScreen and OnScreen, or panels will
		// end up partly on screen.
		PlayMenu.transform.Translate(100f, 0f, 0f);
		OptionsMenu.transform.Translate(100f, 0f, 0f);
		CreditsMenu.transform.Translate(100f, 0f, 0f);
		SelectLevelMenu.transform.Translate(100f, 0f, 0f);
		SoundTrackMenu.transform.Translate(100f, 0f, 0f);
		CodeMenu.transform.Translate(100f, 0f, 0f);
		
		//Hide back button
		backSpriteObj = (tk2dSprite) BackButton.GetComponent("tk2dSprite");
		backSpriteObj.color = new Color(1f, 1f ,1f, 0f);
		BackText.active = false;
		
		inProgress = false;
		
		// SetActiveRecursively also deactivates every child of the social panel, not just its
		// root.
		SocialMenu.active = false;
		SocialMenu.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Called before OnScreen in every transition, so the busy flag is raised before the reset
	/// coroutine is scheduled.
	/// </summary>
	void OffScreen(GameObject movingObj)
	{
		inProgress = true;
		
		movingObj.transform.Translate(100f, 0f, 0f);
	}
	
	/// <summary>
	/// Each call starts its own resetProgress. If two slides start within 0.5 s, the first
	/// coroutine clears the flag early. For example, slides at t=0 and t=0.3 end with the flag
	/// cleared at t=0.5.
	/// </summary>
	void OnScreen(GameObject movingObj)
	{
		movingObj.transform.Translate(-100f, 0f, 0f);
		
		StartCoroutine("resetProgress");
		
	}
	
    IEnumerator resetProgress()
    {
		yield return new WaitForSeconds(0.5f);
		
		inProgress = false;
    }
	
	
	/// <summary>
	/// Opens the play menu from the main menu and records PLAY_MENU, so Back reverses it and the
	/// back button becomes visible.
	/// </summary>
	void OnPlayButtonPressed()
	{
		OffScreen(MainMenu);
		OnScreen(PlayMenu);
			
		BackBtnIndex = MenuNav.PLAY_MENU;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;
	}
		
	/// <summary>
	/// Goes straight from the main menu to level select in HI_SCORE mode. Back then returns to the
	/// main menu, not the play menu.
	/// </summary>
	void OnPlayClassic()
	{
		OffScreen(MainMenu);
		OnScreen(SelectLevelMenu);
			
		BackBtnIndex = MenuNav.CLASSIC;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;
		
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.HI_SCORE);

		// Requires the level-select panel to carry Mobile_SelectLevelMenu. The Contra lock is
		// re-checked here because that component's Start runs only once.
		Mobile_SelectLevelMenu selLvlObj = (Mobile_SelectLevelMenu) SelectLevelMenu.GetComponent("Mobile_SelectLevelMenu");

		selLvlObj.CheckForUnlockedLevels();
	}
	
	void OnHowToPlay()
	{
		// Loads the HowToPlay scene on top of the menu without unloading it, so navigation state
		// stays unchanged.
		Application.LoadLevelAdditive("HowToPlay");
	}
	
	void OnOptionButtonPressed()
	{
		OffScreen(MainMenu);
		OnScreen(OptionsMenu);
			
		BackBtnIndex = MenuNav.OPTIONS;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;
	}
	
	/// <summary>
	/// Reverses whichever transition BackBtnIndex records and sets the index of the screen being
	/// returned to. Returning to the main menu also hides the back button.
	/// </summary>
	void OnBackButtonPressed()
	{
		Debug.Log("Back Pressed!");

		//If game audio, remove
		if( (ZAudioManager.m_InstanceRef.IsCurrentGameTrackName(ZStringManager.StringId.MM_ContraMusicTrack)) || 
			(ZAudioManager.m_InstanceRef.IsCurrentGameTrackName(ZStringManager.StringId.MM_CastleMusicTrack)) )
		{
			// Pairs with the InsertTrackByName calls in Mobile_SelectLevelMenu.OnCastle and
			// OnContra. The same block appears in Mobile_SelectTrack.OnPlay.
			ZAudioManager.m_InstanceRef.SetCurrentGameTrack(0);
			ZAudioManager.m_InstanceRef.RemoveTrackAtId(0);
		}
			
		// This check comes after the audio cleanup, so a press during a slide still resets the
		// track even though no navigation happens.
		if(inProgress)
		{
			return;	
		}
		
		if(BackBtnIndex == MenuNav.NONE)
		{
			return;
		}
		
		if(BackBtnIndex == MenuNav.PLAY_MENU)
		{
			OffScreen(PlayMenu);
			OnScreen(MainMenu);
			
			BackBtnIndex = MenuNav.NONE;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 0f);
			BackText.active = false;
		}
		else if(BackBtnIndex == MenuNav.CLASSIC)
		{
			OffScreen(SelectLevelMenu);
			OnScreen(MainMenu);
			
			BackBtnIndex = MenuNav.NONE;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 0f);
			BackText.active = false;
		}
		else if(BackBtnIndex == MenuNav.OPTIONS)
		{
			OffScreen(OptionsMenu);
			
			// Leaving options saves the profile, which holds the volumes Mobile_OptionsMenu
			// writes. ShowCodeMenu saves the same way.
			ZGameStateManager.m_InstanceRef.savePlayerData();
			
			OnScreen(MainMenu);
			
			BackBtnIndex = MenuNav.NONE;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 0f);
			BackText.active = false;
		}
		else if(BackBtnIndex == MenuNav.TWIN)
		{
			OffScreen(SelectLevelMenu);
			OnScreen(PlayMenu);
			
			BackBtnIndex = MenuNav.PLAY_MENU;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
			BackText.active = true;
		}
		else if(BackBtnIndex == MenuNav.BATTLE)
		{
			OffScreen(SelectLevelMenu);
			OnScreen(PlayMenu);
			
			BackBtnIndex = MenuNav.PLAY_MENU;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
			BackText.active = true;
		}
		else if(BackBtnIndex == MenuNav.RESCUE)
		{
			OffScreen(SelectLevelMenu);
			OnScreen(PlayMenu);
			
			BackBtnIndex = MenuNav.PLAY_MENU;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
			BackText.active = true;
		}
		else if(BackBtnIndex == MenuNav.SND_TRACK_FROM_LEVEL_SEL)
		{
			OffScreen(SoundTrackMenu);
			OnScreen(SelectLevelMenu);
			
			// Records CLASSIC whatever mode opened level select, so the next Back goes to the main
			// menu. For example, battle, then track, then Back, then Back ends on MainMenu.
			BackBtnIndex = MenuNav.CLASSIC;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
			BackText.active = true;

			// Replaces the preview music that Mobile_SelectTrack started with the menu music.
			ZGameStateManager.m_InstanceRef.PlayMenuMusic();
		}
		else if(BackBtnIndex == MenuNav.SND_TRACK_FROM_DIRECT)
		{
			OffScreen(SoundTrackMenu);
			OnScreen(PlayMenu);
			
			BackBtnIndex = MenuNav.PLAY_MENU;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
			BackText.active = true;

			ZGameStateManager.m_InstanceRef.PlayMenuMusic();
		}
		else if(BackBtnIndex == MenuNav.ENTER_CODE)
		{
			OffScreen(CodeMenu);
			OnScreen(OptionsMenu);
			
			BackBtnIndex = MenuNav.OPTIONS;
			
		    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
			BackText.active = true;

			ZGameStateManager.m_InstanceRef.PlayMenuMusic();
		}

	}
	
	/// <summary>
	/// Sets the baseline for most modes: 4 players of which 3 are AI, 5 lives, a 300 round time, AI
	/// on, and infinite lives, freakout, coop and challenge off. Callers must run it first and then
	/// override it.
	/// </summary>
	void ModeSetup()
	{
		ZGameStateManager.m_InstanceRef.SetNumPlayers(4);
		ZGameStateManager.m_InstanceRef.SetNumAi(3);
		ZGameStateManager.m_InstanceRef.SetMaxLives(5);
		ZGameStateManager.m_InstanceRef.SetRoundTime(300);
		ZGameStateManager.m_InstanceRef.EnableOption(ZGameStateManager.GameplayOptions.AI);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.INF_LIVES);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.FREAKOUT);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.COOP);
		ZGameStateManager.m_InstanceRef.SetChallengeState(false, 0);
	}
	
	void OnFreakOutMode()
	{
		ModeSetup();
		
		// Must come after ModeSetup, which turns FREAKOUT off.
		ZGameStateManager.m_InstanceRef.EnableOption(ZGameStateManager.GameplayOptions.FREAKOUT);
		
		ZGameStateManager.m_InstanceRef.FreakoutInit();

		// Freakout has no level choice, so it jumps from the play menu straight to track select
		// with SND_TRACK_FROM_DIRECT.
		ShowTrackSelectionFromMainMenu();
	}
	
	/// <summary>
	/// Unlike the other mode handlers, this one skips ModeSetup. AI, COOP, INF_LIVES and challenge
	/// state therefore keep whatever values they had before.
	/// </summary>
	void OnTwinMode()
	{
		ZGameStateManager.m_InstanceRef.SetNumPlayers(1);
		ZGameStateManager.m_InstanceRef.SetNumAi(0);
		ZGameStateManager.m_InstanceRef.SetMaxLives(5);
		ZGameStateManager.m_InstanceRef.SetRoundTime(90);
		ZGameStateManager.m_InstanceRef.EnableOption(ZGameStateManager.GameplayOptions.MULTIPLAYER);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.FREAKOUT);

		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.TWO_FROG);
		
		OffScreen(PlayMenu);
		OnScreen(SelectLevelMenu);
		
		BackBtnIndex = MenuNav.TWIN;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;

		Mobile_SelectLevelMenu selLvlObj = (Mobile_SelectLevelMenu) SelectLevelMenu.GetComponent("Mobile_SelectLevelMenu");

		selLvlObj.CheckForUnlockedLevels();
	}
	
	void OnBattleMode()
	{
		ModeSetup();
		
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.BATTLE);
		
		OffScreen(PlayMenu);
		OnScreen(SelectLevelMenu);
		
		BackBtnIndex = MenuNav.BATTLE;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;

		Mobile_SelectLevelMenu selLvlObj = (Mobile_SelectLevelMenu) SelectLevelMenu.GetComponent("Mobile_SelectLevelMenu");

		selLvlObj.CheckForUnlockedLevels();
	}
	
	/// <summary>
	/// Fixes the level type to TRON, so this mode skips level select and goes straight to track
	/// select.
	/// </summary>
	void OnTileMode()
	{
		ModeSetup();
		
		ZGameStateManager.m_InstanceRef.SetNumPlayers(4);
		ZGameStateManager.m_InstanceRef.SetNumAi(3);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.INF_LIVES);
		
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.TILE_CAPTURE);
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.TRON);


		ShowTrackSelectionFromMainMenu();
	}
	
	void OnPaintMode()
	{
		ModeSetup();
		
		// Overrides ModeSetup's 4 players and 3 AI to give a single player with no AI.
		ZGameStateManager.m_InstanceRef.SetNumPlayers(1);
		ZGameStateManager.m_InstanceRef.SetNumAi(0);
		
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.PAINT);
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.PAINT);

		ShowTrackSelectionFromMainMenu();
	}
	
	/// <summary>
	/// Loads the credits as a level chosen through the level type, clearing listeners first as
	/// Mobile_SelectTrack.OnPlay does.
	/// </summary>
	void OnCredits()
	{
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.CREDIT);
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		ZGameStateManager.m_InstanceRef.LoadSelectedLevel();
	}
	
	void OnLadyFrogRescue()
	{
		ModeSetup();
		
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.LADY_FROG);
		
		OffScreen(PlayMenu);
		OnScreen(SelectLevelMenu);
		
		BackBtnIndex = MenuNav.RESCUE;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;

		Mobile_SelectLevelMenu selLvlObj = (Mobile_SelectLevelMenu) SelectLevelMenu.GetComponent("Mobile_SelectLevelMenu");

		selLvlObj.CheckForUnlockedLevels();
	}
	
	/// <summary>
	/// Public because the Mobile_SelectLevelMenu level buttons call it. ResetText refreshes the
	/// track name and starts the preview each time the panel is shown.
	/// </summary>
	public void ShowTrackSelection()
	{
		OffScreen(SelectLevelMenu);
		OnScreen(SoundTrackMenu);
		
		BackBtnIndex = MenuNav.SND_TRACK_FROM_LEVEL_SEL;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;
	
		Mobile_SelectTrack selectTrackObj = (Mobile_SelectTrack) SoundTrackMenu.GetComponent("Mobile_SelectTrack");


		// GetComponent returns null when the component is missing. The panel still slides in, but
		// without a refreshed label or preview.
		if (selectTrackObj)
		{		
			selectTrackObj.ResetText();
		}
	}		
	
	void ShowTrackSelectionFromMainMenu()
	{
		OffScreen(PlayMenu);
		OnScreen(SoundTrackMenu);
		
		BackBtnIndex = MenuNav.SND_TRACK_FROM_DIRECT;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;
	
		Mobile_SelectTrack selectTrackObj = (Mobile_SelectTrack) SoundTrackMenu.GetComponent("Mobile_SelectTrack");

		if (selectTrackObj)
		{		
			selectTrackObj.ResetText();
		}
	}		

	void ShowCodeMenu()
	{
		OffScreen(OptionsMenu);
			
		ZGameStateManager.m_InstanceRef.savePlayerData();

		OnScreen(CodeMenu);
		
		BackBtnIndex = MenuNav.ENTER_CODE;
		
	    backSpriteObj.color = new Color(1f, 1f ,1f, 1f);
		BackText.active = true;
	}


	void onGCLeaderboard()
	{
	}
	
	void onGCResetAchievements()
	{	
		GameCenterBinding.resetAchievements();
	}
	
	void onGCAchievement()
	{
	}

	void onMoreGames()
	{
		Application.OpenURL("http://store.example/display/rid/1");
	}
	
	void OnFacebook()
	{
	}
	
	void OnTwitter()
	{
	}

	void onLogoutSN()
	{
		ZSocialMediaManager.m_InstanceRef.Logout();
	}
}
