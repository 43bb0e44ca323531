using UnityEngine;

/// <summary>
/// Handles data and actions for the pickups, sends events based on the type to the player state
/// </summary>
[AddComponentMenu("Zombie/Trigger/Pickup")]
public class ZPickupTriggerBehaviour : MonoBehaviour
{
	public GameObject m_Pickup;
	
	public ZSpawner m_Spawner;
	
	public string m_Tag = "Player";
	
	public PickupType m_Type;
	
	private static Color m_EditorColor = new Color(0.25f, 0.5f, 0.0f, 1.0f);
	void OnDrawGizmos ()
	{
		// Shows the outlines of certain elements in the scene
		Gizmos.color = m_EditorColor;
		BoxCollider collider = GetComponent<BoxCollider>();
		if (collider)
		{
			Gizmos.DrawWireCube(transform.position + collider.center, collider.size);
		}
	}
	
	void OnDestroyPickup()
	{
		if(m_Spawner != null)
		{
			m_Spawner.OnDeletePickup();
		}
	}
	
	
	
	void OnTriggerEnter(Collider other)
	{
		
		//Filter any tagged objects we dont care about
		if (m_Pickup != null && other.gameObject.tag == m_Tag)
		{
			//Get Player script and send message that the player has been hit
			ZPlayerStateBehaviour player = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
			if (player)
			{
				player.OnPickupEnter(m_Pickup);
			}
		}
	}
	
	void OnDestroy()
	{
		OnDestroyPickup();
	}
}
