/*
 * The camera's motion blur during bullet time: ZPlayerStateBehaviour sets m_Enabled on entering
 * bullet time and reads it and calls Disable on leaving. It renders the screen through the motion blur shader while
 * m_Enabled is set and copies it unchanged otherwise.
 */
using UnityEngine;

public class PostEffectMotionBlur : PostEffectsBase
{
  public Shader m_Shader = null;
  private Material m_Material = null;
  public bool m_Enabled { get; set; }

  public void Disable()
  {
    m_Enabled = false;
  }

  public void OnRenderImage(RenderTexture source, RenderTexture destination)
  {
    if (m_Enabled)
    {
      m_Material = CheckShaderAndCreateMaterial(m_Shader, m_Material);
      Graphics.Blit(source, destination, m_Material);
    }
    else
    {
      Graphics.Blit(source, destination);
    }
  }
}
