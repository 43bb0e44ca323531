/*
 * Hides this object's renderer when it receives OnTriggerPickup.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Trigger/Generic Trigger Action")]
public class ZTriggerActionBehaviour : MonoBehaviour
{
	void OnTriggerPickup()
	{
		renderer.enabled = false;
	}
}
