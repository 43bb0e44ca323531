using UnityEngine;

/// <summary>
/// Adjusts the camera and HUD positions for iPad resolutions
/// </summary>
public class DeviceCameraControl : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		//Only adjust for iPad resolutions, not improperly throwing our aspect ratio off
		//iphone 4 aspect should never get through
		if (((Screen.height == 768) && (Screen.width == 1024)) || ((Screen.height == 1536) && (Screen.width == 2048)))
		{
			if(Application.loadedLevelName == "PR_MainMenu")
			{
				//Set new value larger for main menu camera position
				float offset = 5.0f;
				//Setting our new adjusted camera position
				camera.orthographicSize += offset;
			}
			else // The majority of the levels need to use this adjusment
			{
				//Set new value for desired camera position
				float offset = 1.3f;
				//Setting our new adjusted camera position
				camera.orthographicSize += offset;

				//Movement of the scoring text upwards a little
				GameObject scoringText = GameObject.Find("GameType");
				if(scoringText)
				{	
					Vector3 newPos = scoringText.transform.localPosition;
					newPos.y += 0.6f;
					scoringText.transform.localPosition = newPos;
				}
				
				//Movement of the scoring number upwards a little
				GameObject scoringNum = GameObject.Find("HUD_Placement");
				if(scoringNum)
				{	
					Vector3 newPos = scoringNum.transform.localPosition;
					newPos.y += 0.6f;
					scoringNum.transform.localPosition = newPos;
				}
				
				//Movement of the round number upwards a little
				GameObject roundNumber = GameObject.Find("RoundNumber");
				if(roundNumber)
				{	
					Vector3 newPos = roundNumber.transform.localPosition;
					newPos.y += 0.6f;
					roundNumber.transform.localPosition = newPos;
				}
			}

		
		}

	}
}
