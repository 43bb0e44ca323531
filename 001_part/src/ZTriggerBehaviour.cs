using UnityEngine;

/// <summary>
/// A usefule quick trigger behaviour to send messages for the game specific situations
/// </summary>
[AddComponentMenu("Zombie/Trigger/Generic Trigger Message")]
public class ZTriggerBehaviour : MonoBehaviour
{
	public bool m_TriggerOnce;
	
	private bool m_Triggered;
	
	public string m_Message = "OnTriggerPickup";

	public string m_Tag = "Player";
				
	void LateUpdate()
	{
		if(m_Triggered && m_TriggerOnce)
		{
			Destroy(this);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(m_TriggerOnce && other.gameObject.tag == m_Tag)
		{
			if(m_Triggered)
			{
				return;
			}
			m_Triggered = true;
		}
		if (m_Message != null && other.gameObject.tag == m_Tag)
		{
			other.gameObject.SendMessage(m_Message, SendMessageOptions.DontRequireReceiver);
		}
	}
}
