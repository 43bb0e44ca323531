/*
 * On start, creates a 1280x720 texture and hands it to every mask material as _MaskLayer. It then
 * makes m_Camera render into it, with m_Shader replacing shaders by their Mask tag. The texture is
 * released on destroy.
 */
using UnityEngine;
public class ZRenderMask : MonoBehaviour 
{
	public Camera m_Camera;
	
	public Shader m_Shader;
	public RenderTexture m_RenderTexture;
	
	public Material[] m_MaskMaterials;
	
	// Use this for initialization
	void Start () 
	{
		m_RenderTexture = new RenderTexture(1280, 720, 0, RenderTextureFormat.Default);
		
		for(int i = 0; i < m_MaskMaterials.Length; i++)
		{
			m_MaskMaterials[i].SetTexture("_MaskLayer", m_RenderTexture);
		}
		m_Camera.targetTexture = m_RenderTexture;
		
		m_Camera.SetReplacementShader(m_Shader, "Mask");
	}
	
	void OnDestroy () 
	{
		m_RenderTexture.Release();
	}
}
