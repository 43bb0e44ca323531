using UnityEngine;

[AddComponentMenu("Zombie/Input/Visiblity")]
public class ZVisiblityBehaviour : MonoBehaviour 
{
	public string m_Button = "joystick 1 button 8";
	
	public bool m_TriggerOnce;
	
	public GameObject m_Subject;
	public bool m_TriggerValue = true;
		
	bool m_Triggered;
	
	// Use this for initialization
	void Start () 
	{
		if(Application.platform == RuntimePlatform.PS3)
		{	
			m_Button = "joystick 1 button 7";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(m_TriggerOnce && m_Triggered) // quit if we already were triggered
			return;
		
		if(m_Subject && Input.GetKeyUp(m_Button))
		{	
			m_Subject.renderer.enabled = m_TriggerValue;
			m_Triggered = true;
		}
	}
}
