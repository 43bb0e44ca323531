/*
 * Runs the track-select panel, previewing game music through ZAudioManager. Start and ResetText
 * show the localized name of the current track and play it. The arrow handlers stop the music,
 * move to another track, relabel and replay. OnPlay loads the chosen level, then removes the
 * Contra or Castle track if one is current.
 */
using UnityEngine;

public class Mobile_SelectTrack : MonoBehaviour {

	public GameObject TrackNameText;
	private TextMesh TrackNameMesh;
	
	
	// Use this for initialization
	void Start () 
	{
		//default and play initial track
		TrackNameMesh = TrackNameText.GetComponent<TextMesh>();
		// Start runs only the first time the panel is activated. Mobile_MasterMenu calls ResetText
		// on every later visit.
		TrackNameMesh.text = ZStringManager.GetLocalizedString(ZAudioManager.m_InstanceRef.GetCurrentGameTrackName());

		ZAudioManager.m_InstanceRef.PlayGameMusic();
	}
	
	public void ResetText()
	{
		
		TrackNameMesh.text = ZStringManager.GetLocalizedString(ZAudioManager.m_InstanceRef.GetCurrentGameTrackName());
		// Re-selects the current track index before playing, so the audio manager applies it as
		// the game music.
		ZAudioManager.m_InstanceRef.SetGameMusicTrack((uint)ZAudioManager.m_InstanceRef.GetCurrentGameTrack());
		ZAudioManager.m_InstanceRef.PlayGameMusic();
	}
	
	void OnTrackLeft () 
	{
		// The music is stopped before the track changes, so the old track does not carry on under
		// the new one.
		ZAudioManager.m_InstanceRef.StopMusic();
		ZAudioManager.m_InstanceRef.SetToPreviousTrack();
		TrackNameMesh.text = ZStringManager.GetLocalizedString(ZAudioManager.m_InstanceRef.GetCurrentGameTrackName());
		
		ZAudioManager.m_InstanceRef.PlayGameMusic();
	}

	void OnTrackRight () 
	{
		ZAudioManager.m_InstanceRef.StopMusic();
		ZAudioManager.m_InstanceRef.SetToNextTrack();
		TrackNameMesh.text = ZStringManager.GetLocalizedString(ZAudioManager.m_InstanceRef.GetCurrentGameTrackName());
		
		ZAudioManager.m_InstanceRef.PlayGameMusic();
	}	

	void OnPlay()
	{
		// Listeners are cleared before the level load, as in Mobile_MasterMenu.OnCredits.
		ZGameStateManager.m_InstanceRef.EmptyListeners();
		ZGameStateManager.m_InstanceRef.LoadSelectedLevel();
		
		//If game audio, remove
		if( (ZAudioManager.m_InstanceRef.IsCurrentGameTrackName(ZStringManager.StringId.MM_ContraMusicTrack)) || 
			(ZAudioManager.m_InstanceRef.IsCurrentGameTrackName(ZStringManager.StringId.MM_CastleMusicTrack)) )
		{
			ZAudioManager.m_InstanceRef.SetCurrentGameTrack(0);
			ZAudioManager.m_InstanceRef.RemoveTrackAtId(0);
		}

	}

}
