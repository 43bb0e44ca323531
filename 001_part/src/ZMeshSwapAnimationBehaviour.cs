/*
 * Flipbook of meshes that shows one renderer at a time. SetMesh maps a fraction from 0 to 1 onto
 * an index in m_Meshes and moves visibility from the previously shown mesh, tracked in
 * m_PrevIndex. Example with 4 meshes: 0.6 gives index 2, and 1.0 gives 4, which is stepped back to
 * the last index, 3.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Fx/Mesh Swap Animation")]
public class ZMeshSwapAnimationBehaviour : MonoBehaviour
{
	public GameObject[] m_Meshes;
	
	private int m_PrevIndex = 0;
	
	private void OnEnable()
	{
		m_PrevIndex = 0;
		m_Meshes[0].renderer.enabled = true;
	}
	
	private void OnDisable()
	{
		foreach (GameObject mesh in m_Meshes)
		{
			if (mesh)
			{
				mesh.renderer.enabled = false;
			}
		}
	}
	
	private void Start()
	{
		ResetMesh();
	}
	
	public void ResetMesh()
	{
		foreach (GameObject mesh in m_Meshes)
		{
			if (mesh)
			{
				mesh.renderer.enabled = false;
			}
		}
		m_PrevIndex = 0;
		m_Meshes[0].renderer.enabled = true;
	}
	
	public void SetMesh(float delta)
	{
		// Calls made while the component is disabled are ignored, so every mesh stays hidden as
		// OnDisable left it.
		if (!enabled)
		{
			return;
		}
		
		int next = (int)(delta * m_Meshes.Length);
		if (next >= m_Meshes.Length)
		{
			--next;
		}
		
		m_Meshes[m_PrevIndex].renderer.enabled = false;
		m_Meshes[next].renderer.enabled = true;
		m_PrevIndex = next;
	}
}
