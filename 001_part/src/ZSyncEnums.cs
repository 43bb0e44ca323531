using UnityEngine;



public interface ZIAwardListener
    {
        /// <summary>
        /// Executed when game begins to save
        /// </summary>
        void OnGameSaveDataEnterEvent();
        /// <summary>
        /// Executed when game begins to load.
        /// </summary>
        void OnGameLoadDataEnterEvent();
        /// <summary>
        /// Executed when game finishes saving
        /// </summary>
        void OnGameSaveDataExitEvent();
        /// <summary>
        /// Executed when game finishes loading.
        /// </summary>
        void OnGameLoadDataExitEvent();
    }
    public interface ZIGameSaveListener
    {
        /// <summary>
        /// Executed when game begins to save
        /// </summary>
        void OnGameSaveDataEnterEvent();
        /// <summary>
        /// Executed when game begins to load.
        /// </summary>
        void OnGameLoadDataEnterEvent();
        /// <summary>
        /// Executed when game finishes saving
        /// </summary>
        void OnGameSaveDataExitEvent();
        /// <summary>
        /// Executed when game finishes loading.
        /// </summary>
        void OnGameLoadDataExitEvent();
    }

    public interface ZIGameStateListener
    {
        /// <summary>
        /// Executed when restart game request is submitted.
        /// </summary>
        void OnRestartGameEvent();
        /// <summary>
        /// Executed when start game request is submitted.
        /// </summary>
        void OnStartGameEvent();
        /// <summary>
        /// Executed when start screen is entered, although the game session is still ,
        /// in effect.
        /// </summary>
        void OnStartScreenEnter();
        
        /// <summary>
        /// Executed when a round starts
        /// </summary>
        void OnStartRoundEvent();
        /// <summary>
        /// Executed when a round ends
        /// </summary>
        void OnRoundEndEvent();
        /// <summary>
        /// Executed when the game session ends
        /// </summary>
        void OnGameEndEvent();
    }
	
	public enum ZPlayerGameStats
{
	DEATHS,
	LADY_FROGS,
	TILES,
	KILLS,
	FLIES,
	CROC_DEATH,
	SNAKE_DEATH,
	WATER_DEATH,
    POWERUP,
	GOALS
}

	
public interface ZSpawner
{
	void OnDeletePickup();
}
	
	public struct ZPlayerProfileData
	{
		public float m_MusicVolume;
		public float m_FxVolume;
		public bool m_bHyperControls;
		public float m_OverScan;
		public float m_OverScanOffset_X;
		public float m_OverScanOffset_Y;
		public uint m_Challenges;
		public int m_GammaSetting;
		public int ach_score;
		public int ach_numberOfClassicBeaten;
		//playdate achievements
		public bool ach_playedClassic;
		public bool ach_playedTwin;
		public bool ach_playedBattle;
		public bool ach_playedRescue;
		public bool ach_playedTile;
		public bool ach_playedPaint;
		public bool ach_playedFreakout;
		//special achievements
		public bool ach_clearedPaint;
		public bool ach_beatOne;
		public bool ach_beatFive;
		public bool ach_completedBattleRoyale;
		//accolades
		public bool ach_playedCV;
		public bool ach_playedContra;
		public bool ach_playedHyper;
		public bool ach_postedSN;
		public bool ach_startedCredit;
		//old style
		public bool ach_8Bit;
		public bool ach_hyper;
		public bool ach_contra; 
		public bool ach_cv;
		public bool ach_ddr;
		public bool Unlocked_Contra; 
	}

public interface ZSyncPathAgent
{
	void TickFollow( float deltaTime );
	float GetEncroach();
	void NextNode();
	void Tick( float deltaTime, float bias );
	void Show();
	void Hide();
	void Reset();
}

public interface ZSyncPathAgentTickCallback
{
	void OnPathAgentTick( Vector3 dir, float deltaTime );
}

public interface ZPathPlatformRider
{
	void OnTransformUpdate( Vector3 xyz, Quaternion ornt, float deltaTime );	
	void Translate( Vector3 dir, float deltaTime );
	void Orient( Quaternion q, float deltaTime );
	void OnPlatformEntry();
	void OnPlatformExit();
	void SetSafeToJump( bool jumpingAllowed );
	void SetPlayerInput( Transform t );
}

public struct ZJoystickEvent
{
	public enum DigitalButtons : uint
	{
		eNone				=	0,
		eButtonTop			=	(1<<0),
		eButtonBottom   	=  	(1<<1),
		eButtonLeft			=	(1<<2),
		eButtonRight		=	(1<<3),
		eShoulderLeft		=	(1<<4),
		eShoulderRight		=	(1<<5),
		eStart				=	(1<<6),
		eSelect				=	(1<<7),
		eDpadUp				=	(1<<8),
		eDpadDown			=	(1<<9),
		eDpadLeft			=	(1<<10),
		eDpadRight			=	(1<<11),
		eLeftStickUp		=	(1<<12),
		eLeftStickDown		=	(1<<13),
		eLeftStickLeft		=	(1<<14),
		eLeftStickRight		=	(1<<15),
		eLeftTrigger		=	(1<<16),
		eRightTrigger		=	(1<<17)
	}
	public float m_AnalogTriggerLeft;
	public float m_AnalogTriggerRight;
	public uint m_ButtonPress;
}
