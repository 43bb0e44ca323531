/*
 * Gives a TextMesh a drop shadow. Start builds a child TextMesh that copies the source's font,
 * anchor, alignment and font texture, places it at m_Offset and draws it with m_ShadowMaterial.
 * Each frame, Update copies the source's text and renderer visibility onto the shadow.
 */
using UnityEngine;


public class ZTextShadow : MonoBehaviour
{
	public TextMesh m_MirrorText;
	public Material m_ShadowMaterial;

	private TextMesh m_ShadowText;
	public Vector3 m_Offset = new Vector3( 0.3032239f, -0.5042953f, 1.0f );

    private void Start()
    {
		// With no source set in the Inspector, the TextMesh on this same object is mirrored.
		if( !m_MirrorText )
		{
			m_MirrorText = gameObject.GetComponent< TextMesh >();
		}
		
		// Setup the shadow
		GameObject shadowobj = new GameObject( "TextShadow" );
		shadowobj.transform.parent = m_MirrorText.transform;
		shadowobj.transform.localRotation = Quaternion.identity;
		shadowobj.transform.localScale = Vector3.one;
		
		m_ShadowText = shadowobj.AddComponent< TextMesh >();
		MeshRenderer mrend = shadowobj.AddComponent< MeshRenderer >();
		mrend.material = m_ShadowMaterial;
		mrend.material.SetTexture( "_MainTex", m_MirrorText.renderer.material.GetTexture( "_MainTex" ) );
		m_ShadowText.text = m_MirrorText.text;
		m_ShadowText.font = m_MirrorText.font;
		m_ShadowText.anchor = m_MirrorText.anchor;
		m_ShadowText.alignment = m_MirrorText.alignment;
		m_ShadowText.transform.localPosition = m_Offset;
    }
	
	private void Update()
	{
		m_ShadowText.text = m_MirrorText.text;
		m_ShadowText.renderer.enabled = m_MirrorText.renderer.enabled;
	}
}
