/*
 * Cycles through m_Meshes once per second on its own, showing one at a time. m_Delta accumulates
 * Time.deltaTime without the game manager's time scale, resets to 0 after passing 1 and is mapped
 * onto an index. Example with 5 meshes: an m_Delta of 0.45 gives index 2. Start hides all meshes,
 * and Update shows the one for the current fraction.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Animation/Mesh Swap New")]
public class ZMeshSwapAuto : MonoBehaviour
{
	public GameObject[] m_Meshes;
	public float m_SeedTime = 0.0f;
	public float m_FrameTime = 0.3f;
	
	private float m_Delta;
	private int m_PrevIndex = 0;
	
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
	
	private void OnEnable()
	{ }
	
	private void Start()
	{
		foreach (GameObject mesh in m_Meshes)
		{
			if (mesh)
			{
				mesh.renderer.enabled = false;
			}
		}
		m_Delta = 0.0f;
	}
	
	private void Update()
	{
		float delta = Time.deltaTime;
		m_Delta += delta;
		if (1.0f < m_Delta)
		{
			m_Delta = 0.0f;
		}
		
		int next = (int)(m_Delta * m_Meshes.Length);
		if (next >= m_Meshes.Length)
		{
			--next;
		}
		
		m_Meshes[m_PrevIndex].renderer.enabled = false;
		m_Meshes[next].renderer.enabled = true;
		m_PrevIndex = next;
	}
}
