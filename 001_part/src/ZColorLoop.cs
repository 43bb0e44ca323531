/*
 * Pulses chosen colour channels of every child MeshRenderer material that has the m_MatColor
 * property, using sin(Time.time × m_Speed) remapped to 0..1. Because it reads Time.time, the pulse
 * ignores the game manager's time scale. ResetColor writes one fixed colour to the materials of
 * all child Renderers.
 */
using UnityEngine;

public class ZColorLoop : MonoBehaviour
{
	public Color m_BaseColor = Color.white;
	
	public bool m_CycleR = false;
	public bool m_CycleG = false;
	public bool m_CycleB = false;
	
	public bool m_Invert = false;
	
	public string m_MatColor = "_Color";
	public float m_Speed = 1.0f;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	public void ResetColor(Color color)
	{
		Renderer[] meshes = GetComponentsInChildren<Renderer>();
		foreach (Renderer mesh in meshes)
		{
			Material[] materials = mesh.materials;
			foreach (Material material in materials)
			{
				if (material.HasProperty(m_MatColor))
				{
					material.SetColor(m_MatColor, color);
				}
			}
		}
	}
	
	void Update()
	{
		float val = Mathf.Sin(Time.time * m_Speed);
		// Maps the -1..1 range of sin to 0..1.
		val = (val + 1.0f) * 0.5f;
		
		Color result;
		
		if (!m_Invert)
		{
			// Adds the pulse to the base value, so a channel at 0.5 runs from 0.5 to 1.5.
			result = new Color((m_CycleR ? m_BaseColor.r + val : m_BaseColor.r),
								(m_CycleG ? m_BaseColor.g + val : m_BaseColor.g),
								(m_CycleB ? m_BaseColor.b + val : m_BaseColor.b),
								m_BaseColor.a);
		}
		else
		{
			float r = m_BaseColor.r;
			float g = m_BaseColor.g;
			float b = m_BaseColor.b;
			
			float rC = 1.0f - m_BaseColor.r;
			float gC = 1.0f - m_BaseColor.g;
			float bC = 1.0f - m_BaseColor.b;
			
			// Scales the pulse by 2 × base - 1. Example: a base of 1 gives 1 - val, fading the
			// channel from 1 down to 0, and a base of 0 gives val, rising from 0 to 1.
			float rR = r - (val * (r - rC));
			float gR = g - (val * (g - gC));
			float bR = b - (val * (b - bC));
			
			result = new Color((m_CycleR ? rR : m_BaseColor.r),
								(m_CycleG ? gR : m_BaseColor.g),
								(m_CycleB ? bR : m_BaseColor.b),
								m_BaseColor.a);
		}
		
		MeshRenderer[] meshes = GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer mesh in meshes)
		{
			Material[] materials = mesh.materials;
			foreach (Material material in materials)
			{
				if (material.HasProperty(m_MatColor))
				{
					material.SetColor(m_MatColor, result);
				}
			}
		}
	}
}
