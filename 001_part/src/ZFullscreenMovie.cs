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
		string toprint = "No Movie Player " + MovieToPlay;
		Debug.Log(toprint);
	}

	
	public bool IsPlaying()
	{
		bool ret = false;
		return ret;
	}
	
	public void StopFullscreenMovie()
	{
	}
	
}
