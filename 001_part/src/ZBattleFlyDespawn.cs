/*
 * Destroys this object once the manager's GetInvulnFrog value exceeds its player count.
 */
using UnityEngine;

public class ZBattleFlyDespawn : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
		if (ZGameStateManager.m_InstanceRef.GetInvulnFrog() > ZGameStateManager.m_InstanceRef.GetNumPlayers())
		{
			Destroy(gameObject);
		}
	}
}
