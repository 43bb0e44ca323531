/*
 * Singleton that plays the game's music and sound effects. StartAudioManager creates the
 * MusicManager prefab once and keeps it across scene loads. ApplySettings then copies the prefab's
 * audio sources, clips, track names and per-clip volumes into this object, along with the
 * profile's music and effect volumes. A current-track index points into three parallel lists
 * (clips, name ids, volumes); the Set, Insert and Remove methods move it, and PlayGameMusic and
 * ChangeGameMusicVolume read it. All music shares one music AudioSource, so each Play method swaps
 * its clip, and each volume it writes is a per-clip volume times a global volume.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ZAudioManager 
{

	static bool m_Once = true;
	
	//Sucks in the background music and sound effect information
	public void StartAudioManager()
	{

   		// m_Clone is static, so the prefab is instantiated at most once per run and later calls
   		// return without doing anything.
   		if( m_Clone == null)
        {
        	m_Clone =  ( GameObject)GameObject.Instantiate( ( GameObject)Resources.Load( "MusicManager",typeof( GameObject)));
			if (m_MusicManager == null){
				m_MusicManager = (ZMusicManager)m_Clone.GetComponent("ZMusicManager");
			}
			// If the prefab has no ZMusicManager component, the clone is created but nothing is
			// copied, and the clip and source fields stay unset.
			if (m_Clone && m_MusicManager){
		        // Keeps the instance alive across scene changes, so the AudioSource references
		        // copied from it stay usable in later levels.
		        GameObject.DontDestroyOnLoad( m_Clone);
				ApplySettings(m_MusicManager);
			}
        }

	}
	
	static bool m_ApplySettingsOnce = true;
	
	/// <summary>
	/// Fills every clip, name and volume field from the prefab's component. It then reads both
	/// global volumes from the current profile, so ZGameStateManager.m_InstanceRef and its profile
	/// data must already exist.
	/// </summary>
	void ApplySettings( ZMusicManager settings)
	{
		if (m_ApplySettingsOnce){
			//get reference to the music manager and set all our music and sfx
			m_MusicAudioSource = settings.m_MusicAudioSource;
			m_SoundEffects = settings.m_SoundEffects;
			m_SoundEffectVolumes = settings.m_SoundEffectVolumes;

			//get the reference to the sfx audio source so we can play gui sounds
			m_UIAudioSource = settings.m_UIAudioSource;
			m_UIAudioVolume = settings.m_UIAudioVolume;

			m_MenuClip = settings.m_MenuClip;
			m_MenuMusicVolume = settings.m_MenuMusicVolume;

			m_GameMusicTracks = settings.m_GameMusicTracks;
			m_TrackNames = settings.m_TrackNames;
			m_TrackVolumes = settings.m_TrackVolumes;

			m_CastleMusic = settings.m_CastleMusic;
			m_CastleVolume = settings.m_CastleVolume;
			m_CastleName = settings.m_CastleName;

			m_ContraMusic = settings.m_ContraMusic;
			m_ContraVolume = settings.m_ContraVolume;
			m_ContraName = settings.m_ContraName;

			//get stuff from the profile
			m_GlobalMusicVolume = ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume;
			m_GlobalFXVolume = ZGameStateManager.m_InstanceRef.m_ProfileData.m_FxVolume;
		}
	}

	/// <summary>
	/// Wraps forward: with 3 tracks and index 2, SetCurrentGameTrack(3) fails and the index becomes
	/// 0. Only the index changes; PlayGameMusic must be called to hear the new track.
	/// </summary>
	public void SetToNextTrack()
	{
		if( SetCurrentGameTrack( m_CurrentGameTrack+ 1) == false)
		{
			m_CurrentGameTrack = 0;
		}
		Debug.Log( "SetToNextTrack : " + m_CurrentGameTrack);
	}
	
	/// <summary>
	/// Wraps backward: from index 0, SetCurrentGameTrack(-1) fails and count - 1 is chosen. With an
	/// empty list that second call also fails, so the index is left unchanged.
	/// </summary>
	public void SetToPreviousTrack()
	{
		if( SetCurrentGameTrack( m_CurrentGameTrack - 1) == false)
		{
			SetCurrentGameTrack( GetGameTrackCount() - 1);
		}
		Debug.Log( "SetToPreviousTrack : " + m_CurrentGameTrack);		
	}

	public int GetGameTrackCount()
	{
		return m_GameMusicTracks.Count;
	}

	/// <summary>
	/// Inserts the chosen special track at the front of all three lists together, so position i
	/// still means the same clip, name and volume in each. m_CurrentGameTrack keeps its value, so
	/// after the shift it names the entry that was one position earlier. Other ids do nothing, and
	/// a second call inserts the track again.
	/// </summary>
	public void InsertTrackByName(ZStringManager.StringId id)
	{
		switch (id)
		{
			case ZStringManager.StringId.MM_ContraMusicTrack : 
			m_GameMusicTracks.Insert(0, m_ContraMusic);
			m_TrackNames.Insert(0, m_ContraName);
			m_TrackVolumes.Insert(0, m_ContraVolume);
			break;
			case ZStringManager.StringId.MM_CastleMusicTrack : 
			m_GameMusicTracks.Insert(0, m_CastleMusic);
			m_TrackNames.Insert(0, m_CastleName);
			m_TrackVolumes.Insert(0, m_CastleVolume);
			break;
		}
	}

	/// <summary>
	/// Removes the same position from all three lists to keep them aligned, and ignores
	/// out-of-range ids. m_CurrentGameTrack keeps its value, so it can end up equal to the new
	/// count; PlayGameMusic then plays nothing and GetCurrentGameTrackName returns Invalid_String.
	/// </summary>
	public void RemoveTrackAtId(int id)
	{
		if (id >=0 && id < m_GameMusicTracks.Count)
		{
			m_GameMusicTracks.RemoveAt(id);
			m_TrackNames.RemoveAt(id);
			m_TrackVolumes.RemoveAt(id);
		}
	}

	public bool IsGameTrackNameAtId(uint trackId, ZStringManager.StringId id)
	{
		return GetGameTrackNameById( trackId) == id;
	}

	public bool IsCurrentGameTrackName( ZStringManager.StringId id)
	{
		return GetCurrentGameTrackName() == id;
	}
	
	//return Invalid_String if no valid track
	public ZStringManager.StringId GetGameTrackNameById( uint idx)
	{
		ZStringManager.StringId ret = ZStringManager.StringId.Invalid_String;
		// The index is unsigned, so only the upper bound needs checking.
		if( idx < m_TrackNames.Count)
		{
			ret = m_TrackNames[ (int)idx];
		}
		return ret;
	}
	
	//return Invalid_String if no valid track
	public ZStringManager.StringId GetCurrentGameTrackName()
	{
		ZStringManager.StringId ret = ZStringManager.StringId.Invalid_String;
		// The null check lets this run before StartAudioManager has filled the lists.
		if( m_TrackNames != null && GetCurrentGameTrack() < m_TrackNames.Count)
		{
			ret = m_TrackNames[ GetCurrentGameTrack()];
		}
		return ret;
	}

	public int GetCurrentGameTrack()
	{
		return m_CurrentGameTrack;
	}
	
	/// <summary>
	/// Returns false and changes nothing when track is outside 0..count-1. SetToNextTrack and
	/// SetToPreviousTrack rely on this false result to wrap around.
	/// </summary>
	public bool SetCurrentGameTrack( int track)
	{
		bool ret = false;
		if( track >= 0 && track < m_GameMusicTracks.Count)
		{
			Debug.Log( "SetCurrentGameTrack : " + track);
			m_CurrentGameTrack = track;
			ret = true;
		}
		return ret;
	}
	
	/// <summary>
	/// A linear search picks the first matching name; if nothing matches, the index is left
	/// unchanged.
	/// </summary>
	public void SetTrackByStringId( ZStringManager.StringId id)
	{
		for( int i = 0; i < m_TrackNames.Count; ++i)
		{
			if( m_TrackNames[ i] == id)
			{
				Debug.Log( "SetTrackByStringId : " + i);
				m_CurrentGameTrack = i;
				break;
			}
		}
	}
	
	
	
	/// <summary>
	/// The first call clears m_Once and later calls do nothing.
	/// </summary>
	public void Init()
	{
		if (m_Once)
		{
			m_Once = false;

		}


   	}
	
	
	/// <summary>
	/// An out-of-range number is still logged, but the index is not changed.
	/// </summary>
	public void SetGameMusicTrack( uint TrackNumber)
	{
		Debug.Log( "Setting track to " + TrackNumber);
		if( TrackNumber < m_GameMusicTracks.Count)
		{
			m_CurrentGameTrack = (int)TrackNumber;
		}
	}
	
	/// <summary>
	/// Compares each name's numeric enum value with trackId, so callers pass a StringId cast to
	/// uint. The first match wins, and no match leaves the index unchanged.
	/// </summary>
	public void SetTrackByName(uint trackId)
	{
		for( int i = 0; i < m_TrackNames.Count; ++i)
		{
			if( (uint)(m_TrackNames[i]) == trackId)
			{
				Debug.Log ("Setting track to" + i);
				m_CurrentGameTrack = i;
				break;
			}
		}
	}

	//sets the game level music to play
	public void PlayGameMusic()
	{
		// In these four levels the music source is not touched here, so whatever clip it holds
		// keeps its state.
		if(Application.loadedLevelName == "PR_Contra_01" || Application.loadedLevelName == "PR_Castlevania_01" ||
			Application.loadedLevelName == "Castlevania_Battle" || Application.loadedLevelName == "Contra_Battle"){
			return;
		}

	    // Plays nothing when the index is out of range or the global music volume is 0, so a muted
	    // profile never starts game music from here.
	    if(	m_GameMusicTracks  != null &&
			m_CurrentGameTrack < m_GameMusicTracks.Count &&
			m_CurrentGameTrack >= 0 && 
			m_GlobalMusicVolume > 0 ){
	        // Swaps and restarts only when the clip differs. Calling this again for the same track
	        // only resumes a stopped source instead of restarting it from the beginning.
	        if(m_MusicAudioSource.clip != m_GameMusicTracks[m_CurrentGameTrack])
	        {
	            if( m_MusicAudioSource.isPlaying)
	            {
	                m_MusicAudioSource.Stop();
	            }
				m_MusicAudioSource.clip = m_GameMusicTracks[ m_CurrentGameTrack];
				// For example, a track volume of 0.8 with a global volume of 0.7 gives 0.56.
				m_MusicAudioSource.volume = m_TrackVolumes[ m_CurrentGameTrack] * m_GlobalMusicVolume;
	            m_MusicAudioSource.Play();
	        }
	        else if (m_MusicAudioSource.clip){
		        if(!m_MusicAudioSource.isPlaying)
		        {
		            m_MusicAudioSource.Play();
		        }
	        }
	    }
	}

	/// <summary>
	/// Uses the same swap-or-resume logic as PlayGameMusic, but the clip comes from the
	/// sound-effect array. Its volume is scaled by the music volume, not the effect volume, so it
	/// goes silent along with the music.
	/// </summary>
	public void PlaySoundEffectAsMusic(uint sound)
	{
		if (sound >= 0 && sound < m_SoundEffects.Length &&
			(m_GlobalMusicVolume > 0)){
				if(m_MusicAudioSource.clip != m_SoundEffects[sound])
				{
					if( m_MusicAudioSource.isPlaying)
					{
						m_MusicAudioSource.Stop();
					}
				m_MusicAudioSource.clip = m_SoundEffects[sound];
				m_MusicAudioSource.volume = m_SoundEffectVolumes[ sound] * m_GlobalMusicVolume;
					m_MusicAudioSource.Play();
				}
				else if (m_MusicAudioSource.clip){
					if(!m_MusicAudioSource.isPlaying)
					{
						m_MusicAudioSource.Play();
					}
				}
		}
	}
	
	//stops the music from playing
	public void StopMusic()
	{
	    if( m_MusicAudioSource.isPlaying)
	    {
	        m_MusicAudioSource.Stop();
	    }
	}
	
	//changes the pitch of the current music track in the audio source
	public void ChangeMusicPitch(float pitch)
	{
	    // Pitch stays on the shared source across clip changes until it is set again. ZBattleState
	    // lowers it to 0.75 while a lady frog is held and sets it back to 1 afterwards.
	    m_MusicAudioSource.pitch = pitch;
	}

	public void PlayMenuMusic()
	{	
		// Does nothing when the menu clip is already assigned, even if it is stopped;
		// ChangeMenuMusicVolume is the method that restarts a stopped menu clip. On a switch, the
		// game track index is reset to 0.
		if(m_MenuClip && m_MusicAudioSource.clip != m_MenuClip && m_GlobalMusicVolume > 0)
		{
		    if (m_MusicAudioSource.clip && m_MusicAudioSource.isPlaying){
		        m_MusicAudioSource.Stop();
		    }
				m_MusicAudioSource.clip = m_MenuClip;
				m_MusicAudioSource.volume = m_MenuMusicVolume * m_GlobalMusicVolume;
		    m_MusicAudioSource.Play();
			m_CurrentGameTrack = 0;
		}
	}
	
	public void PlayContraMusic()
	{	
		// Unlike PlayMenuMusic, this leaves m_CurrentGameTrack unchanged.
		if(m_ContraMusic && m_MusicAudioSource.clip != m_ContraMusic && m_GlobalMusicVolume > 0)
		{
		    if (m_MusicAudioSource.clip && m_MusicAudioSource.isPlaying){
		        m_MusicAudioSource.Stop();
			}

			m_MusicAudioSource.clip = m_ContraMusic;
			m_MusicAudioSource.volume = m_ContraVolume * m_GlobalMusicVolume;
		    m_MusicAudioSource.Play();
		}
	}
	
	public void PlayCastleMusic()
	{	
		// Same steps as PlayContraMusic, using the castle clip and volume.
		if(m_CastleMusic && m_MusicAudioSource.clip != m_CastleMusic && m_GlobalMusicVolume > 0)
		{
		    if (m_MusicAudioSource.clip && m_MusicAudioSource.isPlaying){
		        m_MusicAudioSource.Stop();
			}
			
			m_MusicAudioSource.clip = m_CastleMusic;
			m_MusicAudioSource.volume = m_CastleVolume * m_GlobalMusicVolume;
		    m_MusicAudioSource.Play();
		}
	}

	//Plays the music track that only appears in the HD version of the game
	public void PlayDDRMusic()
	{		
		// Tied to list index 10, so at least 11 tracks must be present. The volume is the global
		// music volume alone, without the per-track factor from m_TrackVolumes.
		if(m_MusicAudioSource.clip != m_GameMusicTracks[10] && m_GlobalMusicVolume > 0)
		{
		    if (m_MusicAudioSource.clip && m_MusicAudioSource.isPlaying){
		        m_MusicAudioSource.Stop();
		    }
		    m_MusicAudioSource.clip = m_GameMusicTracks[10];
			m_MusicAudioSource.volume = m_GlobalMusicVolume;
		    m_MusicAudioSource.Play();
			m_CurrentGameTrack = 10;
		}
	}

	/// <summary>
	/// Each value's integer is used directly as an index into m_SoundEffects and
	/// m_SoundEffectVolumes, so this order must match the prefab's arrays. SE_FrogJump through
	/// SE_FrogJump4 must stay consecutive, because ZBattleState adds a controller number to
	/// SE_FrogJump.
	/// </summary>
	public enum ZSoundEffect
	{
		SE_BattleLadyFrog,
		SE_FrogDeath,
		SE_LadyFrogCapture,
		SE_LadyFrogOneHome,
		SE_LadyFrogTwoHome,
		SE_LadyFrogThreeHome,
		SE_LadyFrogCantCapture,
		SE_FlyPickup,
		SE_FreezePower,
		SE_InvertPower,
		SE_StealPower,
		SE_TeleportPower,
		SE_LadyFrogRez,
		SE_FlyRez,
		SE_SquashDeath,
		SE_LockTiles,
		SE_FrogJump,
		SE_FrogJump2,
		SE_FrogJump3,
		SE_FrogJump4,
		SE_FrogDeadly,
		SE_FrogHomeReached,
		SE_Points_100,
		SE_Points_200,
		SE_Points_500,
		SE_Points_1000,
		SE_Points_3000,
		SE_Points_10000,
		SE_Menu_Select,
		SE_Menu_Horiz,
		SE_Menu_Vert,
		SE_Player_Respawn,
		SE_Enter_Bullettime,
		SE_TimeLow,
		SE_TimeOut,
		SE_Game_Start,
		SE_LadyFrog_Max,
		SE_Paint_Tile,
		SE_Menu_Back,
		SE_VictoryFanfare
	}
	
	//Play the menu sounds at the sfx audio source
	public void PlayUISoundEffect(ZSoundEffect ThisEffect)
	{
		// Skips values past the end of the array and skips playback when the global effect volume
		// is 0; an empty clip slot is skipped after it is assigned. Uses the single UI source with
		// its one shared UI volume, not the per-effect volume.
		if( (int)ThisEffect < m_SoundEffects.Length && (m_GlobalFXVolume > 0))
		{
			m_UIAudioSource.clip = m_SoundEffects[ (int)ThisEffect];
			if( m_UIAudioSource.clip)
			{
				m_UIAudioSource.volume = m_UIAudioVolume * m_GlobalFXVolume;
				m_UIAudioSource.Play();
			}
		}
	}
	
	/// <summary>
	/// Replaces whatever clip the caller's source held, and uses the per-effect volume times the
	/// global effect volume.
	/// </summary>
	public void PlayPlayerSoundEffect(ZSoundEffect ThisEffect, AudioSource audio)
	{
		if( (int)ThisEffect < m_SoundEffects.Length && (m_GlobalFXVolume > 0))
		{
			audio.clip = m_SoundEffects[ (int)ThisEffect];

			if( audio.clip)
			{
				audio.volume = m_SoundEffectVolumes[ (int)ThisEffect] * m_GlobalFXVolume;
				
				audio.Play();
			}
		}		
	}

	public void PlaySoundEffectAtPoint(ZSoundEffect ThisEffect, Vector3 position )
	{
		if( (int)ThisEffect < m_SoundEffects.Length && (m_GlobalFXVolume > 0))
		{
			// PlayClipAtPoint plays through a temporary positioned source, so effects started here
			// do not replace each other's clips.
			AudioSource.PlayClipAtPoint( m_SoundEffects[ (int)ThisEffect], position, m_SoundEffectVolumes[ (int)ThisEffect] * m_GlobalFXVolume);
		}		
	}
	
	//These sounds are for making the music and the sfx come from the profile
	public void SetMusicVolume()
	{
	    m_GlobalMusicVolume = ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume;
	    // Writes the raw global volume without the per-track factor; the next Play or
	    // Change*Volume call applies that factor again.
	    m_MusicAudioSource.volume = m_GlobalMusicVolume;
		Debug.Log ("m_MusicAudioSource.volume :: " +  m_MusicAudioSource.volume);
	}
	
	public void SetFxVolume()
	{
	    // Only updates the multiplier: effects already playing keep their volume, and new ones use
	    // the new value.
	    m_GlobalFXVolume = ZGameStateManager.m_InstanceRef.m_ProfileData.m_FxVolume;
	}

	/// <summary>
	/// Applies a changed global music volume to menu music. At 0 it stops the source; otherwise it
	/// rescales, and if the source is stopped it switches to the menu clip and plays. Some clip
	/// must already be assigned, so this never starts music on an empty source.
	/// </summary>
	public void ChangeMenuMusicVolume()
	{
	    if(m_MenuClip && m_MusicAudioSource.clip)
	    {
	        if(m_GlobalMusicVolume == 0)
	        {
	            if (m_MusicAudioSource.isPlaying){
	                m_MusicAudioSource.Stop();
	            }
	        }
	        else
	        {
		        m_MusicAudioSource.volume = m_MenuMusicVolume * m_GlobalMusicVolume;

		        if(!m_MusicAudioSource.isPlaying)
            	{
		            m_MusicAudioSource.clip = m_MenuClip;
		            m_MusicAudioSource.Play();
        		}
	        }
	    }
	}
	
	/// <summary>
	/// The game-track counterpart of ChangeMenuMusicVolume. It rescales with the current track's
	/// volume, so m_CurrentGameTrack must be a valid index into m_TrackVolumes. It also checks
	/// m_MenuClip, so without a menu clip it does nothing.
	/// </summary>
	public void ChangeGameMusicVolume()
	{
	    	if(m_MenuClip && m_MusicAudioSource.clip)
		{
			if(m_GlobalMusicVolume == 0)
			{
				if (m_MusicAudioSource.isPlaying){
					m_MusicAudioSource.Stop();
				}
			}
			else
			{
				m_MusicAudioSource.volume = m_TrackVolumes[ m_CurrentGameTrack] * m_GlobalMusicVolume;
		        if(!m_MusicAudioSource.isPlaying && m_MusicAudioSource.clip)
            	{
            		m_MusicAudioSource.Play();
	        	}

			}
		}
	}
	
	public void OnMusicControlChange(){}
	
	/// <summary>
	/// These defaults only hold until ApplySettings overwrites all six from the prefab and the
	/// profile.
	/// </summary>
	public float m_ContraVolume = 0.7f;
	public float m_CastleVolume = 0.7f;
	public float m_MenuMusicVolume = 1.0f;
	public float m_UIAudioVolume = 1.0f;
	public float m_GlobalMusicVolume = 0.7f;
	public float m_GlobalFXVolume = 0.7f;
	
	private AudioClip[] m_SoundEffects;			//array of sfx audio clips to use
	private AudioClip m_CastleMusic;
	private AudioClip m_ContraMusic;
	private AudioSource m_MusicAudioSource;		//used to play the background music
	private AudioSource m_UIAudioSource;		//used to play sound effects
	private AudioClip m_MenuClip;
	private float[] m_SoundEffectVolumes;
	
	/// <summary>
	/// Parallel lists: index i in each describes the same track, and every insert or remove here
	/// changes all three.
	/// </summary>
	private List<AudioClip> m_GameMusicTracks;
	private List<ZStringManager.StringId> m_TrackNames;
	private List<float> m_TrackVolumes;
	private ZStringManager.StringId m_CastleName;
	private ZStringManager.StringId m_ContraName;
	/// <summary>
	/// Index into the three track lists, starting at 0; SetCurrentGameTrack and SetGameMusicTrack
	/// check it against the clip count.
	/// </summary>
	private int m_CurrentGameTrack;
	
	
	/// <summary>
	/// Static, so the prefab instance and its component live for the whole run, alongside the
	/// singleton.
	/// </summary>
	static GameObject m_Clone = null;
	static ZMusicManager m_MusicManager = null;
	/// <summary>
	/// Created eagerly; the private constructor keeps other code from making a second manager.
	/// </summary>
	private static readonly ZAudioManager m_Instance = new ZAudioManager();

	private ZAudioManager()
	{

	}
	
	public static ZAudioManager m_InstanceRef
	{
		get { return m_Instance;}
	}	
}
