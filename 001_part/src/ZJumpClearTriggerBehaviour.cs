/*
 * Tells a player's ZInputControllerBehaviour that it has entered a jump-clear volume whenever a
 * Player-tagged collider enters this trigger.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Trigger/Jump Node Clear")]
public class ZJumpClearTriggerBehaviour : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {        
        if (other.gameObject.tag == "Player")
        {
            ZInputControllerBehaviour input = (ZInputControllerBehaviour)other.gameObject.GetComponent("ZInputControllerBehaviour");
            if(input)
            {
                input.OnEnterJumpClearVolume();
            }
        }
    }
}
