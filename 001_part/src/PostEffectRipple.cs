/*
 * Plays a single ripple each time m_Enabled is set: the radius starts at 0 and grows by 0.5 per
 * second, so the ripple lasts about two seconds. When the radius reaches 1 the effect turns itself
 * off and resets the radius for the next trigger.
 */
using UnityEngine;

public class PostEffectRipple : PostEffectsBase
{
  public Shader m_Shader = null;
  private Material m_Material = null;
  public bool m_Enabled { get; set; }
  public float m_Radius = 0.2f;
  public float Thickness = 0.2f;

  private void CreateMaterials()
  {
    m_Material = CheckShaderAndCreateMaterial(m_Shader, m_Material);
  }

  public void Start()
  {
    m_Radius = 0;
    Thickness = 0.2f;
    m_Enabled = false;
    if (!m_Shader)
    {
      m_Shader = Shader.Find("Hidden/PostEffectRipple");
    }

    CreateMaterials();
    CheckSupport(false);
  }

  public void OnRenderImage(RenderTexture source, RenderTexture destination)
  {
    if (m_Enabled)
    {
      m_Radius += Time.deltaTime * 0.5f;
      CreateMaterials();
      m_Material.SetFloat("_Radius", m_Radius);
      m_Material.SetFloat("_Thickness", Thickness);
      Graphics.Blit(source, destination, m_Material);

      // Checked after the blit, so the frame that reaches radius 1 is still drawn with the ripple.
      if (m_Radius >= 1.0f)
      {
        m_Enabled = false;
        m_Radius = 0.0f;
      }
    }
    else
    {
      Graphics.Blit(source, destination);
    }
  }
}
