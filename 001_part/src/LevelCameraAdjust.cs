/*
 * On Android only, moves this object to a fixed local position at start.
 */
using UnityEngine;

public class LevelCameraAdjust : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if(Application.platform == RuntimePlatform.Android)
        {
			transform.localPosition = new Vector3(0.0f,-3.23f,-0.67f);
        }
	}
}
