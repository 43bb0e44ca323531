/*
 * Shows the frame rate on this object's TextMesh by averaging timeScale / deltaTime over all
 * frames in each updateInterval. Example: at a steady 0.02 s per frame and time scale 1, each
 * sample is 50 and the text reads "50.00 FPS".
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum = 0;
	private int frames = 0;
	private float timeleft = 0.0f;
	private TextMesh textObj = null;
	
	void Start()
	{
		textObj = gameObject.GetComponent("TextMesh") as TextMesh;
		timeleft = updateInterval;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		
		if (0 >= timeleft)
		{
			float fps = accum / frames;
			textObj.text = System.String.Format("{0:F2} FPS", fps);
			
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
