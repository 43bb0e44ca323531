/*
 * Shows and adjusts the FX and music volumes in steps of 0.1. Start copies the saved profile
 * volumes into ZAudioManager, then into local fields and labels. Each arrow handler writes the new
 * value to the profile and asks the audio manager to reapply it. The profile itself is saved by
 * Mobile_MasterMenu when the options panel is left.
 */
using UnityEngine;

public class Mobile_OptionsMenu : MonoBehaviour {

	public GameObject SoundVolText;
	public GameObject MusicVolText;
	
	public GameObject CodeBtn;
	
	private TextMesh SoundMesh;
	private TextMesh MusicMesh;
	
	private float SoundVol;
	private float MusicVol;
	
	// Use this for initialization
	void Start () 
	{
		// The audio manager is loaded from the profile first, so the labels read below show the
		// saved values.
		ZAudioManager.m_InstanceRef.m_GlobalFXVolume 	= ZGameStateManager.m_InstanceRef.m_ProfileData.m_FxVolume;
		ZAudioManager.m_InstanceRef.m_GlobalMusicVolume = ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume;
		
		SoundMesh = SoundVolText.GetComponent<TextMesh>();
		SoundVol = ZAudioManager.m_InstanceRef.m_GlobalFXVolume;
		// The "0.#" format hides float drift from repeated 0.1 steps. For example, 0.3f + 0.1f
		// displays as 0.4.
		SoundMesh.text = SoundVol.ToString("0.#");

		MusicMesh = MusicVolText.GetComponent<TextMesh>();
		MusicVol = ZAudioManager.m_InstanceRef.m_GlobalMusicVolume;
		MusicMesh.text = MusicVol.ToString("0.#");
	}
	
	void OnMusicVolLeft()
	{
		// Each step changes the profile and the sound together, so a later profile save records
		// exactly what the player hears.
		if(MusicVol > 0.1)
		{
			MusicVol -= 0.1f;
			
			ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume = MusicVol;
			
			ZAudioManager.m_InstanceRef.SetMusicVolume();
			
			MusicMesh.text = MusicVol.ToString("0.#");
		}
	}
	
	void OnMusicVolRight()
	{
		// The bound is tested before stepping. A saved value of 0.95 would therefore step to about
		// 1.05.
		if(MusicVol < 1.0f)
		{
			MusicVol += 0.1f;
			
			ZGameStateManager.m_InstanceRef.m_ProfileData.m_MusicVolume = MusicVol;
			
			ZAudioManager.m_InstanceRef.SetMusicVolume();
			
			MusicMesh.text = MusicVol.ToString("0.#");
		}
	}
	
	void OnSoundVolLeft()
	{
		if(SoundVol > 0.1f)
		{
			SoundVol -= 0.1f;
			
			ZGameStateManager.m_InstanceRef.m_ProfileData.m_FxVolume = SoundVol;
			
			ZAudioManager.m_InstanceRef.SetFxVolume();
			
			SoundMesh.text = SoundVol.ToString("0.#");
		}
	}
	
	void OnSoundVolRight()
	{
		if(SoundVol < 1.0f)
		{
			SoundVol += 0.1f;
			
			ZGameStateManager.m_InstanceRef.m_ProfileData.m_FxVolume = SoundVol;
			
			ZAudioManager.m_InstanceRef.SetFxVolume();
			
			SoundMesh.text = SoundVol.ToString("0.#");
		}
	}
	
}
