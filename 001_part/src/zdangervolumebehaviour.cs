/*
 * Logs a message in debug builds when a Player-tagged collider enters while bullet time is active;
 * nothing else happens.
 */
using UnityEngine;
using System.Runtime;

[AddComponentMenu("Zombie/Trigger/Danger Volume")]
public class ZDangerVolumeBehaviour : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (ZGameStateManager.m_InstanceRef.GetBulletTime())
        {
            if (other.gameObject.tag == "Player")
            {
                if (Debug.isDebugBuild)
                    Debug.Log("Player entered the danger zone.", this);
            }
        }
    }
}
