/*
 * Component that can be added from the menu but does nothing yet.
 */
using UnityEngine;

[AddComponentMenu("Zombie/AI/Player")]
public class ZAIPlayerBehaviour : MonoBehaviour {
	public uint m_PlayerController;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
