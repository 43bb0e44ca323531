/*
 * Runs one player's life cycle in a round: setup, death and respawn, goals, power-ups, bullet time
 * and score effects. Start finds the effect children, detaches them, and picks a game-mode state
 * object; many events are then passed on to that object. Death runs Death, then PlayDeathAnim,
 * then a delayed RespawnPlayer, then a delayed OnReEnable, each step scheduled as a DelayedEvent
 * component on this object. m_DireFrog is shared by all of these and works as an invulnerability
 * flag: the death handlers ignore the player while it is set. Cross-player effects go through the
 * ZGameStateManager singleton, indexed by player id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only FREEZE, TELEPORT and INVERT are turned into usable power-ups by SetPowerup; the other
/// values leave the held power-up unchanged.
/// </summary>
public enum PickupType
{
	FREEZE,
	TELEPORT,
	INVERT,
	PAINTBALL,
	DOUBLE_POINTS,
	JUMP_BOOST
}

[AddComponentMenu("Zombie/State/PlayerStateBehaviour")]
public class ZPlayerStateBehaviour : MonoBehaviour
{
	/// <summary>
	/// Signature of the power-up handlers stored in m_Powerups.
	/// </summary>
	private delegate void EventDelegate();
	private delegate void EventDelegateObj(GameObject obj);
	
	public AudioSource m_PlayerAudio;
	public int m_PlayerId;
	public int m_TwoFrogId;
	public Transform m_PlayerSpawn;
	public Transform m_PlayerPivot;
	public Transform m_GoalSpawn;
	
	/// <summary>
	/// Goal objects this player has scored on, in order. OnActivatePlayer walks this list to reset
	/// and refill them, and GetGoalCount reports its size.
	/// </summary>
	private List<GameObject> m_GoalState;
	
	/// <summary>
	/// While true the death handlers do nothing. It is set on death and on scoring a goal, and
	/// cleared by OnEndInvuln, InstantRespawn, OnReEnable and GoalRespawn.
	/// </summary>
	public bool m_DireFrog;
	/// <summary>
	/// True from Death until OnReEnable; LateGoal gives up while it is set, so a goal reached
	/// during death does not count.
	/// </summary>
	public bool m_Dying;
	public bool m_GoalTrigger;
	private ZInputControllerBehaviour m_Controller;
	
	private ZPathPlatformRiderBehaviour m_PlatformRider;
  
	public AudioSource DeathSound;
  
	public GameObject m_ScoreParticle;
	public AudioSource m_PickupSound;
  
	/// <summary>
	/// Row index worked out from the z position in OnFinishMove.
	/// </summary>
	public int m_CurrentRow;

	private GameObject m_DeathParticle;
	private GameObject m_RespawnParticle;
	private Animation m_Derez;
	private Animation m_Respawn;
	
  /// <summary>
  /// Index 0 freezes, 1 respawns and 2 inverts the other players; m_HasPowerup picks the entry.
  /// </summary>
  private EventDelegate[] m_Powerups;

	/// <summary>
	/// -1 means no power-up is held; otherwise it indexes m_Powerups and offsets the power-up sound
	/// effect.
	/// </summary>
	public int m_HasPowerup = -1;

	private GameObject m_ScoreObj;
  
	private ZGameModeState m_GameModeState;
  
  	/// <summary>
  	/// Decremented once each time bullet time ends while the motion blur is on.
  	/// </summary>
  	public uint m_BulletTimeSlots = 3;
  	public float m_BulletTimeScale = 0.1f;
	
	/// <summary>
	/// One flag per row, 13 in all, cleared by ResetRowsVisited.
	/// </summary>
	public bool[] m_RowsVisited = new bool[13];
    
  	/// <summary>
  	/// Playback direction and rate of the "DeRes" clip: 1 plays the death dissolve forward, -2
  	/// plays it backward at double speed for respawn. OnTimeChange multiplies it by the global time
  	/// scale.
  	/// </summary>
  	private float m_DerezSpeed = 1.0f;
  	/// <summary>
  	/// Controller move speed read in Start, restored after death and on restarts.
  	/// </summary>
  	private float m_InitialSpeed = 1.0f;
  
	// HACK HACK HACK
	Transform m_HackPrevTarget;
	/// <summary>
	/// Goal from the most recent OnGoalEnter; LateGoal reads it, so a second goal inside the
	/// one-second delay replaces the first.
	/// </summary>
	GameObject m_GoalObject;
	GameObject m_PowerUpObject;
	GameObject m_InvertObject;
	
	/// <summary>
	/// Sets up effects, audio, score text and the game-mode state; runs only for a root object and
	/// returns before any setup when parented.
	/// </summary>
	private void Start()
	{
    	m_HasPowerup = -1;
    	m_GoalTrigger = false;
    
    	// A parented instance keeps every reference unset, so the later handlers would find no
    	// controller or mode state.
    	if (gameObject.transform.parent != null)
    	{
      		return;
    	}
    	
		// Children are matched by exact name; a child without one of these four names is ignored.
		for (int i = 0; i < transform.childCount; ++i)
		{
      		Transform child = transform.GetChild(i);
			if (child.gameObject.name == "DeathParticle")
			{
        		m_DeathParticle = child.gameObject;
				m_DeathParticle.SetActiveRecursively( false );
			}
	        else if (child.name == "RespawnParticle")
			{
  	          	m_RespawnParticle = child.gameObject;
        	    m_RespawnParticle.SetActiveRecursively(false);
			}
    		else if (child.name == "DeathAnim")
      		{
        		m_Derez = child.gameObject.GetComponentInChildren<Animation>();
          		MeshRenderer[] renderers = child.gameObject.GetComponentsInChildren<MeshRenderer>();
          		List<Material> materials = new List<Material>();
          		// Each renderer gets the player color; the distinct material instances are
          		// collected so the fade script can drive all of them.
          		for (int j = 0; j < renderers.Length; ++j)
          		{
            		renderers[j].material.SetColor("_Color", ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)m_PlayerId));
            		if (!materials.Contains(renderers[j].material))
            		{
              			materials.Add(renderers[j].material);
            		}
          		}
          
          		ZFadeInOut script = m_Derez.gameObject.GetComponent<ZFadeInOut>();
          		if (script)
          		{
				    script.m_Materials = materials.ToArray();
          		}
          		
				child.gameObject.SetActiveRecursively( false );
      		}
      		else if (child.name == "RespawnAnim")
      		{
        		m_Respawn = child.gameObject.GetComponentInChildren<Animation>();
				child.gameObject.SetActiveRecursively( false );
      		}
		}
    	
    	// Detaching these children keeps the effects where they are placed, separate from the
    	// player's moves; they are then hidden until used.
    	if (m_DeathParticle)
    	{
      		m_DeathParticle.gameObject.transform.parent = null;
      		m_DeathParticle.gameObject.SetActiveRecursively( false );
    	}
    	if (m_RespawnParticle)
    	{
      		m_RespawnParticle.gameObject.transform.parent = null;
      		m_RespawnParticle.gameObject.SetActiveRecursively( false );
    	}
    	if (m_Derez)	
    	{
      		// Detaches the Animation's parent, the rig that death and respawn later position and
      		// rotate, from the player hierarchy.
      		m_Derez.gameObject.transform.parent.parent = null;
      		m_Derez.gameObject.SetActiveRecursively( false );
    	}
    	if (m_Respawn)
    	{
      		m_Respawn.gameObject.transform.parent.parent = null;
      		m_Respawn.gameObject.SetActiveRecursively( false );
    	}
  
    	// With neither a dissolve animation nor a death particle, one loaded burst serves as both
    	// the death and the respawn particle.
    	if (m_Derez == null && m_DeathParticle == null)
    	{
      		m_DeathParticle = (GameObject)Instantiate(Resources.Load("Particles/FlyBurst") );
      		m_DeathParticle.SetActiveRecursively( false );
      		m_RespawnParticle = m_DeathParticle;
    	}
  
     	// OnTimeChange is called whenever the manager's time scale changes, so the dissolve clip
     	// follows slow motion.
     	ZGameStateManager.m_InstanceRef.m_TimeScaleObjects += OnTimeChange;
    
		// Assumes the main camera is two levels under the object holding the path camera script.
		// The current target is saved so bullet time can restore it.
		ZSyncPathCameraBehaviour cameraScript = Camera.main.transform.parent.parent.GetComponent<ZSyncPathCameraBehaviour>( );
		m_HackPrevTarget = cameraScript.m_Target;

		m_PlayerAudio = gameObject.AddComponent<AudioSource>();
		m_PlayerAudio.panLevel = 0.5f;

		if ( !m_ScoreParticle )
		{
			m_ScoreParticle = GameObject.Find("_UI_ScoreText");
    	}
		// The template is cloned so each player gets its own tinted copy at 0.6 alpha; later score
		// popups are cloned from this copy.
		if ( m_ScoreParticle )
		{
      		m_ScoreParticle = (GameObject)Instantiate( m_ScoreParticle );
			Renderer renderer = m_ScoreParticle.GetComponentInChildren<Renderer>( );
			Color color = ZGameStateManager.m_InstanceRef.GetPlayerColor( (uint)m_PlayerId );
			renderer.material.SetColor( "_MainColor", new Color( color.r, color.g, color.b, 0.6f ));

			ZSyncPathScoreBehaviour syncScript = m_ScoreParticle.GetComponent<ZSyncPathScoreBehaviour>( );
			ZSyncPathBehaviour pathscript = GetComponent<ZSyncPathBehaviour>( );
			syncScript.m_Path = pathscript;
		}

    	m_PlatformRider = gameObject.GetComponent<ZPathPlatformRiderBehaviour>( );
    
		// The list capacity is the level's total goal count; the list still starts empty.
		m_GoalState = new List<GameObject>( (int)ZGameStateManager.m_InstanceRef.GetTotalGoals() );

		m_Controller = gameObject.GetComponent<ZInputControllerBehaviour>( );
    	m_InitialSpeed = m_Controller.m_MoveSpeed;
    
    	m_Powerups = new EventDelegate[3];
    	m_Powerups[0] = FreezePlayers;
    	m_Powerups[1] = RespawnPlayers;
		m_Powerups[2] = InvertPlayers;

		ZGameStateManager.GameMode gameMode = ZGameStateManager.m_InstanceRef.GetGameMode();
    	// The id now comes from the controller. Colors applied earlier in Start used the value
    	// m_PlayerId held before this line.
    	m_PlayerId = m_Controller.m_PlayerController;
    
		// PAINT and TILE_CAPTURE both use the tile state; modes not listed get the default state.
		switch ( gameMode )
		{
			case ZGameStateManager.GameMode.BATTLE:
				m_GameModeState = new ZBattleState(this);
				break;
			case ZGameStateManager.GameMode.LADY_FROG:
				m_GameModeState = new ZLadyFrogState(this);
				break;
			case ZGameStateManager.GameMode.TILE_CAPTURE:
				m_GameModeState = new ZTileState(this);
				break;
			case ZGameStateManager.GameMode.TWO_FROG:
				m_GameModeState = new ZTwoFrogState(this);
				break;
      		case ZGameStateManager.GameMode.GOAL_CAPTURE:
        		m_GameModeState = new ZGoalCaptureState(this);
	        	break;
      		case ZGameStateManager.GameMode.PAINT:
        		m_GameModeState = new ZTileState(this);
        		break;

			default:
        		m_GameModeState = new ZDefaultState(this);
				break;
		}	   
    ZGameStateManager.m_InstanceRef.RegisterFrogModel( m_Controller.m_ViewModel, (uint)m_PlayerId);
	}
	
  	/// <summary>
  	/// Tints every material that has a _Color property on the given dissolve object, then uses its
  	/// Animation for later death and respawn playback.
  	/// </summary>
  	public void SetDerez( GameObject derez )
  	{
    	Renderer[] renderers = derez.GetComponentsInChildren<Renderer>();
    	if ( renderers.Length > 0 )
    	{
      		foreach ( Renderer r in renderers )
      		{
        		foreach ( Material m in r.materials )
        		{
          			if ( m.HasProperty( "_Color" ) )
          			{
            			m.SetColor( "_Color", ZGameStateManager.m_InstanceRef.GetPlayerColor((uint)m_PlayerId) );
	          		}
    	    	}
    	  	}
    	}
    	m_Derez = derez.GetComponentInChildren<Animation>();
  	}
  
  	/// <summary>
  	/// Starts the mode state; it must come after Start has built m_GameModeState.
  	/// </summary>
  	public void Init()
  	{
    	m_GameModeState.OnStart();
  	}
  
  	/// <summary>
  	/// Expects battle mode: the cast throws if the mode state is not a ZBattleState.
  	/// </summary>
  	public bool DeathVolumeState()
  	{
		ZBattleState battle = (ZBattleState)m_GameModeState;
    	return battle.DeathVolumeState();
  	}
  
  	/// <summary>
  	/// Counts come from a ZFrogSteal child; without one the result is 0.
  	/// </summary>
  	public int GetLadyFrogCount()
  	{
    	ZFrogSteal steal = GetComponentInChildren<ZFrogSteal>();
    	if ( steal != null )
    	{
      		return steal.GetLadyFrogCount();
    	}
    	return 0;
  	}
  
  	public bool IsOnPlatform()
  	{
    	return m_PlatformRider.IsOnPlatform();
  	}
  
  	/// <summary>
  	/// Returns 0 when the goal list was never created (parented instances).
  	/// </summary>
  	public uint GetGoalCount()
  	{
    	uint count = 0;
    	if ( m_GoalState != null )
    	{
      		count = (uint)m_GoalState.Count;
    	}
    	return count;
  	}
  
  	public void OnEnterBulletDeathCondition()
  	{
    	Debug.Log("[" + Time.time + "] PlayerState entered bullet death condition.", this);
    	if ( !m_DireFrog )
    	{
      		Death();
    	}
  	}

  	public void OnEnterWaterDeathCondition()
  	{
    	Debug.Log("[" + Time.time + "] PlayerState entered water death condition.", this);
    	if ( !m_DireFrog )
    	{
      		ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint( ZAudioManager.ZSoundEffect.SE_FrogDeath, transform.position );
			Death();
   		}
  	}
  
  	/// <summary>
  	/// During bullet time the death is passed to the controller as pending rather than run now, and
  	/// this branch does not check m_DireFrog.
  	/// </summary>
  	public void OnEnterDeathVolume( GameObject gobj )
  	{
    	if ( ZGameStateManager.m_InstanceRef.GetBulletTime() && m_Controller )
    	{
      		m_Controller.SetBulletDeathPending( true );
    	}
    	else if ( !m_DireFrog )
    	{
			Death();
    	}
  	}
  
  	private void OnAllGoalsCleared()
  	{
  	}
  
  	/// <summary>
  	/// Loads this player's stored time into the death timer, then resets each goal it has scored
  	/// and refills that goal slot in the manager.
  	/// </summary>
  	public void OnActivatePlayer()
  	{
    	ZGameStateManager.m_InstanceRef.SetTimeRemainingDeathTimer( ZGameStateManager.m_InstanceRef.GetPlayerTime((uint)m_PlayerId));
		for ( int i = 0; i < m_GoalState.Count; ++i )
		{
      		ZNeoGoalTriggerBehaviour script = m_GoalState[i].GetComponentInChildren<ZNeoGoalTriggerBehaviour>();
      		if ( script )
      		{
        		Debug.Log("Resetting Goal");
        		script.TriggerModel();
      		}
			ZGameStateManager.m_InstanceRef.RefillGoal(m_PlayerId);
    	}
	}

	/// <summary>
	/// Advances the manager's current player, activates that next player before deactivating this
	/// one.
	/// </summary>
	private void OnDeactivatePlayer()
	{
    	ZGameStateManager.m_InstanceRef.SetCurrentPlayer( ZGameStateManager.m_InstanceRef.GetCurrentPlayer() + 1 );
		ZGameStateManager.m_InstanceRef.PlayerActivation( ZGameStateManager.m_InstanceRef.GetCurrentPlayer(), true );
		ZGameStateManager.m_InstanceRef.PlayerActivation( (uint)m_PlayerId, false );
	}
	
	private void IncreaseSpeed( float speed )
	{
		ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
		controller.IncreaseSpeed( speed );
	} 
	
	public void OnDeactivateDeathVolume()
	{
		ZBattleState battle = (ZBattleState)m_GameModeState;
    	battle.OnDeactivateDeathVolume();
	}
	
	public void OnFinalDeath()
	{
    	OnExitBulletTime();
    
		if ( ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.BATTLE )
		{
			ZGameStateManager.m_InstanceRef.PlayerGameOver( (uint)m_PlayerId );
		}
    	else
    	{
      		ZGameStateManager.m_InstanceRef.PlayerGameOver( (uint)m_PlayerId );
    	}
	}
  
	/// <summary>
	/// Full reset: colors, controls, speed, flags and mode state, then pending delayed events are
	/// cleared and the player is placed back at spawn.
	/// </summary>
	public void OnRestartGame()
	{    
    	ResetModel();
    	m_Controller.InitializeControllerMap();
    	m_Controller.SetSpeed( m_InitialSpeed );
    	m_Dying = false;
    	m_GoalTrigger = false;
    
    	m_GameModeState.OnRestartGame();
    
    	// The DelayedEvent components are collected before ResetPlayer and destroyed after it, so
    	// pending respawn or power-up-end callbacks on this object do not fire. Delayed events
    	// created on other objects through ZDelayedEvent are not included.
    	DelayedEvent[] events = gameObject.GetComponents<DelayedEvent>();
    	ResetPlayer();
    	foreach ( DelayedEvent e in events )
    	{
			Destroy(e);
    	}
    	
    	InstantRespawn();
    
		if ( m_Derez )
		{
			m_Derez.gameObject.SetActiveRecursively( false );
		}
		if ( m_Respawn )
		{
			m_Respawn.gameObject.SetActiveRecursively( false );
		}
	}
	
	public void SetSpeed( float speed )
	{
		ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
		controller.SetSpeed( speed );
	}
	
	/// <summary>
	/// Marks the goal at once but scores it one second later through LateGoal, which lets a death
	/// in that window cancel it.
	/// </summary>
	public void OnGoalEnter( GameObject gobj )
	{
		m_GoalTrigger = true;
		m_GoalObject = gobj;
      	ZDelayedEvent.CreateDelayedEvent( gobj, LateGoal, 1.0f, false );
	}
	
	/// <summary>
	/// Scoring goes ahead only if the player is not dying and the goal's LateTrigger accepts it.
	/// The player then becomes invulnerable, the goal is recorded, controls are reset, the mode
	/// state is told, and the manager fills the goal slot.
	/// </summary>
	private void LateGoal()
	{
    	if ( m_Dying )
    	{
      		return;
    	}
    	
		GameObject gobj = m_GoalObject;
		ZNeoGoalTriggerBehaviour goalScript = gobj.GetComponent<ZNeoGoalTriggerBehaviour>();
    	if ( !goalScript.LateTrigger(this) )
    	{
      		return;
    	}
     
		m_DireFrog = true;
    
    	if ( m_GoalState != null )
    	{
      		m_GoalState.Add( gobj );
    	}

    	ResetPlayer();

    	m_GameModeState.OnGoal(gobj);
     
    	ZGameStateManager.m_InstanceRef.FillGoal(m_PlayerId);
	}

	public void OnPickupEnter( GameObject gobj )
	{
    	m_GameModeState.OnPickup(gobj);
	}
	
	/// <summary>
	/// Matches instantiated prefab names exactly: a fly lowers the spawner's fly count and is
	/// destroyed; a lady frog is destroyed and removed from the manager.
	/// </summary>
	private void DefaultPickup( GameObject gobj )
	{
		if ( gobj.name == "FlyTrigger(Clone)" )
		{
      		ZLogSpawner.DecrementFlyCount();
			Destroy( gobj );
		}
		if ( gobj.name == "LadyFrog(Clone)" )
		{
			Destroy( gobj );
      		ZGameStateManager.m_InstanceRef.RemoveLadyFrog();
		}
	}
	
	/// <summary>
	/// Does nothing while no power-up is held. The sound effect is found by offset from
	/// SE_FreezePower: held index 2 plays the enum value two places after it. The handler runs
	/// before the power-up is cleared.
	/// </summary>
	public void OnUsePowerup()
	{
    	if (m_HasPowerup >= 0)
    	{
        	// Only when player 0 is the sole human (players minus AI equals 1).
        	if ( m_PlayerId == 0 && ZGameStateManager.m_InstanceRef.GetNumPlayers() - ZGameStateManager.m_InstanceRef.GetNumAi() == 1 )
        	{
        		ZAwardManager.UnlockAward( 4 );
        	}
    		ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint( (ZAudioManager.ZSoundEffect)((int)ZAudioManager.ZSoundEffect.SE_FreezePower + m_HasPowerup), transform.position );
			m_Powerups[m_HasPowerup]();
			RemovePowerup();
		}
	}
	
	/// <summary>
	/// Clearing a power-up also lowers the log spawner's fly count.
	/// </summary>
	public void RemovePowerup()
	{
		m_HasPowerup = -1;
    	ZLogSpawner.DecrementFlyCount();
	}
	
  	/// <summary>
  	/// Spawns a four-second snow effect at a fixed world point and freezes every other player. A
  	/// new empty object carries the delayed event that unfreezes them after 4 seconds.
  	/// </summary>
  	private void FreezePlayers()
  	{
    	GameObject obj = (GameObject)Instantiate( Resources.Load("Particles/FreezeSnowFlakeParticle"), new Vector3(0, 5.0f, -14.5f), Quaternion.identity );
    	ZDespawn despawn = obj.AddComponent<ZDespawn>();
    	despawn.m_Despawn = 4.0f;
    	
    	uint count = ZGameStateManager.m_InstanceRef.GetNumPlayers();
    	for ( uint i = 0; i < count; ++i )
    	{

      		if ( i == m_PlayerId )
      		{
        		continue;
      		}
        
      		ZGameStateManager.m_InstanceRef.FreezePlayer( i );
    	}
    	
    	// Only one such holder is tracked; a second freeze before the first ends replaces the
    	// reference, so OnEndFreeze destroys the newer one.
    	m_PowerUpObject = new GameObject();
      	ZDelayedEvent.CreateDelayedEvent( m_PowerUpObject, OnEndFreeze, 4.0f, true );
    	
	}
	
	/// <summary>
	/// Destroys the holder object, then unfreezes every player except this one.
	/// </summary>
	private void OnEndFreeze()
	{
		Destroy ( m_PowerUpObject );
    	uint count = ZGameStateManager.m_InstanceRef.GetNumPlayers();
    	for ( uint i = 0; i < count; ++i )
    	{

      		if ( i == m_PlayerId )
      		{
        		continue;
      		}
        
      		ZGameStateManager.m_InstanceRef.UnFreezePlayer( i );
    	}
	}
  
  	/// <summary>
  	/// Sends every other player back through the manager's respawn; this player is skipped by id.
  	/// </summary>
  	private void RespawnPlayers()
  	{
    	uint count = ZGameStateManager.m_InstanceRef.GetNumPlayers();
    	for ( uint i = 0; i < count; ++i )
    	{
      		if ( i == m_PlayerId )
      		{
        		continue;
      		}
      		ZGameStateManager.m_InstanceRef.RespawnPlayer( i );
    	}
  	}
  
  	/// <summary>
  	/// Sets the spin rate of a child ZDecoSpinner if there is one.
  	/// </summary>
  	public void DecoCardSpeed( float speed )
  	{
    	ZDecoSpinner deco = GetComponentInChildren<ZDecoSpinner>();
    	if ( deco )
    	{
      		deco.m_Yaw = speed;
    	}
  	}

  	private void PointSteal()
	{
		GameObject obj = (GameObject)Instantiate( Resources.Load("Particles/BattlePointsStealParticle"), new Vector3(0, 5.0f, -14.5f), Quaternion.identity );
		ZDespawn despawn = obj.AddComponent<ZDespawn>();
    	despawn.m_Despawn = 4.0f;
		ZGameStateManager.m_InstanceRef.PointSteal( (uint)m_PlayerId );
	}
	
	/// <summary>
	/// Turns frog stealing on for this player and spins the deco at 5; OnEndFrogSteal turns it off
	/// 10 seconds later.
	/// </summary>
	private void ActivateFrogSteal()
	{
		ZGameStateManager.m_InstanceRef.ActivateFrogSteal( (uint)m_PlayerId, true );
		CreateDelayedEvent( OnEndFrogSteal, 10.0f, true );
		DecoCardSpeed( 5.0f );
	}
	
	/// <summary>
	/// Matches by object name; every child particle renderer with that name is switched, and none
	/// if no name matches.
	/// </summary>
	public void ParticleRendererVisible( string particleName, bool visible  )
	{
		ParticleRenderer[] renderers = GetComponentsInChildren<ParticleRenderer>();
		foreach( ParticleRenderer r in renderers )
		{
			if ( r.name == particleName )
			{
				r.enabled = visible;
			}
		}
	}
	public void MeshRendererVisible( string meshName, bool visible  )
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach( Renderer r in renderers )
		{
			if ( r.name == meshName )
			{
				r.enabled = visible;
			}
		}
	}
	
	private void OnEndFrogSteal()
	{
		ZGameStateManager.m_InstanceRef.ActivateFrogSteal( (uint)m_PlayerId, false );
		ParticleRendererVisible( "FlyPowerupParticle", false );
	}
	
	/// <summary>
	/// Spawns a five-second effect and calls InvertPlayerController for each other player.
	/// EndInvert, scheduled after 5 seconds through a holder object, makes the same call again for
	/// the same players.
	/// </summary>
	private void InvertPlayers()
	{
    	GameObject obj = (GameObject)Instantiate( Resources.Load("Particles/BattleInvertPickUpParticle"), 
                                            		  new Vector3(0, 5.0f, -14.5f), 
													  Quaternion.identity );
    	ZDespawn despawn = obj.AddComponent<ZDespawn>();
    	despawn.m_Despawn = 5.0f;
    	
    	uint count = ZGameStateManager.m_InstanceRef.GetNumPlayers();
    	for ( uint i = 0; i < count; ++i )
    	{

      		if ( i == m_PlayerId )
      		{
        		continue;
      		}
        
      		ZGameStateManager.m_InstanceRef.InvertPlayerController( i );
    	}
    	
    	m_InvertObject = new GameObject();
      	ZDelayedEvent.CreateDelayedEvent( m_InvertObject, EndInvert, 5.0f, true );
    	
	}
	
	private void EndInvert()
	{
		Destroy( m_InvertObject );
    	uint count = ZGameStateManager.m_InstanceRef.GetNumPlayers();
    	for ( uint i = 0; i < count; ++i )
    	{

      		if ( i == m_PlayerId )
      		{
        		continue;
      		}
        
      		ZGameStateManager.m_InstanceRef.InvertPlayerController( i );
    	}
    	
	}
	
	public void OnTeleportEnter( GameObject gobj )
	{
		Teleport( gobj.transform );
	}
	
	/// <summary>
	/// Returns to the start screen on time-out unless the FREAKOUT option is on.
	/// </summary>
	public void OnTimeOut()
	{
    	if ( !ZGameStateManager.m_InstanceRef.CheckOption( ZGameStateManager.GameplayOptions.FREAKOUT ) )
    	{
      		ZGameStateManager.m_InstanceRef.EnterStartScreen();
    	}
	}
	
	public void OnSpawnScoreParticle()
	{
	}

	/// <summary>
	/// Clones the score text 4 units up at the player, shows the score, and sets the first waypoint
	/// of its path to the goal. For 'time' seconds a pulse scales it between its x scale and double
	/// that; then BeginScorePath sends it along the player's path.
	/// </summary>
	public void OnSpawnScoreParticle( GameObject goal, uint score, float time )
	{
		// Only the newest popup is kept in m_ScoreObj, so BeginScorePath acts on the latest one.
		m_ScoreObj = (GameObject)Instantiate( m_ScoreParticle, new Vector3(transform.position.x, 4.0f, transform.position.z ), Quaternion.identity );
		TextMesh text = m_ScoreObj.GetComponentInChildren<TextMesh>();
		text.text = score.ToString();
		text.transform.rotation = m_ScoreParticle.transform.rotation;

		ZSyncPathScoreBehaviour syncScript = m_ScoreObj.GetComponent<ZSyncPathScoreBehaviour>();
    	syncScript.m_Path.m_Waypoints[0] = goal.transform;
		
		ZScorePulse pulse = m_ScoreObj.AddComponent<ZScorePulse>();
    		pulse.m_ScaleMin = m_ScoreObj.transform.localScale.x;
    	pulse.m_ScaleMax = pulse.m_ScaleMin * 2.0f;
		GameObject.Destroy( pulse, time );
		
    	CreateDelayedEvent( BeginScorePath, time, true );
	}
  
  	/// <summary>
  	/// Restores the template scale after the pulse and links the popup to this player's path if
  	/// both scripts exist.
  	/// </summary>
  	public void BeginScorePath()
  	{
    	m_ScoreObj.transform.localScale = m_ScoreParticle.transform.localScale;
    	ZSyncPathScoreBehaviour syncScript = m_ScoreObj.GetComponent<ZSyncPathScoreBehaviour>();
    	ZSyncPathBehaviour pathscript = GetComponent<ZSyncPathBehaviour>();
    	if ( syncScript && pathscript )
    	{
			syncScript.RegisterPath(pathscript);        
		}
  	}
  	
  
	public void OnEndInvuln()
	{
    	m_DireFrog = false;
	}

	/// <summary>
	/// Resets controls now and starts the respawn effects 0.1 seconds later.
	/// </summary>
	public void OnRespawn()
	{
		ResetPlayer();
    	CreateDelayedEvent( PlayRespawnAnim, 0.1f, true );
	}
	
	private void ResetPlayer()
	{
    	m_GoalTrigger = false;
    	if ( m_PlatformRider )
    	{
      		m_PlatformRider.ResetPlatform();
    	}
    	if ( m_Controller )
    	{
	    	m_Controller.Reset();
    	}
	}
	
	/// <summary>
	/// Moves the player to spawn, then plays the respawn effect and waits for it before OnReEnable
	/// gives control back. Waits: 1 second for a particle; the clip length if a respawn animation
	/// exists; otherwise the dissolve played backward at double speed, so a 1.2 s clip waits 0.6 s.
	/// With none of these the wait is 0.
	/// </summary>
	public void RespawnPlayer()
	{   
    	ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint( ZAudioManager.ZSoundEffect.SE_Player_Respawn, transform.position );
    	Teleport( m_PlayerSpawn );
    
    	float time = 0.0f;
    	
    	if ( m_RespawnParticle )
    	{
     		time = 1.0f;
      		if ( m_RespawnParticle )
      		{
        		GameObject part = (GameObject)Instantiate( m_RespawnParticle, transform.position, Quaternion.identity );
      	  		ZDespawn despawn = part.AddComponent<ZDespawn>();
      	  		part.SetActiveRecursively( true );
      	  		despawn.m_Despawn = 1.5f;
      		}
    	}
    	
		if ( m_Respawn )
		{
			m_Respawn.gameObject.SetActiveRecursively( true );
			m_Respawn.gameObject.transform.parent.position = transform.position;
			m_Respawn.gameObject.transform.parent.rotation = m_Controller.m_ViewModel.transform.localRotation;
      		m_Respawn["Respawn"].speed = 1.0f;
      		
			m_Respawn.Play( "Respawn" );
			// A respawn animation overrides the particle's 1 second, and the dissolve branch below
			// is then skipped.
			time = m_Respawn["Respawn"].length;
		}
    	else if ( m_Derez )
    	{
      		m_Derez.gameObject.SetActiveRecursively( true );
      		
      		ZFadeInOut script = m_Derez.gameObject.GetComponent<ZFadeInOut>();
       		if ( script )
        	{
       			script.m_FadeSpeed = -1.0f;
       			script.m_FadeTime = m_Derez.animation[ "DeRes" ].length;
       			script.m_MaxFade = 1.0f;
        		script.Init( 0 );
        	}
      		
			m_Derez.gameObject.transform.parent.position = transform.position;
			m_Derez.gameObject.transform.parent.rotation = m_Controller.m_ViewModel.transform.localRotation;
      		m_Derez.gameObject.transform.parent.Rotate( new Vector3(0.0f, 180.0f, 0.0f) );
      		// Starts the clip at its end so the negative speed plays the dissolve in reverse.
      		m_Derez.animation[ "DeRes" ].time = m_Derez[ "DeRes" ].length;
      		
      		m_Derez.Play( "DeRes" );
      		m_DerezSpeed = -2.0f;
      		m_Derez.animation[ "DeRes" ].speed = m_DerezSpeed;
      		
      		time = m_Derez[ "DeRes" ].length / ( Mathf.Abs( m_DerezSpeed ) );
    	}

    	CreateDelayedEvent( OnReEnable, time, true );
    	transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}
	
	public void DeactivatePlayer()
	{
    	gameObject.SetActiveRecursively( false );
	}
	
	/// <summary>
	/// Puts the player straight back at spawn with controls, visible model and idle animation.
	/// Unlike OnReEnable it does not clear m_Dying.
	/// </summary>
	public void InstantRespawn()
	{
		if ( m_PlatformRider )
    	{
			m_PlatformRider.ResetPlatform();
		}
		
    	if ( m_Controller )
    	{
      		m_Controller.Reset();
		}
			
    	m_DireFrog = false;
    	
    	if ( m_Derez )
    	{
      		// The speed is set back to forward only while the rig is active, ready for the next
      		// death.
      		if ( m_Derez.gameObject.active )
      		{
        		m_DerezSpeed = 1.0f;
      	  		m_Derez.animation[ "DeRes" ].speed = m_DerezSpeed;
      		}
      		m_Derez.gameObject.SetActiveRecursively( false );
    	}
    	ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
    	controller.enabled = true;
    	Renderer[] renderers = controller.m_ViewModel.GetComponentsInChildren<Renderer>();
    	foreach ( Renderer r in renderers )
    	{	
      		r.enabled = true;
		}

		if ( controller.m_Anim )
		{
			controller.m_Anim.Play( "Idle" );
		}
		else
		{
			// Models without an Animation use the mesh-swap animator; this assumes one is in the
			// view model.
			ZMeshSwapAnimationBehaviour swap = controller.m_ViewModel.GetComponentInChildren<ZMeshSwapAnimationBehaviour>();
			swap.enabled = true;
			swap.ResetMesh();
		}
	  
	  	transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		Teleport( m_PlayerSpawn );
	}
	
	/// <summary>
	/// Last step of the respawn chain: clears the death, invulnerability and goal flags, hides both
	/// effect rigs, and restores control, renderers and idle.
	/// </summary>
	private void OnReEnable()
	{
    		m_Dying = false;
    		m_DireFrog = false;
    		m_GoalTrigger = false;

    		if ( m_Derez )
    		{
      			if ( m_Derez.gameObject.active )
      			{
        			m_DerezSpeed = 1.0f;
      	  			m_Derez.animation[ "DeRes" ].speed = m_DerezSpeed;
      			}
      			m_Derez.gameObject.SetActiveRecursively( false );
    		}
    		if ( m_Respawn )
    		{
      			m_Respawn.gameObject.SetActiveRecursively( false );
    		}
    		
    		ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
    		controller.enabled = true;
    		Renderer[] renderers = controller.m_ViewModel.GetComponentsInChildren<Renderer>();
    		foreach ( Renderer r in renderers )
    		{	
      			r.enabled = true;
			}
			
			if ( controller.m_Anim )
			{
				controller.m_Anim.Play( "Idle" );
			}
			else
			{
				ZMeshSwapAnimationBehaviour swap = controller.m_ViewModel.GetComponentInChildren<ZMeshSwapAnimationBehaviour>();
				swap.enabled = true;
				swap.ResetMesh();
			}
	}
  
  	/// <summary>
  	/// Puts the player at the goal spawn after a goal and clears invulnerability. Unlike OnReEnable
  	/// it does not turn renderers back on or reset a mesh-swap model.
  	/// </summary>
  	public void GoalRespawn()
  	{
    	ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
    	controller.enabled = true;
    	
		if ( controller.m_Anim )
		{
			controller.m_Anim.Play( "Idle" );
		}
    	
		if ( m_PlatformRider )
    	{
			m_PlatformRider.ResetPlatform();
		}
		
    	if ( m_Controller )
    	{
      		m_Controller.Reset();
		}

    	Teleport( m_GoalSpawn );    
    	m_DireFrog = false;
  	}
	
	/// <summary>
	/// Each delayed call is a DelayedEvent component on this object; the restart methods find and
	/// destroy these components to cancel them.
	/// </summary>
	private void CreateDelayedEvent( DelayedEvent.PlayerEvent method, float frameDelay, bool time )
	{
    	DelayedEvent delayed = gameObject.AddComponent<DelayedEvent>();
    	delayed.Initialize( method, frameDelay, time );
	}
	
	private void CreateDelayedEvent( DelayedEvent.PlayerEvent method, DelayedEvent.PlayerEvent update, float frameDelay, bool time )
	{
    	DelayedEvent delayed = gameObject.AddComponent<DelayedEvent>();
    	delayed.Initialize( method, update, frameDelay, time );
	}
	
  	/// <summary>
  	/// Order matters: the flags go first so repeated triggers are ignored. PlayDeathAnim places the
  	/// dissolve rig at the death point before DefaultDeath teleports the player to spawn, so the
  	/// effect stays where the player died.
  	/// </summary>
  	private void Death()
  	{    	
    	m_DireFrog = true;
    	m_GoalTrigger = false;
    	m_Dying = true;
    
    	ZGameStateManager.m_InstanceRef.IncrementStats((uint)m_PlayerId, (uint)ZPlayerGameStats.DEATHS, 1);
    
    	PlayDeathAnim();

    	ResetPlayer();

    	m_GameModeState.OnDeath();
    
    	DefaultDeath();
  	}
	
  	/// <summary>
  	/// With INF_LIVES the life count is not touched. Otherwise, with 0 lives left and not in
  	/// TWO_FROG, this is the final death; else a life is taken unless in TWO_FROG. From 1 life: the
  	/// first death leaves 0, the next one is final.
  	/// </summary>
  	private void DefaultDeath()
  	{
    	Teleport( m_PlayerSpawn );
    	SetSpeed( m_InitialSpeed );
    	
    	if ( ZGameStateManager.m_InstanceRef.CheckOption( ZGameStateManager.GameplayOptions.INF_LIVES ) )
    	{
      		m_DireFrog = true;
      		return;
    	}
    	
    	if ( ZGameStateManager.m_InstanceRef.GetLifeCount(m_PlayerId) == 0 && ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.TWO_FROG )
    	{
      		m_DireFrog = true;
      		OnFinalDeath();
    	}
    	else
    	{
      		m_DireFrog = true;
      		if ( ZGameStateManager.m_InstanceRef.GetGameMode() != ZGameStateManager.GameMode.TWO_FROG )
      		{
        		ZGameStateManager.m_InstanceRef.AddLifeCount(m_PlayerId, -1);
      		}
    	}
  	}
  
  	/// <summary>
  	/// Turns the dissolve rig to face the model, hides the model and disables input, then runs
  	/// RespawnPlayer.
  	/// </summary>
  	public void PlayRespawnAnim()
  	{
    	ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
    	
		if ( m_Derez )
		{
			m_Derez.gameObject.transform.parent.rotation = controller.m_ViewModel.transform.localRotation;
			m_Derez.gameObject.transform.parent.Rotate( new Vector3(0.0f, 180.0f, 0.0f) );
      		m_Derez.gameObject.SetActiveRecursively( true );
		}
    
    	controller.enabled = false;
    	Renderer[] renderers = controller.m_ViewModel.GetComponentsInChildren<Renderer>();
    	foreach ( Renderer r in renderers )
    	{
      		r.enabled = false;
    	}
    
    	RespawnPlayer();
  	}

  	/// <summary>
  	/// Hides the model, disables input and mesh swapping, and plays the dissolve forward at the
  	/// player's position. RespawnPlayer is scheduled after the clip length, or after 3 seconds when
  	/// a death particle exists, which overrides the clip length.
  	/// </summary>
  	public void PlayDeathAnim()
  	{
    	m_DireFrog = true;
    	ZInputControllerBehaviour controller = GetComponent<ZInputControllerBehaviour>();
    	controller.enabled = false;
    	Renderer[] renderers = controller.m_ViewModel.GetComponentsInChildren<Renderer>();
    	
    	ZMeshSwapAnimationBehaviour swap = controller.m_ViewModel.GetComponent<ZMeshSwapAnimationBehaviour>();
    	if ( swap )
    	{
      		swap.enabled = false;
    	}
    
    	foreach ( Renderer r in renderers )
    	{
      		r.enabled = false;
    	}
    
    	float time = 0.0f;
    
    	if ( m_Derez )
    	{
      		m_Derez.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
      		
      		ZFadeInOut script = m_Derez.gameObject.GetComponent<ZFadeInOut>();
    		if ( script )
    		{
       			script.m_FadeSpeed = 1.0f;
      			script.m_FadeTime = m_Derez.animation[ "DeRes" ].length;
      			script.m_MaxFade = 1.0f;
       			script.Init( 1 );
    		}
    		
			m_Derez.gameObject.transform.parent.position = transform.position;
			m_Derez.gameObject.transform.parent.gameObject.SetActiveRecursively(true);
      		
			m_Derez.gameObject.transform.parent.rotation = controller.m_ViewModel.transform.localRotation;
			m_Derez.gameObject.transform.parent.Rotate( new Vector3(0.0f, 180.0f, 0.0f) );
      		m_DerezSpeed = 1.0f;
      		m_Derez[ "DeRes" ].speed = m_DerezSpeed;
      		m_Derez[ "DeRes" ].time = 0.0f;
      		m_Derez.Play( "DeRes" );
      		time = m_Derez.animation[ "DeRes" ].length;
    	}
    
    	if ( m_DeathParticle )
    	{
      		GameObject part = (GameObject)Instantiate( m_DeathParticle, transform.position, Quaternion.identity );
            ZDespawn despawn = part.AddComponent<ZDespawn>();
            despawn.m_Despawn = 3.0f;
            
      		time = 3.0f;
    	}
    
    	CreateDelayedEvent( RespawnPlayer, time, true );
  	}
  
  	/// <summary>
  	/// Camera changes happen only if the main camera has the motion blur. The camera's previous
  	/// target is saved, then it follows this player at path speed 85; the global time scale drops
  	/// to m_BulletTimeScale.
  	/// </summary>
  	public void OnEnterBulletTime()
  	{
    	PostEffectMotionBlur blur = Camera.main.GetComponent<PostEffectMotionBlur>();
    	if ( blur )
    	{
      		blur.m_Enabled = true;
      		ZSyncPathCameraBehaviour cameraScript = Camera.main.transform.parent.parent.GetComponent<ZSyncPathCameraBehaviour>( );
      		m_HackPrevTarget = cameraScript.m_Target;
      		cameraScript.m_Player = transform;
      		cameraScript.m_Target = transform;
      		cameraScript.m_Centroid = transform;
      		cameraScript.m_Path.m_Speed = 85.0f;
    	}
    
    	ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint( ZAudioManager.ZSoundEffect.SE_Enter_Bullettime, transform.position );
    	ZGameStateManager.m_InstanceRef.SetTimeScale( m_BulletTimeScale );
    	ZGameStateManager.m_InstanceRef.SetBulletTime( true );
  	}
  
  	/// <summary>
  	/// If blur was active, sends a trail along this player's path and uses up one bullet-time slot.
  	/// The camera's saved target and path speed 20 are restored, the music pitch is reset only in
  	/// single player, and time returns to normal.
  	/// </summary>
  	public void OnExitBulletTime()
  	{    
    	PostEffectMotionBlur blur = Camera.main.GetComponent<PostEffectMotionBlur>();
    	if ( blur )
    	{
      		if ( blur.m_Enabled )
      		{
        		GameObject trail = (GameObject)Instantiate( Resources.Load("Particles/HyperTrail"), transform.localPosition, Quaternion.identity );
        		ZSyncPathScoreBehaviour syncscript = trail.GetComponent<ZSyncPathScoreBehaviour>();
        		ZSyncPathBehaviour pathscript = GetComponent<ZSyncPathBehaviour>();
        		syncscript.m_Path = pathscript;
      	  		syncscript.RegisterPath( pathscript );
        		pathscript.m_Waypoints[0] = transform;
        		// This moves the waypoint's own transform, so the player's path keeps this
        		// position afterwards.
        		pathscript.m_Waypoints[1].transform.position = new Vector3(14f, 1f, 0f);
        		syncscript.m_Start = 0;
        
        		trail.transform.parent = pathscript.transform;
        
        		m_BulletTimeSlots--;
      		}
      		blur.Disable();
      		ZSyncPathCameraBehaviour cameraScript = Camera.main.transform.parent.parent.GetComponent<ZSyncPathCameraBehaviour>( );
      		cameraScript.m_Target = m_HackPrevTarget;
      		cameraScript.m_Player = null;
      		cameraScript.m_Centroid = null;
      		cameraScript.m_Path.m_Speed = 20.0f;
    	}
    	
    	if ( !ZGameStateManager.m_InstanceRef.IsMultiplayer() )
    	{
      		ZAudioManager.m_InstanceRef.ChangeMusicPitch( 1.0f );
    	}
    	
    	ZGameStateManager.m_InstanceRef.SetTimeScale( 1.0f );
    	ZGameStateManager.m_InstanceRef.SetBulletTime( false );
  	}
  
  	/// <summary>
  	/// Removes any color-cycling component, then PAINT and TRON levels reset to the player color
  	/// and other levels to the mesh's own color.
  	/// </summary>
  	private void ResetModel()
  	{
    	ZColorLoop loop = gameObject.GetComponent<ZColorLoop>();
    	if ( loop )
    	{
      		Destroy( loop );
    	}
    	uint type = ZGameStateManager.m_InstanceRef.GetLevelType();
    	switch ( type )
    	{
      		case (uint)ZGameStateManager.LevelType.PAINT:
      		case (uint)ZGameStateManager.LevelType.TRON:
        		ZGameStateManager.m_InstanceRef.ResetToPlayerColor( (uint)m_PlayerId );
        		break;
      		default:
        		ZGameStateManager.m_InstanceRef.ResetToMeshColor( (uint)m_PlayerId );
        		break;
    	}
  	}

  	/// <summary>
  	/// Cancels pending delayed events first so stale respawns cannot fire during the reset.
  	/// Mode-state reset and respawn happen only while the object is active.
  	/// </summary>
  	public void OnRestartRound()
  	{
    	DelayedEvent[] events = gameObject.GetComponents<DelayedEvent>();
    	foreach ( DelayedEvent e in events )
    	{
      		Destroy(e);
    	}
    
    	ResetModel();
    	m_Controller.InitializeControllerMap();
    	m_Controller.SetSpeed( m_InitialSpeed );
    	m_Dying = false;
    	m_GoalTrigger = false;
    
    	if ( gameObject.active )
    	{
    		m_GameModeState.OnRestartRound();
    	}
    
		if ( m_Derez )
		{
      		// The rig is briefly activated so the clip can be rewound to forward at time 0, then
      		// hidden again.
      		m_Derez.gameObject.SetActiveRecursively( true );
      		m_DerezSpeed = 1.0f;
      		m_Derez.animation[ "DeRes" ].speed = m_DerezSpeed;
      		m_Derez.animation[ "DeRes" ].time = 0.0f;
			m_Derez.gameObject.SetActiveRecursively( false );
		}
		if ( m_Respawn )
		{
			m_Respawn.gameObject.SetActiveRecursively( false );
		}
    	if ( gameObject.active )
    	{
			ResetPlayer();
			RespawnPlayer();
		}
	}
    
  	/// <summary>
  	/// Scales the dissolve clip by the current time scale while keeping its direction: scale 0.1
  	/// with m_DerezSpeed -2 gives -0.2.
  	/// </summary>
  	public void OnTimeChange()
  	{
    	if ( m_Derez )
    	{
      		m_Derez.animation[ "DeRes" ].speed = ZGameStateManager.m_InstanceRef.GetTimeScale() * m_DerezSpeed;
      		m_Derez.Play( "DeRes" );
    	}
  	}
  	
  	/// <summary>
  	/// Adds 20.5 to z, plus 0.1 to absorb float error, and truncates: z = -19.5 gives row 1, and
  	/// -19.5001 still gives 1.
  	/// </summary>
  	public void OnFinishMove()
  	{
    	m_CurrentRow = (int)( transform.position.z + 20.5f + 0.1f );
    	m_GameModeState.OnFinishMove();
  	}
  	
  	public void ResetRowsVisited()
  	{
    	for ( int i = 0; i < m_RowsVisited.Length; ++i )
    	{
      		m_RowsVisited[i] = false;
    	}
  	}
  
	private void ScaleOut()
	{
    	// Each call widens x and z by 0.005 and shortens y by 0.010.
    	transform.localScale += new Vector3(0.005f, -0.010f, 0.005f);
	}
	
	/// <summary>
	/// The controller is told first, then position and rotation are copied and the pivot is turned
	/// to match.
	/// </summary>
	private void Teleport( Transform t )
	{
    	if ( m_Controller )
    	{
      		m_Controller.OnTeleport( t );
    	}
		transform.position = t.transform.position;
		transform.rotation = t.transform.rotation;
    	m_PlayerPivot.transform.rotation = t.transform.rotation;
	}
  
  	/// <summary>
  	/// The effect rigs were detached in Start, so disabling the player would not hide them; they
  	/// are switched off here.
  	/// </summary>
  	private void OnDisable()
  	{
    	if ( m_Derez )
    	{
		  	m_Derez.gameObject.SetActiveRecursively( false );
    	}
		if ( m_Respawn )
		{
			m_Respawn.gameObject.SetActiveRecursively( false );
		}
  	}
  
  	/// <summary>
  	/// Loads the head particle for this player by a 1-based suffix: id 0 loads "_P1". It starts at
  	/// the player and is sent along the player's path.
  	/// </summary>
  	public void OnSpawnExtraLifeParticle()
  	{
    	string extraLifeParticle = "Particles/FlyingFrogHeadParticle_P" + ( m_PlayerId + 1 );
    	GameObject particle = (GameObject)Instantiate( Resources.Load(extraLifeParticle), transform.localPosition, Quaternion.identity );
    	ZSyncPathScoreBehaviour syncscript = particle.GetComponent<ZSyncPathScoreBehaviour>();
    	ZSyncPathBehaviour pathscript = GetComponent<ZSyncPathBehaviour>();
    	syncscript.m_Path = pathscript;
    	syncscript.RegisterPath( pathscript );
    	pathscript.m_Waypoints[0] = transform;
    	syncscript.m_Start = 0;
    
    	particle.transform.parent = pathscript.transform;
  	}
  
  	/// <summary>
  	/// DDR levels use the NX pickup particle and other levels the standard one; it travels the
  	/// player's path, and a burst also appears at a fixed world point.
  	/// </summary>
  	public void OnSpawnFlyParticle()
  	{
    	uint levelType = ZGameStateManager.m_InstanceRef.GetLevelType();
    	string particlePickup;
    	string particleWarp;
    	switch( levelType )
    	{
    		case (uint)ZGameStateManager.LevelType.DDR:
    			particlePickup = "Particles/FlyPickupNX";
    			particleWarp = "Particles/FlyBurst";
    			break;
    		default:
    			particlePickup = "Particles/FlyPickup";
    			particleWarp = "Particles/FlyBurst";
    			break;
    	}
    	GameObject particle = (GameObject)Instantiate( Resources.Load(particlePickup), transform.localPosition, Quaternion.identity );
    	ZSyncPathScoreBehaviour syncscript = particle.GetComponent<ZSyncPathScoreBehaviour>();
    	ZSyncPathBehaviour pathscript = GetComponent<ZSyncPathBehaviour>();
    	syncscript.m_Path = pathscript;
    	syncscript.RegisterPath( pathscript );
    	pathscript.m_Waypoints[0] = transform;
    	syncscript.m_Start = 0;
    
    	particle.transform.parent = pathscript.transform;

    	particle = (GameObject)Instantiate( Resources.Load(particleWarp));
    	particle.transform.position = new Vector3( 0, 2.0f, -14.5f );
  	}
  
  	/// <summary>
  	/// Maps the pickup to an m_Powerups index: FREEZE 0, TELEPORT 1 (respawn others), INVERT 2.
  	/// </summary>
  	public void SetPowerup( PickupType pickup )
  	{
    	switch ( pickup )
    	{
      		case PickupType.FREEZE:
        		m_HasPowerup = 0;
      			break;
      		case PickupType.INVERT:
        		m_HasPowerup = 2;
        		break;
      		case PickupType.TELEPORT:
        		m_HasPowerup = 1;
        		break;
    	}
  	}
  
  	public void OnTileCapture( GameObject gobj )
  	{
    	m_GameModeState.OnTileCapture(gobj);
  	}
  
}
