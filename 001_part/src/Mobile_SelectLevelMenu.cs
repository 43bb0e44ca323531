/*
 * Runs the level-select panel. The Contra button is disabled and greyed unless the profile has it
 * unlocked, checked in Start and again whenever Mobile_MasterMenu opens the panel through
 * CheckForUnlockedLevels. Each level button runs SetupConditions, sets the level type, and for
 * Castle and Contra inserts an extra music track. It then asks the master menu to show track
 * selection.
 */
using UnityEngine;

public class Mobile_SelectLevelMenu : MonoBehaviour {

	public GameObject SoundTrackMenu;
	public GameObject MasterMenu;
	public GameObject ContraBtn;
	public GameObject CastleVaniaBtn;

	private tk2dSprite contraSprite;
	private tk2dSprite castleSprite;
	
	private string trackNames;
	
	private Mobile_MasterMenu masterObj;
	
	// Use this for initialization
	void Start () 
	{
		contraSprite = (tk2dSprite) ContraBtn.GetComponent("tk2dSprite");
		castleSprite = (tk2dSprite) CastleVaniaBtn.GetComponent("tk2dSprite");

		// The master menu is needed to move on to track select. The level handlers skip that call
		// if this component lookup fails.
		masterObj = (Mobile_MasterMenu) MasterMenu.GetComponent("Mobile_MasterMenu");
		
		if(!ZGameStateManager.m_InstanceRef.m_ProfileData.Unlocked_Contra)
		{
			ContraBtn.collider.enabled = false;
			// The 0.5 grey tint on the "_MainColor" shader property marks the level as locked. The
			// disabled collider stops taps from reaching it.
			contraSprite.renderer.material.SetColor("_MainColor", new Color(0.5f, 0.5f, 0.5f, 1f));
		}
		else
		{
			ContraBtn.collider.enabled = true;
			contraSprite.renderer.material.SetColor("_MainColor", new Color(1f, 1f, 1f, 1f));
		}
	}
	
	/// <summary>
	/// Repeats the Start logic because Start runs only once. The unlock flag can differ by the time
	/// the panel is reopened.
	/// </summary>
	public void CheckForUnlockedLevels()
	{
		if(ZGameStateManager.m_InstanceRef.m_ProfileData.Unlocked_Contra)
		{
			ContraBtn.collider.enabled = true;
			contraSprite.renderer.material.SetColor("_MainColor", new Color(1f, 1f, 1f, 1f));
		}
		else
		{
			ContraBtn.collider.enabled = false;
			contraSprite.renderer.material.SetColor("_MainColor", new Color(0.5f, 0.5f, 0.5f, 1f));
		}
	}

	/// <summary>
	/// Leaves the settings for TWO_FROG, BATTLE and LADY_FROG as their Mobile_MasterMenu handlers
	/// set them. Any other mode, including HI_SCORE from OnPlayClassic, is reset to a single-player
	/// hi-score game with 5 lives and a 45 round time, with AI, coop, infinite lives, freakout and
	/// challenge off.
	/// </summary>
	void SetupConditions()
	{
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.TWO_FROG)
		{
			return;
		}	
		
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
		{
			return;
		}
		
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.LADY_FROG)
		{
			return;
		}
		
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.INF_LIVES);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.FREAKOUT);
		ZGameStateManager.m_InstanceRef.SetChallengeState(false, 0);
			
		ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.HI_SCORE);
			
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.COOP);
		ZGameStateManager.m_InstanceRef.DisableOption(ZGameStateManager.GameplayOptions.AI);
			
		ZGameStateManager.m_InstanceRef.SetNumPlayers(1);
		ZGameStateManager.m_InstanceRef.SetMaxLives(5);
		ZGameStateManager.m_InstanceRef.SetRoundTime(45);
	}
	
	void checkForBattleMODE()
	{
		if(ZGameStateManager.m_InstanceRef.GetGameMode() == ZGameStateManager.GameMode.BATTLE)
		{
			ZGameStateManager.m_InstanceRef.SetGameMode(ZGameStateManager.GameMode.BATTLE);
			
			
		}
	}
	
	void On8bit()
	{
		SetupConditions();
		
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.EIGHT_BIT);
		
		if (masterObj)
		{		
			masterObj.ShowTrackSelection();
		}

	}
	
	/// <summary>
	/// The Castle track is inserted before track select opens, so it can be chosen there. Back in
	/// Mobile_MasterMenu and OnPlay in Mobile_SelectTrack remove it again.
	/// </summary>
	void OnCastle()
	{
		SetupConditions();
		
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.CASTLEVANIA);
		
		//Add other soundtrack
		ZAudioManager.m_InstanceRef.InsertTrackByName(ZStringManager.StringId.MM_CastleMusicTrack);
		
		if (masterObj)
		{		
			masterObj.ShowTrackSelection();
		}
	}
	
	/// <summary>
	/// Reachable only while the Contra button's collider is enabled, which means while the profile
	/// has it unlocked.
	/// </summary>
	void OnContra()
	{
		SetupConditions();
		
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.CONTRA);
		
		//Add other soundtrack
		ZAudioManager.m_InstanceRef.InsertTrackByName(ZStringManager.StringId.MM_ContraMusicTrack);
		
		if (masterObj)
		{		
			masterObj.ShowTrackSelection();
		}
	}
	
	void OnTron()
	{
		SetupConditions();
		
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.TRON);
		if (masterObj)
		{		
			masterObj.ShowTrackSelection();
		}
	}
	
	void OnDDR()
	{
		SetupConditions();
		
		ZGameStateManager.m_InstanceRef.SetLevelType((uint)ZGameStateManager.LevelType.DDR);
		if (masterObj)
		{		
			masterObj.ShowTrackSelection();
		}
	}
}
