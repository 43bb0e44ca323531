/*
 * Redirects this object's camera into a screen-sized texture with a 24-bit depth buffer, at depth
 * -10 so it renders before higher-depth cameras; the texture is released on destroy.
 */
using UnityEngine;

[AddComponentMenu("Zombie/Material/RenderTarget")]
public class ZRenderTargetBehaviour : MonoBehaviour 
{
	private RenderTexture m_Target;
	void Start () 
	{
		if(m_Target == null)
		{
			m_Target = new RenderTexture(Screen.width, Screen.height, 24);
			m_Target.isPowerOfTwo = false;
			camera.targetTexture = m_Target;
			camera.depth = -10;
			
			m_Target.Create();		
		}
	}
	
	void OnDestroy()
	{
		m_Target.Release();
	}
}
