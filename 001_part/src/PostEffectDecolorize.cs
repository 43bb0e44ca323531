/*
 * Renders the screen through the decolorize shader while m_Enabled is set and copies it unchanged
 * otherwise. Start forces the effect off, so it stays off until another component sets m_Enabled.
 */
using UnityEngine;

public class PostEffectDecolorize : PostEffectsBase
{
  public Shader m_Shader = null;
  private Material m_Material = null;
  public bool m_Enabled { get; set; }

  private void CreateMaterials()
  {
    m_Material = CheckShaderAndCreateMaterial(m_Shader, m_Material);
  }

  public void Start()
  {
    m_Enabled = false;
    if (!m_Shader)
    {
      m_Shader = Shader.Find("Hidden/PostEffectDecolorize");
    }

    CreateMaterials();
    CheckSupport(false);
  }

  public void OnRenderImage(RenderTexture source, RenderTexture destination)
  {
    if (m_Enabled)
    {
      CreateMaterials();
      Graphics.Blit(source, destination, m_Material);
    }
    else
    {
      Graphics.Blit(source, destination);
    }
  }
}
