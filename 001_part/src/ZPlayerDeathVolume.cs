using UnityEngine;

/// <summary>
/// Behaviour for the player death volume - only goes around the player
/// </summary>
[AddComponentMenu("Zombie/Trigger/Player Death Volume")]
public class ZPlayerDeathVolume : MonoBehaviour 
{
	private static Color m_EditorColor = new Color(1.0f, 0.0f, 1.0f, 1.0f);
	private BoxCollider m_Box;
	public uint m_PlayerId;

	void Start()
	{
		m_Box = GetComponent<BoxCollider>();
	}
	
	void OnDrawGizmos ()
	{
		// Shows the outlines of certain elements in the scene
		Gizmos.color = m_EditorColor;
		m_Box = GetComponent<BoxCollider>();
		if (m_Box)
		{
			Gizmos.DrawWireCube(transform.position + m_Box.center, m_Box.size);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{		
		if(m_Box && m_Box.enabled)
		{
			//Filter any tagged objects we dont care about
			if (other.gameObject.tag == "Player")
			{
				//Get Player script and send message that the player has been hit
				ZPlayerStateBehaviour player = (ZPlayerStateBehaviour)other.gameObject.GetComponent("ZPlayerStateBehaviour");
				if (player)
				{	
					if (player.m_DireFrog == false)
					{
						//Add the kill to this volume's player's stats
						ZGameStateManager.m_InstanceRef.IncrementStats(m_PlayerId,(uint)ZPlayerGameStats.KILLS,1);
						
						ZAudioManager.m_InstanceRef.PlayPlayerSoundEffect(ZAudioManager.ZSoundEffect.SE_SquashDeath, player.m_PlayerAudio);
						player.OnEnterDeathVolume(gameObject);
					}
								
				}
			}
		}
	}
	
	
	void Deactivate()
	{
		ZPlayerStateBehaviour player = gameObject.transform.parent.GetComponent<ZPlayerStateBehaviour>();
		player.OnDeactivateDeathVolume();
	}
}
