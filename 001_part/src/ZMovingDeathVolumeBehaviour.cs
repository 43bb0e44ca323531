using UnityEngine;

/// <summary>
/// Handles the death for the player
/// </summary>
[AddComponentMenu("Zombie/Trigger/Moving Death Volume")]
public class ZMovingDeathVolumeBehaviour : MonoBehaviour
{
	private static Color m_EditorColor = new Color(1.0f, 0.0f, 1.0f, 1.0f);
	
	/// <summary>
	/// Debug code that will draw outlines of this trigger which represents the death volume
	/// </summary>
	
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
	
	//Called when something collides with this trigger		
	void OnTriggerEnter(Collider other)
	{
		//Filter any tagged objects we dont care about
		if (other.gameObject.tag == "Player")
		{
			//Get Player script and send message that the player has been hit
			ZPlayerStateBehaviour player = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
			if (player)
			{	
				ZAudioManager.m_InstanceRef.PlaySoundEffectAtPoint(ZAudioManager.ZSoundEffect.SE_FrogDeath, player.transform.position);
				player.OnEnterDeathVolume(gameObject);
			}
		}
	}
}
