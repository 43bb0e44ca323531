/*
 * Returns UI text for a StringId in the selected language by indexing
 * ZGetLocalizedStrings.m_ZLocalizedStrings first by language and then by string. The language is
 * static state shared by every caller, so SetLanguage affects every later lookup. Enum values
 * serve directly as array indices, so their order must match the table layout.
 */
using UnityEngine;

public class ZStringManager {
	
	/// <summary>
	/// Values run from 0 upward in declaration order; MaxLangId is a count marker, not a language.
	/// </summary>
	public enum LangId {
		Japanese = 0,
		English,
		French,
		Spanish,
		German,
		Italian,
		Dutch,
		Portuguese,
		LatinSpanish,
        MaxLangId,
	}
	
	/// <summary>
	/// Each member's value is its position and serves as the string index, so inserting or
	/// reordering a member shifts every later lookup; MaxStringId marks the count.
	/// </summary>
	public enum StringId {
		Mode_Classic = 0,
		Mode_BattleRoyale,
		Mode_Drawing,
		Mode_Frogger2,
		Mode_FroggerFreakOut,
		Mode_LadyFrogRescue,
		Mode_TileCapture,
		Mode_LilyPadCapture,
		Mode_Challenges,
		Menu_PressStart,
		Menu_Ok,
		Menu_Back,
		Menu_MainMenu,
		Menu_Resume,
		Menu_Restart,
		Menu_Time,
		Menu_Timer,
		MM_8Bit,
		MM_Achievements,
		MM_Adjust_Gamma,
		MM_Adjust_ScreenSize,
		MM_AiDifficulty,
		MM_AudioSettings,
		MM_BattleRoyale,
		MM_Castlevania,
		MM_Challenges,
		MM_ClassicFrogger,
		MM_ClassicFroggerHighScore,
		MM_ClassicFroggerHyper,
		MM_ClassicFroggerRetro,
		MM_Contra,
		MM_Controls,
		MM_CoopMode,
		MM_DDR,
		MM_Easy,
		MM_FroggerFreakOut,
		MM_FroggerFreakOutHyper,
		MM_FroggerFreakOutRetro,
		MM_FroggerPaintHyper,
		MM_FroggerPaintRetro,
		MM_FX_Volume,
		MM_Hard,
		MM_HelpOptions,
		MM_HiScore,
		MM_HyperControls,
		MM_LadyFrogRescue,
		MM_Unused,
		MM_LilyPadCapture,
		MM_LR_Adjust,
		MM_Menu_AudioVolumes,
		MM_Menu_BR_Style,
		MM_Menu_Challenges,
		MM_Menu_ClassicModeSelect,
		MM_Menu_Controls,
		MM_Menu_GameOptions,
		MM_Menu_GammaSetting,
		MM_Menu_HelpOptions,
		MM_Menu_Leaderboards,
		MM_Menu_Main,
		MM_Menu_ScreenSize,
		MM_Menu_SelectBR_Players,
		MM_Menu_SelectMode,
		MM_Menu_SelectPlayers,
		MM_Menu_SelectStyle,
		MM_Menu_Start,
		MM_Music_Volume,
		MM_NextGen,
		MM_NumCPUPlayers,
		MM_NumPlayers,
		MM_Paint,
		MM_Play,
		MM_PlayCredits,
		MM_RetroControls,
		MM_Select_Challenge,
		MM_SelectControls,
		MM_SelectLives,
		MM_SelectMusic,
		MM_SelectTimeLimit,
		MM_SingleplayerMode,
		MM_TileCapture,
		MM_TwinFrogger,
		MM_Start,
		Invalid_String,
		MM_Hyper,
		MM_Infinite,
		MM_Challenge0,
		MM_Challenge1,
		MM_Challenge2,
		MM_Challenge3,
		MM_Challenge4,
		MM_Challenge5,
		MM_Challenge6,
		MM_Challenge7,
		MM_Rank,
		MM_Player,
		MM_Score,
		MM_FullGame,
		MM_MusicTrack0,
		MM_MusicTrack1,
		MM_MusicTrack2,
		MM_MusicTrack3,
		MM_MusicTrack4,
		MM_MusicTrack5,
		MM_MusicTrack6,
		MM_MusicTrack7,
		MM_MusicTrack8,
		MM_MusicTrack9,
		MM_MusicTrack10,
		MM_WiiMusicTrack0,
		MM_WiiMusicTrack1,
		MM_WiiMusicTrack2,
		MM_ContraMusicTrack,
		MM_CastleMusicTrack,
		MM_DLC_Track,
		MM_FroggerInLove,
		MM_Movies,
		MM_Challenge8,
		MM_Challenge9,
		MM_Challenge10,
		MM_Challenge11,
		MM_Challenge12,
		MM_Challenge13,
		MM_Challenge14,
		MM_Challenge15,
		MM_Challenge16,
		MM_Challenge17,
		MM_Challenge18,
		MM_Challenge19,
		MM_RulesTile,
		MM_RulesClassic,
		MM_RulesGoal,
		MM_RulesLadyFrog,
		MM_RulesTwinFrog,
		MM_RulesBattle,
		MM_RulesPaint,
		MM_FreakoutRulesTile,
		MM_FreakoutRulesClassic,
		MM_FreakoutRulesGoal,
		MM_FreakoutRulesLadyFrog,
		MM_FreakoutRulesTwinFrog,
		MM_FreakoutRulesBattle,
		MM_FreakoutRulesPaint,
		MM_Human,
		MM_CPU,
		MM_RoundInfo2,
		MM_RoundInfo3,
		MM_RoundInfo4,
		MM_RoundInfo5,
		MM_SingleRoundInfo2,
		MM_SingleRoundInfo3,
		MM_SingleRoundInfo4,
		MM_SingleRoundInfo5,
		MM_RoundText,
		MM_RoundComplete,
		MM_PlayerEliminated,
		MM_Survive,
		MM_Success,
		MM_Failure,
		MM_LadyFrogStat,
		MM_FlyStat,
		MM_DeathStat,
		MM_SurvivalStat,
		MM_ScoreStat,
        MaxStringId,        
	};

	/// <summary>
	/// SetLanguage accepts only ids below this limit, so LatinSpanish (value 8) and MaxLangId are
	/// rejected.
	/// </summary>
	private const uint m_LanguageCount = 8;
	
	/// <summary>
	/// Created eagerly behind a private constructor; all lookups are static, so the instance holds
	/// no state of its own.
	/// </summary>
	private static readonly ZStringManager m_Instance = new ZStringManager();
	
	public static ZStringManager m_InstanceRef
	{
		get{ return (m_Instance); }
	}
	
	/// <summary>
	/// The language used before any SetLanguage call is Portuguese, value 7.
	/// </summary>
	private static uint m_Language = (uint)LangId.Portuguese;
	
	private ZStringManager()
	{
	}
	
	public static void SetLanguage( LangId id )
	{
		// An id at or above the limit is ignored without an error, and the previous language stays
		// in effect.
		if( (uint)id < m_LanguageCount )
		{
			m_Language = (uint)id;
		}
	}
	
	public static string GetLocalizedString( StringId id )
	{
		// No range check is made here, so id must be covered by the current language's row of the
		// table.
		uint index = (uint)id;
		return ZGetLocalizedStrings.m_ZLocalizedStrings[m_Language][index];
	}
	
	/// <summary>
	/// Short alias with the same lookup as GetLocalizedString.
	/// </summary>
	public static string L( StringId id )
	{
		uint index = (uint)id;
		return ZGetLocalizedStrings.m_ZLocalizedStrings[m_Language][index];
	}
};
