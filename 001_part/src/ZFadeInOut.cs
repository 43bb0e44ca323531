/*
 * Fades a mesh material's colour alpha over m_FadeTime: out while m_FadeSpeed is positive, in when
 * it is zero or less. Init reads or sets the start alpha, turns it into the m_Wait counter, and
 * re-enables the renderer and the component. Update steps m_Wait by frame time times speed and
 * writes the derived alpha to the renderer's material, or to every entry of m_Materials when that
 * is filled. It disables itself once m_Wait leaves its range, hiding the renderer if the alpha is
 * below 0.01.
 */
using UnityEngine;

public class ZFadeInOut : MonoBehaviour
{
	public float m_FadeTime = 2.0f;
	public float m_FadeSpeed = 1.0f;
	public float m_MaxFade = 1.0f;
	public string m_MatColor = "_Color";
	public Material[] m_Materials;
	
	private MeshRenderer m_Renderer;
	private Material m_Material;
	private float m_Wait;
	private float initialAlpha;

	// Use this for initialization
	void Start ()
	{
		Init ();
	}

	public void Init()
	{
		m_Renderer = GetComponent<MeshRenderer>();   	
		if (!m_Renderer)
		{
			m_Renderer = GetComponentInChildren<MeshRenderer>();
		}
		m_Material = m_Renderer.material;
		Debug.Log(m_Material.name + " :: " + m_MatColor);
		Color temp = m_Material.GetColor(m_MatColor);
		
		if(m_FadeSpeed > 0.0f)
		{
			// Scaling by the current alpha means a half-visible material takes half of m_FadeTime
			// to reach zero.
			m_Wait = m_FadeTime * temp.a;
		}
		else
		{
			m_Wait = temp.a * m_FadeTime;
		}
		
		initialAlpha = temp.a ;
		
		m_Renderer.enabled = true;
		this.enabled = true;
	}
	//used to fade a object in or out from a given alpha
	public void Init(float alpha)
	{
		m_Renderer = GetComponent<MeshRenderer>();
		if (!m_Renderer)
		{
			m_Renderer = GetComponentInChildren<MeshRenderer>();
		}
		m_Material = m_Renderer.material;		
		Color temp = m_Material.GetColor(m_MatColor);
		m_Material.SetColor(m_MatColor, new Color(temp.r, temp.g, temp.b, alpha) );

		if(m_FadeSpeed > 0.0f)
		{
			m_Wait = m_FadeTime * alpha * m_MaxFade;
		}
		else
		{
			m_Wait = alpha * m_FadeTime;
		}
		
		initialAlpha = alpha;
		
		m_Renderer.enabled = true;
		this.enabled = true;
	}

	// Update is called once per frame
	void Update ()
	{				
		if ((m_Wait >= 0.0f && m_FadeSpeed > 0.0f) || 
			(m_Wait <= m_FadeTime && m_FadeSpeed <= 0.0f))
		{
			m_Wait -= Time.deltaTime * m_FadeSpeed;
			
			Color temp = m_Material.GetColor(m_MatColor);
			// With initialAlpha 1, m_MaxFade 1 and m_FadeTime 2, this reduces to m_Wait / 2: alpha
			// is 1 at m_Wait 2, 0.5 after one second at speed 1, and 0 at m_Wait 0.
			float checkAlpha = (1.0f *initialAlpha) - ((m_MaxFade *initialAlpha) - ((m_Wait / m_FadeTime) * m_MaxFade));
			//if there are child objects that need to fade that also use a particular material assinged to patterns
			if (m_Materials != null && m_Materials.Length > 0)
			{
				for (int i = 0; i < m_Materials.Length; ++i)
				{
					temp = m_Materials[i].GetColor(m_MatColor); 
					m_Materials[i].SetColor(m_MatColor, new Color(temp.r , temp.g, temp.b, checkAlpha));
				}
			}
			else
			{
				m_Material.SetColor(m_MatColor, new Color(temp.r , temp.g, temp.b, checkAlpha));
			}
			
		}
		else
		{
			//check for the fade out condition
			if (m_Material.GetColor(m_MatColor).a <0.01f)
			{
				m_Renderer.enabled = false;
			}
			this.enabled = false;
		}
	}
}
