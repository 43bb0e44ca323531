/*
 * The movie calls play nothing: play logs the requested name, IsPlaying always reports false, and
 * stop does nothing.
 */
using UnityEngine;

public class ZFullscreenMovie : ScriptableObject
{
	// Use this for initialization
	void Start ()
	{
		Object.DontDestroyOnLoad(this);
	}
	public void PlayFullscreenMovie(string MovieToPlay)
	{
		Debug.Log("No Movie Player " + MovieToPlay);
	}

	
	public bool IsPlaying()
	{
		return false;
	}
	
	public void StopFullscreenMovie()
	{
	}
	
}
