/*
 * Adds a fly AI component under the Zombie menu that does nothing each frame.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/Fly")]
public class ZFlyBehaviour : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

}
