using UnityEngine;

public class ZMobileButton : MonoBehaviour 
{
	public delegate void ButtonPress(); 
		
	public ButtonPress m_ButtonPressFunction;

	public Camera m_Camera;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0) && gameObject.renderer != null)
		{	
			// check to see if mouse button is within the button bounds
			Vector3 upperRightBounds = m_Camera.WorldToScreenPoint( gameObject.renderer.bounds.max);
			Vector3 bottomLeftBounds = m_Camera.WorldToScreenPoint( gameObject.renderer.bounds.min);
			Vector3 touchPos = Input.mousePosition;
			
			
			if(touchPos.x > bottomLeftBounds.x && 
				touchPos.x < upperRightBounds.x &&
				touchPos.y > bottomLeftBounds.y &&
				touchPos.y < upperRightBounds.y)
				{
					// invoke the button callback
					if(m_ButtonPressFunction != null)
						m_ButtonPressFunction();
				}
		}
	}
}
