using UnityEngine;

/// <summary>
/// Handles the pause button on the screen and transitioning between going
/// to the pause menu from the game.  Sends events to the in in ZMenuPage
/// </summary>
public class ZMenuInGame : MonoBehaviour, ZIGameStateListener
{
	/// <summary>
	/// A reference to the end menu for when the round finishes, will be shows
	/// on listening to game ending
	/// </summary>
	public ZMenuPage m_GameEndMenu;
	/// <summary>
	/// A reference to the pause menu, will be shown when the pause button is pressed
	/// </summary>
	public ZMenuPage m_PauseMenu;
	/// <summary>
	/// A reference to the round end menu, we will start showing when the timer is over
	/// </summary>
	public ZMenuPage m_RoundEndMenu;
	/// <summary>
	/// This is for the start of the round, which will show a timer, when the timer is complete
	/// stage the round for play
	/// </summary>
	public ZMenuStartTimer m_InfoScreen;

	// Pause button and its original position
	public GameObject PauseBtn;
	private Vector3 pauseBtnOrig;

#region Gameplay Methods
	/// <summary>
	/// Move our page off screen
	/// </summary>
	void ResumeGame()
	{
		ZGameStateManager.m_InstanceRef.SetTimeScale(1.0f);
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.GAME);
	}
#endregion	

#region MonoBehaviour Methods		

	// Use this for initialization
	void Start ()
	{
		//Add this script as a listener
		ZGameStateManager.m_InstanceRef.Register(this);
	
		//Set the scripts to default position, moving them off screen
		float offset = -20.0f;
		m_GameEndMenu.transform.Translate(new Vector3(0.0f, 0.0f, offset));

		// Move the menu offscreen
		m_PauseMenu.transform.Translate(new Vector3(0.0f, 0.0f, -20.0f));
		if ( m_RoundEndMenu )
			m_RoundEndMenu.transform.Translate(new Vector3(0.0f, 0.0f, -20.0f));

		pauseBtnOrig = PauseBtn.transform.position;
		
		ZGameStateManager.m_InstanceRef.PlayGameMusic(); // start the game music.
	}
#endregion
	/// <summary>
	/// Called when our pause button is pressed from the client
	/// </summary>
	void ShowPauseMenu()
	{
		if ( ZGameStateManager.m_InstanceRef.GetGameState() == ZGameStateManager.GameState.MENU )
			return;
		ZGameStateManager.m_InstanceRef.Fade(1.0f, -1.0f, 0.5f);
		ZGameStateManager.m_InstanceRef.SetTimeScale(0.0f);
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
		m_PauseMenu.Show();
	}
			
	void OnResume()
	{
		ZGameStateManager.m_InstanceRef.Fade(1.3f, 1.0f, 1.0f);
		ZDelayedEvent.CreateDelayedEvent(gameObject, new DelayedEvent.PlayerEvent(ResumeGame), 1.3f, true, 1.0f);
		m_PauseMenu.Hide();
	}
	void OnMainMenu()
	{
		PauseBtn.transform.position = pauseBtnOrig;
		
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.MENU);
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		Application.LoadLevel("Loading");
	}
	void OnRestart()
	{
		Debug.Log("***********OnRestart Fired!");
		
		PauseBtn.transform.position = pauseBtnOrig;
		
		ZGameStateManager.m_InstanceRef.ResetTotalRounds();
		ZGameStateManager.m_InstanceRef.ResetGame();
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		Application.LoadLevel("Loading");
	}
	void OnGameEndRestart()
	{
		//Replay music
		ZAudioManager.m_InstanceRef.StopMusic();
		ZGameStateManager.m_InstanceRef.ResetTotalRounds();
		ZGameStateManager.m_InstanceRef.ResetGame();
		ZGameStateManager.m_InstanceRef.ResetStats();
		ZAudioManager.m_InstanceRef.PlayGameMusic();
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		Application.LoadLevel("Loading");
	}
	void OnGameEndMainMenu()
	{
		ZAudioManager.m_InstanceRef.StopMusic();
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.MENU);
		ZAudioManager.m_InstanceRef.PlayMenuMusic();
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		ZGameStateManager.m_InstanceRef.LoadSelectedLevel();
	}
	void OnNext()
	{
		Debug.Log ("------Next Button Pressed!");
		
		PauseBtn.transform.position = pauseBtnOrig;
		
		ZGameStateManager.m_InstanceRef.DelayedNextRound();
		m_RoundEndMenu.Hide();
		
		GameObject timer = GameObject.Find("UI_Timer");
		if (timer)
		{
			ZTimerBehaviour t = timer.GetComponent<ZTimerBehaviour>();
			t.ResetRound();
		}
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.GAME);
	}

	void OnFacebook()
	{
		ZSocialMediaManager.m_InstanceRef.OnFacebookPost();
	}
	void OnTwitter()
	{
		ZSocialMediaManager.m_InstanceRef.OnTwitterPost();
	}

#region Game Calbacks
	public void OnStartRoundEvent()
	{
		Debug.Log("starting round!!!!!!");
		PauseBtn.transform.position = pauseBtnOrig;
		
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
	}
	
	public virtual void OnRestartGameEvent()
	{
		Debug.Log("***********OnRestartGameEvent Fired!");
		
		ZGameStateManager.m_InstanceRef.SetTimeScale(0.0f);
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
	}
	
	public virtual void OnStartGameEvent()
	{
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.GAME);
	}
	
	public virtual  void OnStartScreenEnter()
	{
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
	}
	
	public void OnRoundEndEvent()
	{
		if ( ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.FREAKOUT ) )
		{
			ZDelayedEvent.CreateDelayedEvent(gameObject, new DelayedEvent.PlayerEvent(ZGameStateManager.m_InstanceRef.DelayedNextRound), 2.0f, true, 1.0f);
		}
		else if ( m_RoundEndMenu )
			ZDelayedEvent.CreateDelayedEvent(gameObject, new DelayedEvent.PlayerEvent(ShowRoundEnd), 2.0f, true, 1.0f);
		
		if ( m_RoundEndMenu )
			ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
	}
	public void ShowRoundEnd()
	{
        EndGameHandler();
        ReportRoundWon();

		m_RoundEndMenu.Show();
		ZRoundEndScreen rs = m_RoundEndMenu.GetComponentInChildren<ZRoundEndScreen>();
		if ( rs )
			rs.OnNextRound();
	}
	public void OnGameEndEvent()
	{
        
		ZDelayedEvent.CreateDelayedEvent(gameObject, new DelayedEvent.PlayerEvent(m_GameEndMenu.Show), 3f, true, 1.0f);
		EndGameHandler();
		ZGameStateManager.m_InstanceRef.SetGameState(ZGameStateManager.GameState.MENU);
	}
#endregion

    public void ReportAch()
    {
        //score achievement
        //
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
		   
            if ( ZGameStateManager.m_InstanceRef.m_ProfileData.ach_postedSN == false )
            {
               	ZGameStateManager.m_InstanceRef.m_ProfileData.ach_postedSN = true;
				ZGameStateManager.m_InstanceRef.savePlayerData();
				
				GameCenterBinding.reportAchievement("Game_PostScore", 100.0f);
            }
        }
    }

    private void EndGameHandler()
    {
        //high score achievement
        //
        if (Application.platform == RuntimePlatform.IPhonePlayer && ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.HI_SCORE)
        {
		   
			
				ZGameStateManager.m_InstanceRef.savePlayerData();
				
				GameCenterBinding.reportAchievement("Game_GreasyJoystick", ZGameStateManager.m_InstanceRef.m_ProfileData.ach_score / 100000f);   
        }
    }

    private void ReportRoundWon()
    {
	   if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
		  
	        if ( ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.HI_SCORE)
	        {
					
				int numBeat = ZGameStateManager.m_InstanceRef.m_ProfileData.ach_numberOfClassicBeaten;
		
				numBeat++;
			
				if (numBeat == 1)
				{
					GameCenterBinding.reportAchievement("Game_LevelOne", 100.0f);
				}
				
				if (numBeat == 5)
				{
					GameCenterBinding.reportAchievement("Game_LevelFive", 100.0f);
				}

				
				ZGameStateManager.m_InstanceRef.m_ProfileData.ach_numberOfClassicBeaten = numBeat;
				
				ZGameStateManager.m_InstanceRef.savePlayerData();
	        }
			
			if ( ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
			{
				ZGameStateManager.m_InstanceRef.m_ProfileData.ach_completedBattleRoyale = true;
			}
        }
	}
}
