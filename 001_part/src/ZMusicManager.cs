/*
 * Every public method here passes its request straight to the one shared ZAudioManager, reached
 * through the static m_InstanceRef, and none of them reads or writes this component's own fields.
 * The public fields are serialized by Unity, so clips, sources and volume settings come from the
 * inspector. m_InstanceRef must be set before any call, or the call throws a
 * NullReferenceException.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZMusicManager : MonoBehaviour
{
    public AudioSource m_MusicAudioSource;
    public AudioSource m_UIAudioSource;
    /// <summary>
    /// The array starts as four empty slots, and a serialized inspector value replaces it.
    /// </summary>
    public AudioSource[] m_PlayerAudioSource = new AudioSource[4];
    public float m_UIAudioVolume = 1f;
    public float m_MenuMusicVolume = 1f;
    public AudioClip m_MenuClip;
    public List<AudioClip> m_GameMusicTracks;
    /// <summary>
    /// Both global volumes start at 0.7 until the inspector changes them.
    /// </summary>
    public float m_GlobalMusicVolume = 0.7f;
    public float m_GlobalFXVolume = 0.7f;

    public AudioClip[] m_JapaneseTracks;
    public List<ZStringManager.StringId> m_TrackNames;
    public List<float> m_TrackVolumes;

    public AudioClip m_CastleMusic;
    public float m_CastleVolume;
    public ZStringManager.StringId m_CastleName;
    public AudioClip m_ContraMusic;
    public float m_ContraVolume;
    public ZStringManager.StringId m_ContraName;

    // Sound Effects
    public AudioClip[] m_SoundEffects;
    public float[] m_SoundEffectVolumes;

    private ZMusicManager()
    {
    }

    ~ZMusicManager()
    {
    }

    /*	Main Functions	*/
    public void SetGameMusicTrack(uint TrackNumber)
    {
        // The track number is unsigned, so a negative index can't be passed on.
        ZAudioManager.m_InstanceRef.SetGameMusicTrack(TrackNumber);
    }

    public void SetTrackByName(uint trackId)
    {
        // The id is handed on unchanged, the same way as in SetGameMusicTrack.
        ZAudioManager.m_InstanceRef.SetGameMusicTrack(trackId);
    }

    public void PlayGameMusic()
    {
        ZAudioManager.m_InstanceRef.PlayGameMusic();
    }

    public void PlaySoundEffectAsMusic(uint sound)
    {
        ZAudioManager.m_InstanceRef.PlaySoundEffectAsMusic(sound);
    }

    public void StopMusic()
    {
        ZAudioManager.m_InstanceRef.StopMusic();
    }

    public void ChangeMusicPitch(float pitch)
    {
        ZAudioManager.m_InstanceRef.ChangeMusicPitch(pitch);
    }

    public void PlayMenuMusic()
    {
        ZAudioManager.m_InstanceRef.PlayMenuMusic(); 
    }

    public void PlayUISoundEffect(ZAudioManager.ZSoundEffect ThisEffect)
    {
        ZAudioManager.m_InstanceRef.PlayUISoundEffect(ThisEffect);
    }

    public void PlayPlayerSoundEffect(ZAudioManager.ZSoundEffect ThisEffect, AudioSource audio)
    {
        // The caller's AudioSource goes along with the effect, so the service is told which source
        // to use.
        ZAudioManager.m_InstanceRef.PlayPlayerSoundEffect(ThisEffect, audio);
    }

    public void PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect ThisEffect, Vector3 position)
    {
        ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ThisEffect, position);
    }

    public void SetMusicVolume()
    {
        // These volume calls take no argument, so the service works out the level itself, and no
        // field value is passed from here.
        ZAudioManager.m_InstanceRef.SetMusicVolume();
    }

    public void SetFxVolume()
    {
        ZAudioManager.m_InstanceRef.SetFxVolume();
    }

    public void ChangeMenuMusicVolume()
    {
        ZAudioManager.m_InstanceRef.ChangeMenuMusicVolume();
    }

    public void ChangeGameMusicVolume()
    {
        ZAudioManager.m_InstanceRef.ChangeGameMusicVolume();
    }

    public void OnMusicControlChange()
    {

    }
}
