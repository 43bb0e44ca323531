/*
 * Picks the icon material whose array slot matches the current game mode's numeric value; a mode
 * outside the array leaves the renderer's material unchanged.
 */
using UnityEngine;

public class ZRoundIcon : MonoBehaviour
{
    public Material[] m_RoundIcons;
    public MeshRenderer m_IconMesh;

	// Use this for initialization
	void Start () 
	{
		if(!m_IconMesh)
        {
            m_IconMesh = GetComponent<MeshRenderer>();
        }

        uint gameMode = (uint)ZGameStateManager.m_InstanceRef.GetGameMode();
        if (gameMode < m_RoundIcons.Length)
        {
            m_IconMesh.material = m_RoundIcons[gameMode];
        }
	}
}
