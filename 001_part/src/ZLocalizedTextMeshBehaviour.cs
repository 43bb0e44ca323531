/*
 * Sets a TextMesh's text once at start to the localized string for the chosen id, looking up the
 * TextMesh on this object when none is assigned.
 */
using UnityEngine;

[AddComponentMenu("Zombie/UI/ZLocalizedTextMesh")]
public class ZLocalizedTextMeshBehaviour : MonoBehaviour
{
	public ZStringManager.StringId m_StringId = 0;
    public TextMesh m_TextMesh = null;	
	
	// Use this for initialization
	void Start () 
	{
        if (m_TextMesh == null)
        {
		    m_TextMesh = this.GetComponent<TextMesh>();
        }
		m_TextMesh.text = ZStringManager.L( m_StringId );
	}
}
