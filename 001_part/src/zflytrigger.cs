/*
 * Handles a player touching a fly. It may unlock the 3D Collector award, tells the player's
 * ZFrogPickupBehavior to take the fly's tile pattern, and then destroys the fly's parent object.
 */
using UnityEngine;

public class ZFlyTrigger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (ZGameStateManager.m_InstanceRef.CheckOption(ZGameStateManager.GameplayOptions.MULTIPLAYER))
            {
                // Requires the multiplayer option and exactly one human player, counted as total
                // players minus AI players.
                if ((ZGameStateManager.m_InstanceRef.GetNumPlayers() - ZGameStateManager.m_InstanceRef.GetNumAi()) == 1)
                {
                    ZAwardManager.UnlockAward((uint)ZAwardManager.AwardEnums.AWARD_3D_COLLECTOR); //Award: 3D Collector
                }
            }
            ZFrogPickupBehavior script = other.GetComponent<ZFrogPickupBehavior>();
            script.FlyPickup();
            // The trigger sits on a child, so destroying the parent removes the whole fly.
            Destroy(transform.parent.gameObject);
        }
    }
}
