/*
 * Magnifies the screen around the on-screen position of m_WorldPosition by passing that position
 * and a zoom factor to the shader as _SpherePos. While m_Enabled, zoom drops 0.001 per rendered
 * frame down to 0.7, taking about 300 frames; when disabled it rises 0.01 per frame back to
 * exactly 1, taking about 30. The steps are per frame, so timing depends on frame rate.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("PostProcessEffects/Magnify")]
[RequireComponent(typeof(Camera))]
public class CSPostEffectMagnify : PostEffectsBase
{
  public Shader m_Shader = null;
  private Material m_Material = null;
  public Transform m_WorldPosition = null;
  public Camera m_Camera;

  public bool m_Enabled { get; set; }

  private float zoom = 1.0f;

  private void CreateMaterials()
  {
    m_Material = CheckShaderAndCreateMaterial(m_Shader, m_Material);
  }

  public void Start()
  {
    if (!m_Shader)
    {
      m_Shader = Shader.Find("Hidden/PostEffectMagnify");
    }

    CreateMaterials();
    CheckSupport(false);
  }

  public void OnRenderImage(RenderTexture source, RenderTexture destination)
  {
    if (m_Enabled)
    {
      if (zoom > 0.7f)
      {
        zoom -= 0.001f;
      }
    }
    else
    {
      if (zoom < 1.0f)
      {
        zoom += 0.01f;
        if (zoom >= 1.0f)
          zoom = 1.0f;
      }
      else
      {
        zoom = 1.0f;
      }
    }


    CreateMaterials();

    Vector3 spos = m_Camera.WorldToScreenPoint(m_WorldPosition.transform.position);
    Vector4 spheremask = new Vector4(spos.x, spos.y, spos.z, zoom);

    m_Material.SetVector("_SpherePos", spheremask);

    Graphics.Blit(source, destination, m_Material);
  }
}
