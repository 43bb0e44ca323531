/*
 * At start, on a 1024x768 or 2048x1536 screen, shifts the object's local position by +0.8 on x and
 * -1.4 on z.
 */
using UnityEngine;

public class AdjustZPos : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		if(Screen.height == 768 && Screen.width == 1024 || /* 1024x768 */
		   Screen.height == 1536 && Screen.width == 2048)  /* 1536x2048 */
		{
			Vector3 Pos = gameObject.transform.localPosition;
			Pos.z -= 1.4f;
			Pos.x += 0.8f;
			gameObject.transform.localPosition = new Vector3(Pos.x,Pos.y,Pos.z);
		}
	}
}
